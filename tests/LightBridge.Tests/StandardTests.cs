/*
 * Checks Standard mode: ticking channels, setting intensity by mouse wheel and number box,
 * switching the light on and off, and toggling Analogue by its check box or its label. Each action
 * is followed by Unit.Received, so each assertion sees exactly the lines that action sent.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class StandardTests
	{
		[Fact]
		public void SelectSetIntensityAndSwitchOnAndOff()
		{
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					var waveOn = Ui.Get<Bitmap[]>(form, "WaveOn");
					var check0 = Ui.Get<CheckBox>(form, "checkBoxSelection0");
					var slider0 = Ui.Get<ColorSlider>(form, "colorSlider0");
					var box0 = Ui.Get<PercentageUpDown>(form, "percentageUpDown0");
					var button = Ui.Get<Button>(form, "btnOnOff");

					// Column 0 is the 365 nm channel, H on the unit.
					Ui.Click(check0);
					// A tick sends the channel selected and off with its current intensity, here
					// 000.
					Assert.Equal("CSSHSF000\n", unit.Received());
					Assert.True(check0.Checked);

					// One wheel notch (delta 120) raises the slider by 1%. The unit gets this in
					// tenths as 0010, and the box shows 1.
					Ui.Call(slider0, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 50, 120));
					Assert.Equal("CHIX0010\n", unit.Received());
					Assert.Equal(1m, box0.Value);

					box0.Value = 1.5m;
					// 1.5% goes out as 0015, the box keeps the one decimal, and the slider takes
					// the same value.
					Assert.Equal("CHIX0015\n", unit.Received());
					Assert.Equal("1.5", box0.Text);
					Assert.Equal(1.5m, slider0.Value);
					box0.Value = 45m;
					Assert.Equal("CHIX0450\n", unit.Received());
					Assert.Equal(45m, slider0.Value);

					button.PerformClick();
					Assert.Equal("CSN\n", unit.Received());
					Assert.Same(waveOn[0], Ui.Get<PictureBox>(form, "pictureBoxWave0").Image);
					Assert.NotSame(waveOn[1], Ui.Get<PictureBox>(form, "pictureBoxWave1").Image);
					Assert.Equal("ON", Ui.Get<object>(form, "_onButtonType").ToString());

					// A channel selected while the light is on goes on at once.
					Ui.Click(Ui.Get<CheckBox>(form, "checkBoxSelection7"));
					// The new channel is sent selected and on (SN) in a single line, without a
					// separate switch-on.
					Assert.Equal("CSSASN000\n", unit.Received());
					Assert.Same(waveOn[7], Ui.Get<PictureBox>(form, "pictureBoxWave7").Image);

					button.PerformClick();
					Assert.Equal("CSF\n", unit.Received());
					Assert.Same(Ui.Get<Bitmap[]>(form, "WaveOff")[0], Ui.Get<PictureBox>(form, "pictureBoxWave0").Image);
					Assert.Equal("OFF", Ui.Get<object>(form, "_onButtonType").ToString());

					Ui.Click(check0);
					// Unticking sends the channel unselected and off, with its last intensity of
					// 45 kept.
					Assert.Equal("CSSHXF045\n", unit.Received());
					Assert.False(check0.Checked);
				}
			});
		}

		[Fact]
		public void AnalogueTogglesByCheckboxAndByLabel()
		{
			const string on = "ANHN\nANGN\nANFN\nANEN\nANDN\nANCN\nANBN\nANAN\nCSSASN000BSN000CSN000DSN000ESN000FSN000GSN000HSN000\n";
			const string off = "ANHF\nANGF\nANFF\nANEF\nANDF\nANCF\nANBF\nANAF\nCSSAXF000BXF000CXF000DXF000EXF000FXF000GXF000HXF000\n";
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					var analogue = Ui.Get<CheckBox>(form, "chkAnalogMode");
					var label = Ui.Get<Label>(form, "lblAnalog");
					var button = Ui.Get<Button>(form, "btnOnOff");
					var slider = Ui.Get<ColorSlider>(form, "colorSlider3");
					// The 435 nm channel is selected before Analogue goes on.
					var check1 = Ui.Get<CheckBox>(form, "checkBoxSelection1");
					Ui.Click(check1);
					unit.Received();
					// Clicking analogue, label, label, analogue toggles four times (on, off, on,
					// off), so each path is checked in both directions and the loop ends with
					// Analogue off.
					foreach (Control control in new Control[] { analogue, label, label, analogue })
					{
						bool wasOn = analogue.Checked;
						Ui.Click(control);
						Assert.Equal(!wasOn, analogue.Checked);
						// Turning Analogue on hides the on/off button and selection boxes and
						// disables the slider; turning it off shows and enables them again.
						Assert.Equal(wasOn ? off : on, unit.Received());
						Assert.Equal(wasOn, button.Visible);
						Assert.Equal(wasOn, slider.Enabled);
						Assert.Equal(wasOn, Ui.Get<CheckBox>(form, "checkBoxSelection3").Visible);
					}
					// After Analogue goes off it is unchecked and shows the unselected box.
					var unselected = (Bitmap)new System.Resources.ResourceManager("LightBridge.Properties.Resources", typeof(FormMain).Assembly).GetObject("Checkbox_OFF");
					Assert.False(check1.Checked);
					// The box image is compared by its first pixel with the Checkbox_OFF resource
					// image.
					Assert.Equal(unselected.GetPixel(0, 0), ((Bitmap)check1.Image).GetPixel(0, 0));

					// Ticked just as the unit is unplugged, before the window has seen it go.
					unit.Stop();
					// The window has not yet polled since Stop, so the click still toggles
					// Analogue.
					Ui.Click(analogue);
					Assert.True(analogue.Checked);
				}
			});
		}
	}
}
