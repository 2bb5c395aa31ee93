/*
 * Exercises window-level features: zoom, minimise, drag and close, always-on-top, diagnostics, the
 * configurator and a firmware update. Most tests connect a unit and check the lines it receives or
 * what the form shows. The configurator test reads the message box text in the dialog callback,
 * and the firmware test drives the bootloader dialog from it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LightBridge.Tests
{
	public class WindowTests
	{
		[Fact]
		public void ZoomInAndOutResizesTheWindowAndItsImages()
		{
			Ui.Run((form, devices) =>
			{
				var button = Ui.Get<Button>(form, "btnOnOff");
				var wave = Ui.Get<PictureBox>(form, "pictureBoxWave2");
				// Checks the window size, the on/off button width and its image width, and the
				// wave picture's width at one zoom step.
				Action<int, int, int, int> expect = (width, height, buttonSize, waveWidth) =>
				{
					Assert.Equal(width, form.Width);
					Assert.Equal(height, form.Height);
					Assert.Equal(buttonSize, button.Width);
					Assert.Equal(waveWidth, wave.Width);
					Assert.Equal(buttonSize, button.Image.Width);
				};
				// Zoom has three steps: 320x274, 384x328 and 480x410, with the button at 32, 40
				// and 48 and the wave at 32, 38 and 48. Zooming past either end leaves the sizes
				// unchanged.
				expect(320, 274, 32, 32);
				Ui.Menu(form, "toolStripMenuItemZoomIn");
				expect(384, 328, 40, 38);
				Ui.Menu(form, "toolStripMenuItemZoomIn");
				expect(480, 410, 48, 48);
				Ui.Menu(form, "toolStripMenuItemZoomIn");
				expect(480, 410, 48, 48);
				Ui.Menu(form, "toolStripMenuItemZoomOut");
				expect(384, 328, 40, 38);
				Ui.Menu(form, "toolStripMenuItemZoomOut");
				expect(320, 274, 32, 32);
				Ui.Menu(form, "toolStripMenuItemZoomOut");
				expect(320, 274, 32, 32);
			});
		}

		[Fact]
		public void MinimiseDragAndClose()
		{
			Ui.Run((form, devices) =>
			{
				using (Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemMinimize");
					// Under Xvfb no window manager iconifies the window, so Mono's Form reports Normal;
					// its own record of the state asked for is read instead.
					Assert.Equal(FormWindowState.Minimized, typeof(Form).GetField("window_state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form));

					var press = new MouseEventArgs(MouseButtons.Left, 1, 100, 200, 0);
					// The drag handlers on the panel and the top icon are called with a left
					// press; the test only needs them not to throw.
					Ui.Call(Ui.Get<Panel>(form, "pnlBasic"), "OnMouseDown", press);
					Ui.Call(Ui.Get<PictureBox>(form, "picTopIcon"), "OnMouseDown", press);

					var port = Ui.Get<System.IO.Ports.SerialPort>(form, "serialPort");
					Assert.True(port.IsOpen);
					// Close disposes the form and closes the serial port that was open while
					// Online.
					Ui.Menu(form, "toolStripMenuItemClose");
					Assert.True(form.IsDisposed);
					Assert.False(port.IsOpen);
				}
			});
		}

		[Fact]
		public void AlwaysOnTopIsKeptByTheUnit()
		{
			Ui.Run((form, devices) =>
			{
				using (var unit = Unit.Connect(form, devices))
				{
					Assert.False(form.TopMost);
					Ui.Menu(form, "toolStripMenuItemTopMost");
					Assert.True(form.TopMost);
					// Each toggle also sends WINDOWTOPON or WINDOWTOPOFF to the unit.
					Assert.Equal("WINDOWTOPON\n", unit.Received());
					Ui.Menu(form, "toolStripMenuItemTopMost");
					Assert.False(form.TopMost);
					Assert.Equal("WINDOWTOPOFF\n", unit.Received());

					// Toggled just as the unit is unplugged, before the window has seen it go.
					unit.Stop();
					Ui.Menu(form, "toolStripMenuItemTopMost");
					Assert.True(form.TopMost);
				}
			});
			Ui.Run((form, devices) =>
			{
				// A state file written before the unit starts makes the form start on top with the
				// item ticked.
				using (Unit.Connect(form, devices, "{\"windowtop\": true}"))
				{
					Assert.True(form.TopMost);
					Assert.True(Ui.Get<ToolStripMenuItem>(form, "toolStripMenuItemTopMost").Checked);
				}
			});
		}

		[Fact]
		public void CopyDiagnosticsPutsWhatTheUnitReportedOnTheClipboard()
		{
			Ui.Run((form, devices) =>
			{
				using (Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemCopyDiag");
					// The four diagnostic lines end in CRLF and carry the unit's model, firmware,
					// serial and part number.
					Assert.Equal("Model: LB-8\r\nFirmware Version: 1.0.0\r\nSerial: LB000001\r\nPart number: LB8-0001\r\n", Clipboard.GetText());
				}
			});
		}

		[Fact]
		public void ConfiguratorShowsEveryChannelsData()
		{
			// The unit's currents read the same where the locale has a decimal comma.
			foreach (string culture in new[] { "en-US", "de-DE" })
			{
				// Sets the default thread culture for this run; the finally block resets it to
				// null.
				System.Globalization.CultureInfo.DefaultThreadCurrentCulture = new System.Globalization.CultureInfo(culture);
				try
				{
					Ui.Run((form, devices) =>
					{
						string text = null;
						Ui.CloseDialogs(form, dialog => text = Ui.MessageText(dialog));
						using (Unit.Connect(form, devices))
						{
							Ui.Menu(form, "toolStripMenuItemConfigurator");
							Assert.True(Ui.Until(() => text != null));
							// The configurator's message holds one line per channel, with 365 nm
							// on channel H first and 740 nm on channel A last.
							string[] lines = text.TrimEnd('\n').Split('\n');
							Assert.Equal(8, lines.Length);
							// The expected current is formatted with ToString("0.0") under the
							// active culture, so the literal need not pick a decimal separator.
							Assert.Equal("365 nm (channel H): lamp part PN-LB000001-H, lamp serial SN-LB000001-H, max current " + 1.7m.ToString("0.0") + " A", lines[0]);
							Assert.Equal("740 nm (channel A): lamp part PN-LB000001-A, lamp serial SN-LB000001-A, max current " + 1.0m.ToString("0.0") + " A", lines[7]);
						}
					});
				}
				finally
				{
					System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
				}
			}
		}

		[Fact]
		public void FirmwareUpdateGoesThroughTheBootloaderAndReconnects()
		{
			Ui.Run((form, devices) =>
			{
				string image = Path.Combine(devices, "firmware.bin");
				// The first line of the image is the version the diagnostics show after the
				// update.
				File.WriteAllText(image, "2.1.0\nimage data\n");
				var dialogs = Ui.CloseDialogs(form, dialog =>
				{
					if (dialog is Fenvenor.DFU.FormBootLoader)
					{
						// The main window is hidden while the bootloader dialog is open. The
						// callback fills in the image path and writes it.
						Assert.False(form.Visible);
						dialog.Controls["textBoxImage"].Text = image;
						((Button)dialog.Controls["buttonWrite"]).PerformClick();
					}
				});
				var line = Ui.Get<ToolStripStatusLabel>(form, "toolStripStatusLabelLine");
				using (var unit = Unit.Connect(form, devices))
				{
					Ui.Menu(form, "toolStripMenuItemUpgrateFirmware");
					Assert.Equal("DFU\n", unit.Received());
					// The window is busy while the unit drops off and comes back as the bootloader.
					System.Threading.Thread.Sleep(2500);
					Assert.True(Ui.Until(() => dialogs.Contains("Firmware Update")));
					// Until allows up to 15 s for the unit to return Online and the window to show
					// again.
					Assert.True(Ui.Until(() => line.Text == "Online" && form.Visible, 15000));
					// Only the bootloader dialog opened during the whole update.
					Assert.Equal(new[] { "Firmware Update" }, dialogs);
					Assert.True(Ui.Get<bool>(form, "firmwareUpdate"));
					Ui.Menu(form, "toolStripMenuItemCopyDiag");
					// The diagnostics now report the version read from the image file.
					Assert.Contains("Firmware Version: 2.1.0\r\n", Clipboard.GetText());
				}
			});
		}
	}
}
