namespace Populous_Scripter
{
    partial class frmIntellisense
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
            this.txtAuto = new melravo.CXPTextbox();
            this.lstItems = new melravo.CListBox();
            this.SuspendLayout();
            // 
            // txtAuto
            // 
            this.txtAuto.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.txtAuto.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.txtAuto.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtAuto.Location = new System.Drawing.Point(0, 0);
            this.txtAuto.Name = "txtAuto";
            this.txtAuto.Size = new System.Drawing.Size(200, 20);
            this.txtAuto.TabIndex = 0;
            this.txtAuto.TextChanged += new System.EventHandler(this.txtAuto_TextChanged);
            // 
            // lstItems
            // 
            this.lstItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstItems.Location = new System.Drawing.Point(0, 20);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(200, 160);
            this.lstItems.Sorted = true;
            this.lstItems.TabIndex = 1;
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            // 
            // frmIntellisense
            // 
            this.ClientSize = new System.Drawing.Size(200, 180);
            this.Controls.Add(this.lstItems);
            this.Controls.Add(this.txtAuto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmIntellisense";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmIntellisense_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public melravo.CXPTextbox txtAuto;
        public melravo.CListBox lstItems;
    }
}
