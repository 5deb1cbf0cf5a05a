/*
 * Shows a fixed-size modal dialog with a picture, a title label, a read-only rich text box for the
 * description and an OK button that closes it with DialogResult.OK. Create builds the form, puts
 * the title into the window caption and the label and the description into the text box, shows it
 * modally over the given owner and disposes it once it closes. Links clicked in the description
 * are handed to Process.Start, and any failure is written to the default log when one exists.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace melravo
{
	/// <summary>
	/// Description
	/// Displays information about the application
	/// </summary>
	public class About : XPForm
	{
		private System.ComponentModel.IContainer components;
		private Button btnOK;
		private PictureBox pictureBox1;
		private LineLabel txtName;
		private CRichEdit txtDetails;
		private CContextMenu cContextMenu1;
		private xpLabel txtCpy;
		private melravo.LineLabel lineLabel1;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose call and only when
			// it is not null; the base form is disposed in every case.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
			this.btnOK = new Button();
			this.pictureBox1 = new PictureBox();
			this.txtName = new LineLabel();
			this.txtDetails = new CRichEdit();
			this.cContextMenu1 = new CContextMenu();
			this.txtCpy = new xpLabel();
			this.lineLabel1 = new LineLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.btnOK.Hint = "";
			this.btnOK.Location = new System.Drawing.Point(197, 227);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(108, 107);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			// 
			// txtName
			// 
			this.txtName.Hint = "";
			this.txtName.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
			this.txtName.Location = new System.Drawing.Point(138, 38);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(134, 13);
			this.txtName.TabIndex = 2;
			this.txtName.Text = "Name";
			this.txtName.TextAlign = melravo.LineLabel.TextPosition.Right;
			// 
			// txtDetails
			// 
			this.txtDetails.BackColor = System.Drawing.Color.White;
			this.txtDetails.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
			this.txtDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtDetails.ContextMenuStrip = this.cContextMenu1;
			this.txtDetails.Location = new System.Drawing.Point(12, 125);
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.Size = new System.Drawing.Size(260, 96);
			this.txtDetails.TabIndex = 3;
			this.txtDetails.Text = "Application written and developed by Sam Carter. All rights reserved.";
			this.txtDetails.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtDetails_LinkClicked);
			// 
			// cContextMenu1
			// 
			this.cContextMenu1.Name = "cContextMenu1";
			this.cContextMenu1.Size = new System.Drawing.Size(61, 4);
			// 
			// txtCpy
			// 
			this.txtCpy.AutoSize = true;
			this.txtCpy.Location = new System.Drawing.Point(12, 227);
			this.txtCpy.Name = "txtCpy";
			this.txtCpy.Size = new System.Drawing.Size(153, 13);
			this.txtCpy.TabIndex = 5;
			this.txtCpy.Text = "Copyright (c) Sam Carter 2010";
			// 
			// lineLabel1
			// 
			this.lineLabel1.Hint = "";
			this.lineLabel1.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
			this.lineLabel1.Location = new System.Drawing.Point(138, 57);
			this.lineLabel1.Name = "lineLabel1";
			this.lineLabel1.Size = new System.Drawing.Size(134, 14);
			this.lineLabel1.TabIndex = 6;
			this.lineLabel1.Text = "By Sam Carter";
			this.lineLabel1.TextAlign = melravo.LineLabel.TextPosition.Right;
			// 
			// About
			// 
			this.AcceptButton = this.btnOK;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(284, 262);
			this.Controls.Add(this.lineLabel1);
			this.Controls.Add(this.txtDetails);
			this.Controls.Add(this.txtCpy);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public About()
		{
			InitializeComponent();
			btnOK.Focus();
		}

		static public void Create(IWin32Window hWndOwner, string Title, string Description)
		{
			About dlgAbout = new About();
			// The window caption gets an "About " prefix, while the label shows the bare title.
			dlgAbout.Text = "About " + Title;
			dlgAbout.txtDetails.Text = Description;
			dlgAbout.txtName.Text = Title;

			dlgAbout.ShowDialog( hWndOwner );
			// ShowDialog is modal, so Dispose runs only after the user has closed the dialog.
			dlgAbout.Dispose();
		}

		static public void Create(string Title, string Description)
		{
			// Passes no owner window.
			Create(null, Title, Description);
		}

		private void txtDetails_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			try
			{
				// A failed launch is logged rather than rethrown, and is dropped silently when no
				// default log is set.
				System.Diagnostics.Process.Start(e.LinkText);
			}
			catch (Exception ex)
			{
				if (Log.DefaultLog != null)
					Log.DefaultLog.WriteLineF("Error opening hyperlink; {0}", ex.Message);
			}
		}
	}
}
