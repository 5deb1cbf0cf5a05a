using System;
using System.Windows.Forms;

namespace Populous_Scripter
{
    /// <summary>
    /// One script in the main window.
    /// </summary>
    public partial class frmTXT : melravo.XPForm
    {
        /// <summary>
        /// The file the script was opened from or saved to; null until then.
        /// </summary>
        public string FileName;
        /// <summary>
        /// Set by any edit, cleared when the script is opened or saved.
        /// </summary>
        public bool bChanged = false;

        public frmTXT()
        {
            InitializeComponent();
            Functions.LoadScripter(this);
            txtScript.ActiveTextAreaControl.TextArea.TextChanged += new EventHandler(txtScript_TextChanged);
        }

        /// <summary>
        /// The script now stands as it is in that file.
        /// </summary>
        public void SetFile(string fileName)
        {
            FileName = fileName;
            Text = System.IO.Path.GetFileName(fileName);
            bChanged = false;
        }

        private void txtScript_TextChanged(object sender, EventArgs e)
        {
            bChanged = true;
        }

        private void frmTXT_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A changed script stays open unless the user saves it or chooses not to. It is made
            // the active window first, as the prompt's Yes saves the active one.
            if (!bChanged)
                return;
            Activate();
            if (!Functions.Save(this))
                e.Cancel = true;
        }

        private void frmTXT_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && e.Control)
                Functions.Intellisense(this);
            else if (e.KeyCode == Keys.F1)
                Functions.libraryHelp.SHOW(WordAtCaret());
            else
                return;
            e.Handled = e.SuppressKeyPress = true;
        }

        /// <summary>
        /// The letters, digits and '_' on either side of the caret.
        /// </summary>
        public string WordAtCaret()
        {
            string text = txtScript.Text;
            int start = txtScript.ActiveTextAreaControl.TextArea.SelectionStart, end = start;
            while (start > 0 && (char.IsLetterOrDigit(text[start - 1]) || text[start - 1] == '_'))
                start--;
            while (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_'))
                end++;
            return text.Substring(start, end - start);
        }
    }
}
