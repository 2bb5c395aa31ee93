using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LightBridge.Tests
{
	/// <summary>
	/// Runs FormMain on its own UI thread with its own device folder, and reaches the form's
	/// private controls and handlers the way the program's own events do.
	/// </summary>
	static class Ui
	{
		public static void Run(Action<FormMain, string> body)
		{
			string devices = Path.Combine(Path.GetTempPath(), "lb-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(devices);
			Environment.SetEnvironmentVariable("STUB_DEVICES", devices);
			Exception error = null;
			var thread = new Thread(() =>
			{
				try
				{
					using (var form = new FormMain())
					{
						form.Show();
						try
						{
							body(form, devices);
						}
						finally
						{
							Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorkerComPortCheck").CancelAsync();
							form.Close();
						}
					}
				}
				catch (Exception e)
				{
					error = e;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
				throw new Exception(error.Message, error);
		}

		/// <summary>Pumps the form's messages until the condition holds, for at most ten seconds.</summary>
		public static bool Until(Func<bool> condition, int milliseconds = 10000)
		{
			var clock = Stopwatch.StartNew();
			while (!condition())
			{
				if (clock.ElapsedMilliseconds > milliseconds)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		public static object Call(object owner, string method, params object[] arguments)
		{
			try
			{
				return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}
	}
}
