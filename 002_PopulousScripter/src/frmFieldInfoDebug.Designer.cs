namespace Populous_Scripter
{
    partial class frmFieldInfoDebug
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFieldInfoDebug));
            this.customToolstrip1 = new melravo.CustomToolstrip();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.comboFilterType = new System.Windows.Forms.ToolStripComboBox();
            this.pOpenDlg = new System.Windows.Forms.OpenFileDialog();
            this.customStatusStrip1 = new melravo.CustomStatusStrip();
            this.txtFName = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstVars = new melravo.CListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.lstCodes = new melravo.CListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.customToolstrip1.SuspendLayout();
            this.customStatusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // customToolstrip1
            // 
            this.customToolstrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripButton,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.comboFilterType});
            this.customToolstrip1.Location = new System.Drawing.Point(0, 0);
            this.customToolstrip1.Name = "customToolstrip1";
            this.customToolstrip1.Size = new System.Drawing.Size(584, 25);
            this.customToolstrip1.TabIndex = 0;
            this.customToolstrip1.Text = "customToolstrip1";
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(33, 22);
            this.toolStripLabel1.Text = "Filter";
            // 
            // comboFilterType
            // 
            this.comboFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFilterType.Items.AddRange(new object[] {
            "CONSTANT",
            "USER",
            "INTERNAL",
            "ALL"});
            this.comboFilterType.Name = "comboFilterType";
            this.comboFilterType.Size = new System.Drawing.Size(121, 25);
            this.comboFilterType.SelectedIndexChanged += new System.EventHandler(this.comboFilterType_SelectedIndexChanged);
            this.comboFilterType.Click += new System.EventHandler(this.comboFilterType_Click);
            // 
            // pOpenDlg
            // 
            this.pOpenDlg.DefaultExt = "scr";
            this.pOpenDlg.Filter = "Script Debug Files|*.dat";
            // 
            // customStatusStrip1
            // 
            this.customStatusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtFName});
            this.customStatusStrip1.Location = new System.Drawing.Point(0, 420);
            this.customStatusStrip1.Name = "customStatusStrip1";
            this.customStatusStrip1.Size = new System.Drawing.Size(584, 22);
            this.customStatusStrip1.TabIndex = 2;
            this.customStatusStrip1.Text = "customStatusStrip1";
            // 
            // txtFName
            // 
            this.txtFName.Name = "txtFName";
            this.txtFName.Size = new System.Drawing.Size(25, 17);
            this.txtFName.Text = "n/a";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lstVars);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lstCodes);
            this.splitContainer1.Size = new System.Drawing.Size(584, 395);
            this.splitContainer1.SplitterDistance = 323;
            this.splitContainer1.TabIndex = 3;
            // 
            // lstVars
            // 
            this.lstVars.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstVars.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader2,
            this.columnHeader1});
            this.lstVars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstVars.FullRowSelect = true;
            this.lstVars.GridLines = true;
            this.lstVars.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstVars.Location = new System.Drawing.Point(0, 0);
            this.lstVars.MultiSelect = false;
            this.lstVars.Name = "lstVars";
            this.lstVars.SelectedColumn = -1;
            this.lstVars.SelectedIndex = -1;
            this.lstVars.Size = new System.Drawing.Size(323, 395);
            this.lstVars.TabIndex = 2;
            this.lstVars.UseCompatibleStateImageBehavior = false;
            this.lstVars.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Type";
            this.columnHeader4.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Value";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Index";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "String Value";
            this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader1.Width = 100;
            // 
            // lstCodes
            // 
            this.lstCodes.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstCodes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader6,
            this.columnHeader7});
            this.lstCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstCodes.FullRowSelect = true;
            this.lstCodes.GridLines = true;
            this.lstCodes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstCodes.Location = new System.Drawing.Point(0, 0);
            this.lstCodes.MultiSelect = false;
            this.lstCodes.Name = "lstCodes";
            this.lstCodes.SelectedColumn = -1;
            this.lstCodes.SelectedIndex = -1;
            this.lstCodes.Size = new System.Drawing.Size(257, 395);
            this.lstCodes.TabIndex = 2;
            this.lstCodes.UseCompatibleStateImageBehavior = false;
            this.lstCodes.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Value";
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Index";
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Var Index";
            // 
            // frmFieldInfoDebug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 442);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.customStatusStrip1);
            this.Controls.Add(this.customToolstrip1);
            this.Name = "frmFieldInfoDebug";
            this.Text = "Populous Script Var Viewer";
            this.customToolstrip1.ResumeLayout(false);
            this.customToolstrip1.PerformLayout();
            this.customStatusStrip1.ResumeLayout(false);
            this.customStatusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private melravo.CustomToolstrip customToolstrip1;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.OpenFileDialog pOpenDlg;
        private System.Windows.Forms.ToolStripComboBox comboFilterType;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private melravo.CustomStatusStrip customStatusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel txtFName;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private melravo.CListView lstVars;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private melravo.CListView lstCodes;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
    }
}
