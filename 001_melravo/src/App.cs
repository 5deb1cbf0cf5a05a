/*
 * Runs a Win32 message loop by hand for a form. GetMessage pulls each message, the instance loop
 * passes it by reference to an optional hook, and then it is translated and dispatched. The loop
 * ends when GetMessage returns 0 or -1, or as soon as the form is disposed. A static flag is
 * shared by the instance loop and the static loop, so neither can start while the other runs.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;

using Microsoft.Win32;
using melravo.IO;

namespace melravo
{
	[Obsolete("Currently doesn't always work correctly. Use System.Windows.Forms.Application.Run() for now.")]
	public sealed class App
	{
		/// <summary>
		/// Returns the instance whose RunMessageLoop started last; DefRunMessageLoop resets it to
		/// null.
		/// </summary>
		public static App LastExecuted	{ get { return Current; } }

		/// <summary>
		/// The message is passed by ref, so a handler can change it before it is translated and
		/// dispatched.
		/// </summary>
		public delegate void MESSAGELOOPCALLBACK(ref WinAPI.MSG m);
		public event MESSAGELOOPCALLBACK OnMsgLoopPass;

		private static App	Current;
		private static bool bRunning;
		public int RunMessageLoop(Form f)
		{
			if (bRunning)
				return -1; // already running
			
			bRunning = true;

			WinAPI.MSG m = new WinAPI.MSG();
			int rslt = 0;

			App.Current = this;

			// GetMessage returns 0 for WM_QUIT, which ends the loop with rslt already 0, and
			// returns -1 on error.
			while ((rslt = WinAPI.GetMessage(out m, IntPtr.Zero, 0, 0)) != 0)
			{
				if (rslt == -1)
				{
					rslt = -1;
					break; // an error occured
				}

				if (OnMsgLoopPass != null)
					OnMsgLoopPass(ref m);
				
				WinAPI.TranslateMessage(ref m);
				WinAPI.DispatchMessage(ref m);

				// Checked after dispatch, so a message that closes the form ends the loop without
				// waiting for WM_QUIT.
				if (f.IsDisposed)
				{
					rslt = 0; // success
					break;
				}
			}

			bRunning = false; // message loop is done
			return rslt;
		}

		/// <summary>
		/// The same loop as RunMessageLoop without the hook. It clears Current, so LastExecuted
		/// then gives null.
		/// </summary>
		public static int DefRunMessageLoop(Form f)
		{
			if (bRunning)
				return -1; // already running
			
			bRunning = true;

			WinAPI.MSG m = new WinAPI.MSG();
			int rslt = 0;

			App.Current = null;

			while ((rslt = WinAPI.GetMessage(out m, IntPtr.Zero, 0, 0)) != 0)
			{
				if (rslt == -1)
				{
					rslt = -1;
					break; // an error occured
				}
				
				WinAPI.TranslateMessage(ref m);
				WinAPI.DispatchMessage(ref m);

				if (f.IsDisposed)
				{
					rslt = 0; // success
					break;
				}
			}

			bRunning = false;
			return rslt;
		}

		// win api
		public static void Quit()
		{
			// Posts a quit message, after which GetMessage in either loop returns 0 and the loop
			// returns 0.
			WinAPI.PostQuitMessage();
		}
	}

	/// <summary>
	/// A context menu drawn with the system renderer instead of its default renderer.
	/// </summary>
	public class cWinXPSystemMenu : CContextMenu
	{
		public cWinXPSystemMenu()
		{
			RenderMode = ToolStripRenderMode.System;
		}
	}
}
