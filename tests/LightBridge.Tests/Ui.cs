using System;
using System.Collections.Concurrent;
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
		// Mono's WinForms posts every background report to the thread that first made a form, so
		// every test's form lives on this one UI thread.
		private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		static Ui()
		{
			var thread = new Thread(() =>
			{
				foreach (Action action in work.GetConsumingEnumerable())
					action();
			}) { IsBackground = true };
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action<FormMain, string> body)
		{
			string devices = Path.Combine(Path.GetTempPath(), "lb-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(devices);
			Environment.SetEnvironmentVariable("STUB_DEVICES", devices);
			Exception error = null;
			var done = new ManualResetEvent(false);
			work.Add(() =>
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
							if (!form.IsDisposed)
								form.Close();
						}
					}
				}
				catch (Exception e)
				{
					error = e;
				}
				finally
				{
					done.Set();
				}
			});
			done.WaitOne();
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

		/// <summary>
		/// Closes every dialog that opens over the form (message boxes, the loader) once it shows,
		/// calling onDialog first; returns the titles of those closed.
		/// </summary>
		public static System.Collections.Generic.List<string> CloseDialogs(Form main, Action<Form> onDialog = null)
		{
			var titles = new System.Collections.Generic.List<string>();
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
				{
					if (open == main || !open.Visible)
						continue;
					titles.Add(open.Text);
					if (onDialog != null)
						onDialog(open);
					if (open.Visible)
						open.Close();
				}
			};
			timer.Start();
			main.Disposed += (sender, e) => timer.Dispose();
			return titles;
		}

		/// <summary>
		/// Answers a file dialog as a user does: types the path into its file name box and presses
		/// its accept button. With no path, or on another dialog, it does nothing (the dialog is then
		/// closed, that is, cancelled).
		/// </summary>
		public static void AnswerFileDialog(Form dialog, string path)
		{
			// The file name box is the editable plain combo box (the folder box is a subclass).
			ComboBox name = Find<ComboBox>(dialog, box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown);
			if (path == null || name == null || dialog.AcceptButton == null)
				return;
			name.Text = path;
			dialog.AcceptButton.PerformClick();
		}

		private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child is T && match((T)child) ? (T)child : Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>The text of a message box (Mono's message box form keeps it in msgbox_text).</summary>
		public static string MessageText(Form dialog)
		{
			FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return text == null ? null : (string)text.GetValue(dialog);
		}

		/// <summary>Clicks one of the form's menu items.</summary>
		public static void Menu(FormMain form, string item)
		{
			Get<ToolStripMenuItem>(form, item).PerformClick();
		}

		/// <summary>Clicks a control as the mouse does: a check box toggles, then Click is raised.</summary>
		public static void Click(Control control)
		{
			Call(control, "OnClick", EventArgs.Empty);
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
