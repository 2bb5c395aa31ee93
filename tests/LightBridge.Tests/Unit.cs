using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace LightBridge.Tests
{
	/// <summary>
	/// The unit stand-in (stubs/unit.py) in a test's device folder: Start plugs it in, Stop
	/// unplugs it, Log is every line it received.
	/// </summary>
	sealed class Unit : IDisposable
	{
		public const string Serial = "LB000001";
		private readonly string devices;
		private Process process;
		private int read;

		public Unit(string devices, string state = null)
		{
			this.devices = devices;
			if (state != null)
				File.WriteAllText(Path.Combine(devices, Serial + ".state"), state);
		}

		public static string Root
		{
			get
			{
				string folder = AppDomain.CurrentDomain.BaseDirectory;
				while (!File.Exists(Path.Combine(folder, "LightBridge.sln")))
					folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
				return folder;
			}
		}

		public string Log
		{
			get
			{
				string log = Path.Combine(devices, Serial + ".log");
				return File.Exists(log) ? File.ReadAllText(log) : "";
			}
		}

		/// <summary>What the unit received since the last call.</summary>
		public string Received()
		{
			string log = Log;
			string news = log.Substring(read);
			read = log.Length;
			return news;
		}

		/// <summary>Plugs a unit in and waits until the window shows it Online.</summary>
		public static Unit Connect(FormMain form, string devices, string state = null)
		{
			var unit = new Unit(devices, state).Start();
			Xunit.Assert.True(Ui.Until(() => Ui.Get<System.Windows.Forms.ToolStripStatusLabel>(form, "toolStripStatusLabelLine").Text == "Online"));
			unit.Received();
			return unit;
		}

		public Unit Start()
		{
			process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "unit.py") + "\" --dir \"" + devices + "\"") { UseShellExecute = false });
			string device = Path.Combine(devices, Serial + ".device");
			for (int i = 0; i < 100 && !File.Exists(device); i++)
				Thread.Sleep(50);
			return this;
		}

		public void Stop()
		{
			if (process == null || process.HasExited)
				return;
			Process.Start(new ProcessStartInfo("kill", "-TERM " + process.Id) { UseShellExecute = false }).WaitForExit();
			process.WaitForExit(5000);
		}

		public void Dispose()
		{
			Stop();
		}
	}
}
