/*
 * Saves the window's selection, intensities and mode to preset XML files through the file dialogs,
 * loads them back, and checks the restored controls and the lines the unit receives. The static
 * answer field carries the path from Save or Load to the dialog callback that CloseDialogs runs,
 * so it must be set before the menu item is clicked. A null answer leaves the dialog to be closed,
 * which cancels it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class PresetTests
	{
		/// <summary>
		/// The CloseDialogs callback reads this path when a file dialog opens; null cancels the
		/// dialog.
		/// </summary>
		private static string answer;

		private static void Save(FormMain form, string file)
		{
			answer = file;
			Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSaveMode").PerformClick();
			Assert.True(File.Exists(file), "not saved: " + file);
			Assert.Contains("Preset saved: " + file, Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelStatus").Text);
		}

		private static void Load(FormMain form, string file)
		{
			answer = file;
			Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemLoadMode").PerformClick();
		}

		private static void Tick(FormMain form, params int[] columns)
		{
			foreach (int column in columns)
				Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection" + column));
		}

		private static string Label(FormMain form, int column)
		{
			return Ui.Get<Label>(form, "lblSequence" + column).Text;
		}

		[Fact]
		public void SaveWritesWhatLoadRestoresInEveryMode()
		{
			Ui.Run((form, devices) =>
			{
				Ui.CloseDialogs(form, dialog => Ui.AnswerFileDialog(dialog, answer));
				using (var unit = Unit.Connect(form, devices))
				{
					var button = Ui.Get<Button>(form, "btnOnOff");
					var check0 = Ui.Get<CheckBox>(form, "checkBoxSelection0");
					var box0 = Ui.Get<PercentageUpDown>(form, "percentageUpDown0");
					var analogue = Ui.Get<CheckBox>(form, "chkAnalogMode");

					// Cancel writes nothing.
					answer = null;
					// With answer null, the dialog is closed unanswered and no .xml file appears
					// in the test's device folder.
					Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSaveMode").PerformClick();
					Assert.Empty(Directory.GetFiles(devices, "*.xml"));

					// Standard: selection and intensity.
					Tick(form, 0, 4);
					box0.Value = 35m;
					Ui.Get<PercentageUpDown>(form, "percentageUpDown4").Value = 60m;
					Save(form, Path.Combine(devices, "standard.xml"));
					Tick(form, 0);
					box0.Value = 0m;
					unit.Received();
					// Column 0 was unticked and set to 0 after saving, so a restored tick and 35%
					// show that the values came from the file.
					Load(form, Path.Combine(devices, "standard.xml"));
					Assert.True(check0.Checked);
					Assert.Equal(35m, box0.Value);
					Assert.Equal(35m, Ui.Get<ColorSlider>(form, "colorSlider0").Value);
					Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection1").Checked);
					string received = unit.Received();
					// For each channel, loading sends an analogue-off line and then the channel's
					// selection with its saved intensity. H (column 0) is selected at 035, D
					// (column 4) at 060, and G (column 1) is unselected at 000.
					Assert.Contains("ANHF\nCSSHSF035\n", received);
					Assert.Contains("ANDF\nCSSDSF060\n", received);
					Assert.Contains("ANGF\nCSSGXF000\n", received);

					// Analogue.
					Ui.Click(analogue);
					Save(form, Path.Combine(devices, "analogue.xml"));
					Ui.Click(analogue);
					unit.Received();
					Load(form, Path.Combine(devices, "analogue.xml"));
					Assert.True(analogue.Checked);
					Assert.False(button.Visible);
					// Loading an analogue preset sends the same all-on text as ticking Analogue by
					// hand, and hides the on/off button.
					Assert.Equal("ANHN\nANGN\nANFN\nANEN\nANDN\nANCN\nANBN\nANAN\nCSSASN000BSN000CSN000DSN000ESN000FSN000GSN000HSN000\n", unit.Received());

					// Sequence: the positions, and the next tick follows them.
					Ui.Menu(form, "toolStripMenuItemSequence");
					Ui.Get<PercentageUpDown>(form, "percentageUpDown3").Value = 25m;
					Tick(form, 3, 6);
					Save(form, Path.Combine(devices, "sequence.xml"));
					Ui.Get<Button>(form, "btnClear").PerformClick();
					// Clear empties the sequence before loading, so the labels come only from the
					// file.
					Load(form, Path.Combine(devices, "sequence.xml"));
					Assert.Equal("1", Label(form, 3));
					Assert.Equal("2", Label(form, 6));
					Assert.Equal("0", Label(form, 0));
					Tick(form, 0);
					// The counter is restored along with the positions: columns 3 and 6 hold 1 and
					// 2, so the next tick gets 3.
					Assert.Equal("3", Label(form, 0));
					unit.Received();
					button.PerformClick();
					// E (column 3) runs first at 025, B (column 6) second and H (column 0) third.
					Assert.Equal("CSSAS0000BS2000CS0000DS0000ES1025FS0000GS0000HS3000\n", unit.Received());
					button.PerformClick();

					// Demo: the channel order and Ramp.
					Ui.Menu(form, "toolStripMenuItemDemo");
					Ui.Get<RadioButton>(form, "rdDemoRamp").Checked = true;
					Tick(form, 5, 2);
					Save(form, Path.Combine(devices, "demo.xml"));
					Ui.Get<Button>(form, "btnClear").PerformClick();
					Ui.Get<RadioButton>(form, "rdDemoPulse").Checked = true;
					// Switching back to Pulse and to Standard before loading shows that the file
					// itself sets both the mode and the Ramp choice.
					Ui.Menu(form, "toolStripMenuItemStandard");
					Load(form, Path.Combine(devices, "demo.xml"));
					Assert.Equal(FormMain.Mode.Demo, Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode").Tag);
					Assert.True(Ui.Get<RadioButton>(form, "rdDemoRamp").Checked);
					Assert.Equal("1", Label(form, 5));
					Assert.Equal("2", Label(form, 2));
					// demoChannels keeps the click order 5 then 2, not column order.
					Assert.Equal(new[] { 5, 2 }, Ui.Get<System.Collections.Generic.List<int>>(form, "demoChannels"));
				}
			});
		}

		[Fact]
		public void ALoadedDemoLightsTheSavedChannelsInTheSavedOrder()
		{
			// Each Ui.Run makes its own device folder, so the file lives outside both and outlasts
			// the first form. It is deleted at the end.
			string file = Path.Combine(Path.GetTempPath(), "lb-demo-" + Guid.NewGuid().ToString("N") + ".xml");
			Ui.Run((form, devices) =>
			{
				Ui.CloseDialogs(form, dialog => Ui.AnswerFileDialog(dialog, answer));
				using (Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemDemo");
					Tick(form, 6, 1, 4);
					Save(form, file);
				}
			});
			Ui.Run((form, devices) =>
			{
				Ui.CloseDialogs(form, dialog => Ui.AnswerFileDialog(dialog, answer));
				using (var unit = Unit.Connect(form, devices))
				{
					Load(form, file);
					var timer = Ui.Get<Timer>(form, "timerDemo");
					Ui.Get<Button>(form, "btnOnOff").PerformClick();
					timer.Interval = 60000; // the test drives the ticks itself
					unit.Received();
					// Three ticks step through B, G and D. Each tick switches the previously
					// reached channel off and the next one on; the first tick turns off D, the
					// last in the order.
					for (int i = 0; i < 3; i++)
						Ui.Call(form, "timerDemo_Tick", timer, EventArgs.Empty);
					// Columns 6, 1 and 4 are channels B, G and D.
					Assert.Equal("CDF\nCBN\nCBF\nCGN\nCGF\nCDN\n", unit.Received());
				}
			});
			File.Delete(file);
		}
	}
}
