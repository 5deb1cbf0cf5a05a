using System;
using System.Windows.Forms;

namespace Populous_Scripter
{
    /// <summary>
    /// Completion popup: the tokens of the script language; the chosen one goes in at the caret of
    /// the active script.
    /// </summary>
    public partial class frmIntellisense : melravo.XPForm
    {
        public frmIntellisense()
        {
            InitializeComponent();
        }

        internal void SHOW()
        {
            txtAuto.Text = "";
            this.Show();
            this.BringToFront();
            txtAuto.Focus();
        }

        /// <summary>
        /// Inserts the selected token, or the typed text when no token is selected, and hides.
        /// </summary>
        public void Choose()
        {
            string token = lstItems.SelectedItem as string ?? txtAuto.Text;
            frmTXT editor = Functions.mainForm == null ? null : Functions.mainForm.ActiveMdiChild as frmTXT;
            this.Hide();
            if (editor == null)
                return;
            if (token.Length > 0)
                editor.txtScript.ActiveTextAreaControl.TextArea.InsertString(token);
            editor.txtScript.ActiveTextAreaControl.TextArea.Focus();
        }

        private void txtAuto_TextChanged(object sender, EventArgs e)
        {
            lstItems.SelectedIndex = txtAuto.Text.Length > 0 ? lstItems.FindString(txtAuto.Text) : -1;
        }

        private void lstItems_DoubleClick(object sender, EventArgs e)
        {
            Choose();
        }

        private void frmIntellisense_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                Choose();
            else if (e.KeyCode == Keys.Escape)
                this.Hide();
            else
                return;
            e.Handled = e.SuppressKeyPress = true;
        }
    }
}
