/*
 * Runs the main form with visual styles; any exception that escapes it is shown with its message
 * in an error box, and the program then ends.
 */
using System;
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
			try
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new FormMain());
			}
			catch (Exception ex)
			{
				MessageBox.Show("There is an unexpected errror occured. The LightBridge. The error message is as below:\n\n" + ex.Message, "Shut Down",
					 MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1 );
			}
		}
	}
}
