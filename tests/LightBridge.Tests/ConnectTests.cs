using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class ConnectTests
	{
		private static bool Online(FormMain form)
		{
			return Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelLine").Text == "Online";
		}

		[Fact]
		public void ConnectsToThePluggedUnitAndGoesOfflineWhenUnplugged()
		{
			// A on at 50 %, C selected and off at 30 %, H unselected at 20 %.
			const string state = "{\"records\": {\"A\": \"SN050\", \"B\": \"XF000\", \"C\": \"XF030\", \"D\": \"XF000\", \"E\": \"XF000\", \"F\": \"XF000\", \"G\": \"XF000\", \"H\": \"XF020\"}}";
			Ui.Run((form, devices) =>
			{
				// The unit's composite parent entry carries its IDs too, but no port in its name.
				System.IO.File.WriteAllLines(System.IO.Path.Combine(devices, "composite.device"), new[] { "Class=Win32_PnPEntity", "DeviceID=USB\\VID_0483&PID_A080\\LB000001", "Name=USB Composite Device" });
				using (var unit = Unit.Connect(form, devices, state))
				{
					var waves = Ui.Get<Wave[]>(form, "waves");
					Assert.Equal(new[] { "365", "435", "470", "500", "550", "580", "635", "740" }, System.Array.ConvertAll(waves, w => w.Label));
					Assert.Equal('H', waves[0].Channel);
					Assert.Contains("PASSRTN:", unit.Log);
					Assert.Contains("CSS?", unit.Log);
					Assert.True(Ui.Get<Panel>(form, "pnlBasic").Enabled);
					Assert.True(Ui.Get<CheckBox>(form, "checkBoxSelection7").Checked);
					Assert.Equal(50m, Ui.Get<ColorSlider>(form, "colorSlider7").Value);
					Assert.Equal(50m, Ui.Get<PercentageUpDown>(form, "percentageUpDown7").Value);
					Assert.Same(Ui.Get<System.Drawing.Bitmap[]>(form, "WaveOn")[7], Ui.Get<PictureBox>(form, "pictureBoxWave7").Image);
					Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection5").Checked);
					Assert.Equal(30m, Ui.Get<ColorSlider>(form, "colorSlider5").Value);
					Assert.Equal(20m, Ui.Get<PercentageUpDown>(form, "percentageUpDown0").Value);
					Assert.True((bool)Ui.Get<Button>(form, "btnOnOff").Tag);

					unit.Stop();
					Assert.True(Ui.Until(() => !Online(form)));
					Assert.Equal("Offline", Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelLine").Text);
					Assert.False(Ui.Get<Panel>(form, "pnlBasic").Enabled);
					Assert.False(Ui.Get<ColorSlider>(form, "colorSlider7").Enabled);
					Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection7").Checked);
				}
			});
		}

		[Fact]
		public void LoadUnitStatusFollowsWhatTheUnitWasLeftIn()
		{
			// A unit left in analogue mode comes back in it.
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices, "{\"analog\": {\"A\": \"N\", \"B\": \"N\", \"C\": \"N\", \"D\": \"N\", \"E\": \"N\", \"F\": \"N\", \"G\": \"N\", \"H\": \"N\"}}"))
				{
					Assert.True(Ui.Get<CheckBox>(form, "chkAnalogMode").Checked);
					Assert.False(Ui.Get<Button>(form, "btnOnOff").Visible);
					Assert.False(Ui.Get<ColorSlider>(form, "colorSlider0").Enabled);
					Assert.Contains("ANHN\nANGN", unit.Log);
					Assert.EndsWith("CSSASN000BSN000CSN000DSN000ESN000FSN000GSN000HSN000\n", unit.Log);
				}
			});
			// A unit with a sequence queued comes back in sequence mode, running, menus locked.
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices, "{\"records\": {\"A\": \"S2040\", \"B\": \"S0000\", \"C\": \"S0000\", \"D\": \"S0000\", \"E\": \"S0000\", \"F\": \"S0000\", \"G\": \"S0000\", \"H\": \"S1010\"}}"))
				{
					Assert.Equal(FormMain.Mode.Sequence, Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode").Tag);
					Assert.Equal("1", Ui.Get<Label>(form, "lblSequence0").Text);
					Assert.Equal("2", Ui.Get<Label>(form, "lblSequence7").Text);
					Assert.Equal(40m, Ui.Get<ColorSlider>(form, "colorSlider7").Value);
					Assert.Equal("STOP", Ui.Get<object>(form, "_onButtonType").ToString());
					Assert.True((bool)Ui.Get<Button>(form, "btnOnOff").Tag);
					Assert.False(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemSaveMode").Enabled);
					Assert.False(Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode").Enabled);

					// Unplugged and plugged back, then stopped: the next ticked channel is third.
					unit.Stop();
					Assert.True(Ui.Until(() => !Online(form)));
					unit.Start();
					Assert.True(Ui.Until(() => Online(form)));
					Ui.Get<Button>(form, "btnOnOff").PerformClick();
					Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection3"));
					Assert.Equal("3", Ui.Get<Label>(form, "lblSequence3").Text);
				}
			});
			// Records with both SF and SN are reset after a warning.
			Ui.Run((form, devices) =>
			{
				var dialogs = Ui.CloseDialogs(form);
				using (var unit = Unit.Connect(form, devices, "{\"records\": {\"A\": \"SN050\", \"B\": \"SF040\", \"C\": \"XF000\", \"D\": \"XF000\", \"E\": \"XF000\", \"F\": \"XF000\", \"G\": \"XF000\", \"H\": \"XF000\"}}"))
				{
					Assert.Equal(new[] { "Possbile Demo Run Previously" }, dialogs);
					Assert.Contains("CSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000", unit.Log);
					Assert.Equal(FormMain.Mode.Standard, Ui.Get<ToolStripDropDownButton>(form, "toolStripDropDownButtonMode").Tag);
					Assert.False(Ui.Get<CheckBox>(form, "checkBoxSelection7").Checked);
					Assert.Equal(0m, Ui.Get<ColorSlider>(form, "colorSlider6").Value);
				}
			});
		}
	}
}
