// Stand-in for the outside firmware loader's dialog. It shows whether an update was asked for,
// lets the user choose a firmware image file and writes it to the unit that waits in bootloader
// mode: the Win32_USBHub device (see Management.cs) whose file names, under Image=, the path the
// image goes to. Then it closes.
using System;
using System.IO;
using System.Management;
using System.Windows.Forms;

namespace Fenvenor.DFU
{
	public class FormBootLoader : Form
	{
		private readonly TextBox textBoxImage = new TextBox { Name = "textBoxImage", Left = 12, Top = 40, Width = 260 };
		private readonly Button buttonBrowse = new Button { Name = "buttonBrowse", Text = "Browse...", Left = 12, Top = 70, Width = 80 };
		private readonly Button buttonWrite = new Button { Name = "buttonWrite", Text = "Write", Left = 192, Top = 70, Width = 80 };

		public FormBootLoader(bool updateRequested)
		{
			Text = "Firmware Update";
			Width = 300;
			Height = 140;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			Controls.Add(new Label
			{
				Left = 12, Top = 12, Width = 260,
				Text = updateRequested ? "Choose the firmware image to write." : "The unit is in bootloader mode."
			});
			Controls.Add(textBoxImage);
			Controls.Add(buttonBrowse);
			Controls.Add(buttonWrite);
			buttonBrowse.Click += (sender, e) =>
			{
				using (var dialog = new OpenFileDialog())
					if (dialog.ShowDialog(this) == DialogResult.OK)
						textBoxImage.Text = dialog.FileName;
			};
			buttonWrite.Click += (sender, e) => WriteImage();
		}

		private void WriteImage()
		{
			string target = null;
			using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_USBHub"))
				foreach (var device in searcher.Get())
					target = (string)device.GetPropertyValue("Image") ?? target;
			if (target == null || !File.Exists(textBoxImage.Text))
			{
				MessageBox.Show(this, target == null ? "No unit waits in bootloader mode." : "Choose an image file.", Text);
				return;
			}
			File.Copy(textBoxImage.Text, target + ".part", true);
			File.Move(target + ".part", target);
			Close();
		}
	}
}
