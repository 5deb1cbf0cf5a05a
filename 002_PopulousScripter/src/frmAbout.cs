/*
 * About dialog. It fills its description with version text and offers two links that hand a target
 * to the shell through Process.Start. Any failure to launch is reported in an error box instead of
 * being thrown.
 */
using System;
using System.Windows.Forms;

namespace Populous_Scripter
{
    public partial class frmAbout : melravo.XPForm
    {
        public frmAbout()
        {
            InitializeComponent();
            // The resource string has placeholders {0}, {1} and {2}, filled in this order with the
            // scripter, MELRAVO library and Populous C Script versions.
            txtDescription.Text = string.Format(resources.ParamVersionInfo, VersionInfo.PopScripterVersion, VersionInfo.MelravoDllVersion, VersionInfo.PopCScriptVersion);
            // Gives the Dismiss button the initial focus.
            btnClose.Select();
        }

        private void lnkPop3AI_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // If no default handler can open the target, Process.Start throws, and the catch
                // reports the problem.
                System.Diagnostics.Process.Start("http://aiwiki.example");
            }
            catch (Exception f)
            {
                MBox.Error("There was a problem accessing the internet.\n" + f.Message);
            }
        }

        private void lnlContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("mailto:author@mail.example?Subject=Populous C Scripter");
            }
            catch (Exception f)
            {
                MBox.Error("There was a problem accessing e-mail.\n" + f.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components can stay null because the designer code never creates it, hence the
            // check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
