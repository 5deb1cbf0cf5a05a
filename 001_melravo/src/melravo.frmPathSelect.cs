/*
 * Fixed dialog that asks for a directory path, either typed with directory autocomplete or picked
 * in a folder browser opened by the "..." button. Both constructors build the controls, set
 * whether the browser offers a new-folder button, and put C:\ in the box. OK and Cancel close the
 * dialog through their DialogResult, and the caller then reads FolderPath.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melravo.Windows;

namespace melravo
{
        public class frmPathSelect : melravo.XPForm
        {
            string szProgramFiles;

            #region Windows Form Designer generated code
            private IContainer components = null;
            private CXPTextbox txtPath;
            private Button btnOther;
            private Button btnOK;
            private Button btnCancel;
            private System.Windows.Forms.FolderBrowserDialog dlgFolder;
            private System.Windows.Forms.Label lblMessage;

            protected override void Dispose(bool disposing)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.txtPath = new melravo.CXPTextbox();
                this.btnOther = new Button();
                this.btnOK = new Button();
                this.btnCancel = new Button();
                this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
                this.lblMessage = new System.Windows.Forms.Label();
                this.SuspendLayout();
                // 
                // txtPath
                // 
                this.txtPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
                this.txtPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
                this.txtPath.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
                this.txtPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.txtPath.Location = new System.Drawing.Point(12, 37);
                this.txtPath.Name = "txtPath";
                this.txtPath.Size = new System.Drawing.Size(244, 20);
                this.txtPath.TabIndex = 0;
                // 
                // btnOther
                // 
                this.btnOther.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
                this.btnOther.DialogResult = System.Windows.Forms.DialogResult.None;
                this.btnOther.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btnOther.Hint = "Select with folder browser";
                this.btnOther.Location = new System.Drawing.Point(262, 35);
                this.btnOther.Name = "btnOther";
                this.btnOther.Size = new System.Drawing.Size(23, 16);
                this.btnOther.TabIndex = 1;
                this.btnOther.Text = "...";
                this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
                // 
                // btnOK
                // 
                this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
                this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btnOK.Hint = "";
                this.btnOK.Location = new System.Drawing.Point(126, 60);
                this.btnOK.Name = "btnOK";
                this.btnOK.Size = new System.Drawing.Size(75, 23);
                this.btnOK.TabIndex = 2;
                this.btnOK.Text = "OK";
                // 
                // btnCancel
                // 
                this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
                this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
                this.btnCancel.Hint = "";
                this.btnCancel.Location = new System.Drawing.Point(207, 60);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(75, 23);
                this.btnCancel.TabIndex = 3;
                this.btnCancel.Text = "Cancel";
                // 
                // dlgFolder
                // 
                this.dlgFolder.ShowNewFolderButton = false;
                // 
                // lblMessage
                // 
                this.lblMessage.AutoSize = true;
                this.lblMessage.Location = new System.Drawing.Point(12, 9);
                this.lblMessage.Name = "lblMessage";
                this.lblMessage.Size = new System.Drawing.Size(163, 13);
                this.lblMessage.TabIndex = 4;
                this.lblMessage.Text = "Type or use Shell to choose path";
                // 
                // frmPathSelect
                // 
                this.ClientSize = new System.Drawing.Size(294, 92);
                this.Controls.Add(this.lblMessage);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.btnOK);
                this.Controls.Add(this.btnOther);
                this.Controls.Add(this.txtPath);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.Name = "frmPathSelect";
                this.Text = "Select directory";
                this.ResumeLayout(false);
                this.PerformLayout();

            }
            #endregion

            private void InitialPath()
            {
                txtPath.Text = @"C:\";
            }

            public frmPathSelect()
            {
                // Must run first, because dlgFolder and txtPath are created there; the designer
                // code already sets ShowNewFolderButton to false, and the next line repeats it.
                InitializeComponent();
                dlgFolder.ShowNewFolderButton = false;
                InitialPath();
            }

            public frmPathSelect(bool bNewFolder)
            {
                InitializeComponent();
                dlgFolder.ShowNewFolderButton = bNewFolder;
                InitialPath();
            }


            private void btnOther_Click(object sender, EventArgs e)
            {
                // Any result other than Cancel copies the chosen path into the text box;
                // cancelling leaves the typed text as it is.
                if (dlgFolder.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    txtPath.Text = dlgFolder.SelectedPath;
                }
            }

            public string FolderPath
            {
                get
                {
                    return txtPath.Text;
                }
            }

            public string Message
            {
                get
                {
                    return lblMessage.Text;
                }
                set
                {
                    lblMessage.Text = value;
                }
            }
        }
}
