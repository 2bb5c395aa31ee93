/*
 * Drives the main window through its three modes with a unit connected, and checks both the lines
 * the unit receives and which controls show. Each test runs the form through Ui.Run and connects a
 * unit, then calls Unit.Received after each action, so each assertion sees only the lines that
 * action sent. For the demo timer, the tests slow the period to a minute and call the tick handler
 * directly, so the output of each tick is checked on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class ModeTests
	{
		/// <summary>
		/// Every mode switch sends this text: one analogue-off line per channel from H down to A,
		/// then one line that sets all eight channels unselected and off with intensity 000.
		/// </summary>
		private const string Reset = "ANHF\nANGF\nANFF\nANEF\nANDF\nANCF\nANBF\nANAF\nCSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000\n";

		[Fact]
		public void SwitchingModeResetsTheUnitAndShowsThatModesControls()
		{
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					var mode = Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode");
					var label = Ui.Get<Label>(form, "lblSequence4");
					var clear = Ui.Get<Button>(form, "btnClear");
					var demo = Ui.Get<Panel>(form, "pnlDemo");
					var analogue = Ui.Get<CheckBox>(form, "chkAnalogMode");

					Ui.Menu(form, "toolStripMenuItemSequence");
					Assert.Equal(Reset, unit.Received());
					Assert.Equal(FormMain.Mode.Sequence, mode.Tag);
					Assert.Equal("Sequence ", mode.Text);
					Assert.True(label.Visible && clear.Visible && !demo.Visible && !analogue.Visible);

					Ui.Menu(form, "toolStripMenuItemDemo");
					Assert.Equal(Reset, unit.Received());
					Assert.Equal(FormMain.Mode.Demo, mode.Tag);
					Assert.True(label.Visible && clear.Visible && demo.Visible && !analogue.Visible);

					Ui.Menu(form, "toolStripMenuItemStandard");
					Assert.Equal(Reset, unit.Received());
					Assert.Equal("Standard/TTL", mode.Text);
					Assert.True(!label.Visible && !clear.Visible && !demo.Visible && analogue.Visible);

					// The mode shown already is not switched again.
					Ui.Menu(form, "toolStripMenuItemStandard");
					// Received returns only the text logged since its previous call, so an empty
					// string shows that the repeated menu click sent nothing.
					Assert.Equal("", unit.Received());
				}
			});
		}

		[Fact]
		public void SequenceRunsTheTickedChannelsInClickOrder()
		{
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemSequence");
					unit.Received();
					var button = Ui.Get<Button>(form, "btnOnOff");
					var status = Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelStatus");
					var save = Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSaveMode");
					// With no channel ticked, the on/off button starts disabled, and it enables
					// once the sequence has a ticked channel.
					Assert.False(button.Enabled);

					Ui.Get<PercentageUpDown>(form, "percentageUpDown2").Value = 30m;
					Ui.Get<PercentageUpDown>(form, "percentageUpDown0").Value = 10m;
					foreach (int column in new[] { 2, 0, 5 })
						Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection" + column));
					// Intensities are sent only with the sequence; unticking is refused.
					Assert.Equal("", unit.Received());
					// In Sequence mode, clicking a ticked channel again leaves it ticked.
					Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection0"));
					Assert.True(Ui.Get<CheckBox>(form, "checkBoxSelection0").Checked);
					// Each label holds its column's place in the click order. Columns 2, 0 and 5
					// were ticked in that order, so they read 1, 2 and 3, and the rest read 0.
					Assert.Equal(new[] { "2", "0", "1", "0", "0", "3", "0", "0" }, Array.ConvertAll(new[] { 0, 1, 2, 3, 4, 5, 6, 7 }, i => Ui.Get<Label>(form, "lblSequence" + i).Text));
					Assert.True(button.Enabled);

					button.PerformClick();
					// Worked trace: column 2 is channel F, so F gets position 1 and intensity 030
					// (30%). Column 0 is H, with position 2 and 010. Column 5 is C, with position
					// 3 and 000. Unticked channels get 0000.
					Assert.Equal("CSSAS0000BS0000CS3000DS0000ES0000FS1030GS0000HS2010\n", unit.Received());
					Assert.Equal("STOP", Ui.Get<object>(form, "_onButtonType").ToString());
					Assert.False(save.Enabled);
					Assert.False(Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode").Enabled);
					Assert.Equal("Sequence is running.", status.Text);
					// The status text gains one dot per timer period, so Until pumps messages
					// until each longer form appears.
					Assert.True(Ui.Until(() => status.Text == "Sequence is running.."));
					Assert.True(Ui.Until(() => status.Text == "Sequence is running..."));

					button.PerformClick();
					Assert.Equal("CSF\n", unit.Received());
					Assert.True(save.Enabled);
					Assert.Equal("", status.Text);
					Assert.True(Ui.Get<CheckBox>(form, "checkBoxSelection3").Enabled);

					// Clear empties the labels and ticks and sets the form's seqIndex counter back
					// to 0.
					Ui.Get<Button>(form, "btnClear").PerformClick();
					Assert.Equal("0", Ui.Get<Label>(form, "lblSequence2").Text);
					Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection2").Checked);
					Assert.False(button.Enabled);
					Assert.Equal(0, Ui.Get<int>(form, "seqIndex"));
				}
			});
		}

		[Fact]
		public void DemoPulsesAndRampsTheTickedChannelsInClickOrder()
		{
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemDemo");
					var button = Ui.Get<Button>(form, "btnOnOff");
					var timer = Ui.Get<Timer>(form, "timerDemo");
					var interval = Ui.Get<NumericUpDown>(form, "udDemoInterval");
					var waveOn = Ui.Get<Bitmap[]>(form, "WaveOn");
					Ui.Get<PercentageUpDown>(form, "percentageUpDown3").Value = 50m;
					Ui.Get<PercentageUpDown>(form, "percentageUpDown1").Value = 20m;
					Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection3"));
					Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection1"));
					unit.Received();

					interval.Value = 200m;
					button.PerformClick();
					// Starting Pulse sends each ticked channel's intensity in tenths of a percent,
					// G (column 1, 20%) as 0200 and E (column 3, 50%) as 0500. It also sets the
					// timer period to the 200 ms interval.
					Assert.Equal("CGIX0200\nCEIX0500\n", unit.Received());
					Assert.True(timer.Enabled);
					Assert.Equal(200, timer.Interval);
					timer.Interval = 60000; // the test drives the ticks itself
					// Each tick turns the previous channel off and the next one in click order on.
					// The first tick lights E (column 3, ticked first), the second lights G, and
					// the wave pictures follow.
					Ui.Call(form, "timerDemo_Tick", timer, EventArgs.Empty);
					Assert.Equal("CGF\nCEN\n", unit.Received());
					Assert.Same(waveOn[3], Ui.Get<PictureBox>(form, "pictureBoxWave3").Image);
					Ui.Call(form, "timerDemo_Tick", timer, EventArgs.Empty);
					Assert.Equal("CEF\nCGN\n", unit.Received());
					Assert.Same(waveOn[1], Ui.Get<PictureBox>(form, "pictureBoxWave1").Image);
					Assert.NotSame(waveOn[3], Ui.Get<PictureBox>(form, "pictureBoxWave3").Image);

					button.PerformClick();
					Assert.False(timer.Enabled);
					Assert.Equal("CSF\n", unit.Received());

					// Ramp needs an interval of at least 1000 ms, and steps the intensity up and down.
					Ui.Get<RadioButton>(form, "rdDemoRamp").Checked = true;
					// Choosing Ramp raises the interval's minimum from 200 to 1000, and the value
					// rises with it.
					Assert.Equal(1000m, interval.Minimum);
					Assert.Equal(1000m, interval.Value);
					button.PerformClick();
					unit.Received();
					timer.Interval = 60000;
					Ui.Call(form, "timerDemo_Tick", timer, EventArgs.Empty);
					string[] ramp = unit.Received().TrimEnd('\n').Split('\n');
					// One ramp tick sends G off, E set to 0 and E on. E's intensity then climbs in
					// steps of 20, from 0000 at index 3 to 0480 at index 27, repeats 0480 at 28
					// and falls by 20 to 0000 at 52: 53 lines in all.
					Assert.Equal("CGF\nCEIX0000\nCEN\nCEIX0000\nCEIX0020", string.Join("\n", ramp, 0, 5));
					Assert.Equal(53, ramp.Length);
					Assert.Equal("CEIX0480", ramp[27]);
					Assert.Equal("CEIX0480", ramp[28]);
					Assert.Equal("CEIX0000", ramp[52]);

					// A tick that comes while the window closes does nothing.
					Ui.Call(form, "FormMain_FormClosing", form, new FormClosingEventArgs(CloseReason.UserClosing, false));
					Ui.Call(form, "timerDemo_Tick", timer, EventArgs.Empty);
					Assert.True(timer.Enabled);
					Assert.Equal("", unit.Received());
				}
			});
		}

		[Fact]
		public void InfoShowsTheTextOfTheModeShown()
		{
			Ui.Run((form, devices) =>
			{
				// Every dialog that shows is closed and its title recorded, so the final list
				// gives the order in which Info opened them.
				var dialogs = Ui.CloseDialogs(form);
				// Waiting for the Standard item to disable makes sure the first poll has marked
				// the window offline before Info is asked.
				Assert.True(Ui.Until(() => !Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemStandard").Enabled));
				// The button lies on the panel that is disabled offline, so its handler is called.
				Ui.Call(form, "btnInfo_Click", null, EventArgs.Empty);
				using (Unit.Connect(form, devices))
				{
					var info = Ui.Get<Button>(form, "btnInfo");
					info.PerformClick();
					Ui.Menu(form, "toolStripMenuItemSequence");
					info.PerformClick();
					Ui.Menu(form, "toolStripMenuItemDemo");
					info.PerformClick();
				}
				// One title per Info call, in order: the offline call first, then one for each of
				// the three modes.
				Assert.Equal(new[] { "Device Offline", "Standard/TTL", "Sequence Mode", "Demo Mode" }, dialogs);
			});
		}
	}
}
