/*
 * Shortcuts for standard message boxes: Error shows an OK button with the error icon, QBox a
 * question icon with Yes, No and Cancel unless other buttons are given, and InfoBox an OK button
 * with the information icon. Shorter overloads fill in the default title of Error or Information
 * and a null owner, then call the fullest overload, which passes everything to MessageBox.Show and
 * returns the button the user chose. QBox always uses the title Question.
 */
using System.Windows.Forms;

namespace System.Windows.Forms
{
	[System.Diagnostics.DebuggerStepThrough]
	public class MBox
	{
		/// <summary>
		/// Despite its name, szCaption is the message text; szTitle becomes the window caption.
		/// </summary>
		public static DialogResult Error(string szCaption)
		{
			return MBox.Error(szCaption, "Error");
		}

		public static DialogResult Error(string szCaption, IWin32Window hWndOwner)
		{
			return MBox.Error(szCaption, "Error", hWndOwner);
		}

		public static DialogResult Error(string szCaption, string szTitle)
		{
			return Error(szCaption, szTitle, null);
		}

		public static DialogResult Error(string szCaption, string szTitle, IWin32Window hWndOwner)
		{
			// A null owner leaves the choice of parent window to MessageBox.Show.
			return MessageBox.Show(hWndOwner, szCaption, szTitle,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public static DialogResult QBox(string Question, MessageBoxButtons buttons, IWin32Window hWndOwner)
		{
			return MessageBox.Show(hWndOwner, Question, "Question", buttons, MessageBoxIcon.Question);
		}

		public static DialogResult QBox(string Question, IWin32Window hWndOwner)
		{
			return QBox(Question, MessageBoxButtons.YesNoCancel, hWndOwner);
		}

		public static DialogResult QBox(string Question)
		{
			return QBox(Question, MessageBoxButtons.YesNoCancel, null);
		}

		public static DialogResult QBox(string Question, MessageBoxButtons buttons)
		{
			return QBox(Question, buttons, null);
		}

		public static DialogResult InfoBox(string Message, string Title)
		{
			return InfoBox(Message, Title, null);
		}

		public static DialogResult InfoBox(string Message)
		{
			return InfoBox(Message, "Information");
		}

		public static DialogResult InfoBox(string Message, string Title, IWin32Window owner)
		{
			return MessageBox.Show(owner, Message, Title,
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static DialogResult InfoBox(string Message, IWin32Window owner)
		{
			return InfoBox(Message, "Information", owner);
		}
	}
}
