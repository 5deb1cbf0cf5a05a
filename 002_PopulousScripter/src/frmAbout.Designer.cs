using melravo;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Populous_Scripter
{
    public partial class frmAbout : melravo.XPForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.txtDescription = new CRichEdit();
            this.lnkPop3AI = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lnlContact = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new melravo.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtDescription
            // 
            this.txtDescription.BackColor = System.Drawing.SystemColors.Window;
            this.txtDescription.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.txtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDescription.Location = new System.Drawing.Point(159, 12);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ReadOnly = true;
            this.txtDescription.Size = new System.Drawing.Size(386, 240);
            this.txtDescription.TabIndex = 0;
            this.txtDescription.Text = "";
            // 
            // lnkPop3AI
            // 
            this.lnkPop3AI.AutoSize = true;
            this.lnkPop3AI.Enabled = false;
            this.lnkPop3AI.Location = new System.Drawing.Point(12, 155);
            this.lnkPop3AI.Name = "lnkPop3AI";
            this.lnkPop3AI.Size = new System.Drawing.Size(88, 13);
            this.lnkPop3AI.TabIndex = 1;
            this.lnkPop3AI.TabStop = true;
            this.lnkPop3AI.Text = "Populous AI Wiki";
            this.lnkPop3AI.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPop3AI_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 132);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Useful links:";
            // 
            // lnlContact
            // 
            this.lnlContact.AutoSize = true;
            this.lnlContact.Location = new System.Drawing.Point(12, 181);
            this.lnlContact.Name = "lnlContact";
            this.lnlContact.Size = new System.Drawing.Size(77, 13);
            this.lnlContact.TabIndex = 3;
            this.lnlContact.TabStop = true;
            this.lnlContact.Text = "Contact author";
            this.lnlContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnlContact_LinkClicked);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnClose.Hint = "";
            this.btnClose.Location = new System.Drawing.Point(12, 229);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Dismiss";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Populous_Scripter.Properties.Resources.BraWork6;
            this.pictureBox2.Location = new System.Drawing.Point(100, 103);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(43, 49);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Populous_Scripter.Properties.Resources.DP_Logo;
            this.pictureBox1.Location = new System.Drawing.Point(15, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(219)))));
            this.ClientSize = new System.Drawing.Size(557, 264);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lnlContact);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lnkPop3AI);
            this.Controls.Add(this.txtDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Populous Scripter";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private CRichEdit txtDescription;
        private LinkLabel lnkPop3AI;
        private Label label1;
        private LinkLabel lnlContact;
        private PictureBox pictureBox1;
        private melravo.Button btnClose;
        private PictureBox pictureBox2;

    }
}
