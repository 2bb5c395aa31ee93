using LightBridge.Properties;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace LightBridge
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// An exception that reaches here ends the program. The user sees only its message in
			// the dialog.
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new FormMain());
			}
			catch (Exception ex)
			{
				StackTrace st = new StackTrace(ex, true);
				var allFrames = st.GetFrames().Where(frame => frame.GetFileLineNumber() != 0).ToList();

				MessageBox.Show("There is an unexpected errror occured. The LightBridge. The error message is as below:\n\n" + ex.Message, "Shut Down",
					 MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
			}
		}
	}
}
