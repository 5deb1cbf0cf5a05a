/*
 * Hosts the script editor windows as MDI children and routes the menu commands to whichever one is
 * active. New and Open create a frmTXT, fill it and attach it to this form. Save writes the active
 * script's text and then records the file on that window through SetFile. The edit commands hand
 * the active window to the Functions helpers and do nothing when no script window is active. The
 * debug menu shows only when Globals.bDebugMode is set.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Populous_Scripter
{
    /// <summary>
    /// The main window: scripts open in it as frmTXT windows.
    /// </summary>
    public partial class frmMdiParent : melravo.XPForm
    {
        public frmMdiParent()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the menu item.
            debugToolStripMenuItem.Visible = Globals.bDebugMode;
        }

        private frmTXT ActiveScript
        {
            // Null when no MDI child is active or when the active child is not a script window, so
            // every caller checks before using it.
            get { return ActiveMdiChild as frmTXT; }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmTXT script = new frmTXT();
            script.MdiParent = this;
            script.Show();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves every window as it was.
            if (pOpenDlg.ShowDialog(this) != DialogResult.OK)
                return;
            Open(pOpenDlg.FileName);
        }

        public void Open(string fileName)
        {
            frmTXT script = new frmTXT();
            try
            {
                // If the read fails, the window is disposed before it is ever shown, so no empty
                // script is left behind.
                script.txtScript.Text = File.ReadAllText(fileName);
            }
            catch (Exception e)
            {
                script.Dispose();
                Functions.ShowErrorDlg("Could not open \"" + fileName + "\".\r\n\r\n" + e);
                return;
            }
            // Runs after the text is loaded: loading fires the text-changed handler, which marks
            // the script as changed, and SetFile clears that mark again.
            script.SetFile(fileName);
            script.MdiParent = this;
            script.Show();
        }

        /// <summary>
        /// Saves the active script to its file. With bSaveAs, or when it has none yet, the user
        /// chooses the file first.
        /// </summary>
        /// <returns>True when the script was saved.</returns>
        public bool Save(bool bSaveAs)
        {
            frmTXT script = ActiveScript;
            if (script == null)
                return false;

            string fileName = script.FileName;
            // A new script has no FileName, so saving it always asks for a file, as Save As does.
            if (bSaveAs || fileName == null)
            {
                // Starts the dialog at the current file. For a new script this value is null.
                pSaveDlg.FileName = fileName;
                if (pSaveDlg.ShowDialog(this) != DialogResult.OK)
                    return false;
                fileName = pSaveDlg.FileName;
            }
            try
            {
                // On failure, SetFile is skipped, so the script keeps its old FileName and its
                // changed mark.
                File.WriteAllText(fileName, script.txtScript.Text);
            }
            catch (Exception e)
            {
                Functions.ShowErrorDlg("Could not save \"" + fileName + "\".\r\n\r\n" + e);
                return false;
            }
            script.SetFile(fileName);
            return true;
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save(false);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same null check guards each edit command, as these commands can run with no
            // script window open.
            if (ActiveScript != null)
                Functions.Cut(ActiveScript);
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveScript != null)
                Functions.Copy(ActiveScript);
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveScript != null)
                Functions.Paste(ActiveScript);
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveScript != null)
                Functions.Delete(ActiveScript);
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ActiveScript != null)
                Functions.SelectAll(ActiveScript);
        }

        private void libraryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Functions.libraryHelp.SHOW();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmAbout about = new frmAbout())
                about.ShowDialog(this);
        }

        private void fieldInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new frmFieldInfoDebug().Show();
        }
    }
}
