/*
 * A help window that lists script definitions and shows details for the selected one. The list is
 * built from a DefinitionCollection in ascending sorted order, and each row's Tag keeps its
 * collection index. On selection, the form shows a signature for functions, built from parameter
 * types and names read from a "_def.txt" file, then adds the text of a matching help file in
 * HelpFileDir. When Globals.bEditAllowed is set, edit buttons create empty help or parameter files
 * and open them through the shell, and rows that have a help file are coloured. Close only hides
 * the form, and SHOW brings it back, optionally with a search term.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using static Populous_Scripter.PopCScriptInterop;

namespace Populous_Scripter
{
	/// <summary>
	/// Summary description for frmLib.
	/// </summary>
#region Delegates
	public delegate void IndexChanged(int itemIndex);
	public delegate void ItemSelected(string value);
#endregion

	public class frmLib : melravo.XPForm
	{
		/// <summary>
		/// This is a relative path, so it resolves against the process's current directory; file
		/// names are appended straight onto it, which is why it ends with a backslash.
		/// </summary>
		public const string HelpFileDir = @"data\intel\";

		private System.ComponentModel.IContainer components;
		private melravo.CListView lstTokens;
		private System.Windows.Forms.ImageList imglst;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private melravo.Button btnClose;
		private melravo.LineLabel lblNAME;
		private melravo.CRichEdit txtInfo;
		private melravo.CPanel cPanel1;
		private melravo.LineLabel lblTwo;
		private melravo.Button btnCreateInfo;
		private melravo.CXPTextbox txtSearch;
		private melravo.MyToolTip tooltips;
		private melravo.Button btnPnames;
		private melravo.Button btnhelpdir;
		private melravo.LineLabel lblEDITMODE;

		/// <summary>
		/// The collection the list rows are built from; each row's Tag is an index into it.
		/// </summary>
		private DefinitionCollection pCollection;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLib));
            this.imglst = new System.Windows.Forms.ImageList(this.components);
            this.cPanel1 = new melravo.CPanel();
            this.txtSearch = new melravo.CXPTextbox();
            this.lstTokens = new melravo.CListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.txtInfo = new melravo.CRichEdit();
            this.lblNAME = new melravo.LineLabel();
            this.btnClose = new melravo.Button();
            this.lblTwo = new melravo.LineLabel();
            this.btnCreateInfo = new melravo.Button();
            this.tooltips = new melravo.MyToolTip();
            this.btnPnames = new melravo.Button();
            this.btnhelpdir = new melravo.Button();
            this.lblEDITMODE = new melravo.LineLabel();
            this.cPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglst
            // 
            this.imglst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglst.ImageStream")));
            this.imglst.TransparentColor = System.Drawing.Color.Magenta;
            this.imglst.Images.SetKeyName(0, "VSObject_Field.bmp");
            this.imglst.Images.SetKeyName(1, "VSObject_Method.bmp");
            this.imglst.Images.SetKeyName(2, "VSObject_Method_Shortcut.bmp");
            this.imglst.Images.SetKeyName(3, "VSObject_Properties_Protected.bmp");
            this.imglst.Images.SetKeyName(4, "VSObject_Properties.bmp");
            this.imglst.Images.SetKeyName(5, "VSObject_Constant.bmp");
            this.imglst.Images.SetKeyName(6, "VSObject_Enum.bmp");
            // 
            // cPanel1
            // 
            this.cPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.cPanel1.ColourBegin = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.cPanel1.ColourEnd = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(169)))), ((int)(((byte)(226)))));
            this.cPanel1.ColourMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.cPanel1.Controls.Add(this.txtSearch);
            this.cPanel1.Controls.Add(this.lstTokens);
            this.cPanel1.CurvedBorder = false;
            this.cPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.cPanel1.DockBorderEdge = System.Drawing.Color.Navy;
            this.cPanel1.GMode_Horizontal = false;
            this.cPanel1.GMode_SolidColour = false;
            this.cPanel1.GMode_ThreePart = true;
            this.cPanel1.GMode_Vertical = true;
            this.cPanel1.Location = new System.Drawing.Point(0, 0);
            this.cPanel1.Name = "cPanel1";
            this.cPanel1.Size = new System.Drawing.Size(211, 297);
            this.cPanel1.Style = melravo.CPanel.PanelStyle.Office2003;
            this.cPanel1.TabIndex = 4;
            this.cPanel1.Text = "CPanel";
            this.cPanel1.TextCaption = "CPanel";
            this.cPanel1.TextColour = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            // 
            // txtSearch
            // 
            this.txtSearch.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(12, 12);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(185, 20);
            this.txtSearch.TabIndex = 1;
            this.tooltips.SetToolTip(this.txtSearch, "Search");
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // lstTokens
            // 
            this.lstTokens.AutoArrange = false;
            this.lstTokens.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstTokens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lstTokens.FullRowSelect = true;
            this.lstTokens.GridLines = true;
            this.lstTokens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstTokens.HideSelection = false;
            this.lstTokens.Location = new System.Drawing.Point(12, 38);
            this.lstTokens.MultiSelect = false;
            this.lstTokens.Name = "lstTokens";
            this.lstTokens.SelectedColumn = -1;
            this.lstTokens.SelectedIndex = -1;
            this.lstTokens.ShowGroups = false;
            this.lstTokens.Size = new System.Drawing.Size(185, 247);
            this.lstTokens.SmallImageList = this.imglst;
            this.lstTokens.TabIndex = 0;
            this.lstTokens.UseCompatibleStateImageBehavior = false;
            this.lstTokens.View = System.Windows.Forms.View.Details;
            this.lstTokens.SelectedIndexChanged += new System.EventHandler(this.lstTokens_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Token";
            this.columnHeader1.Width = 184;
            // 
            // txtInfo
            // 
            this.txtInfo.BorderColour = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(228, 52);
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(354, 163);
            this.txtInfo.TabIndex = 3;
            this.txtInfo.Text = "";
            // 
            // lblNAME
            // 
            this.lblNAME.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNAME.Hint = "";
            this.lblNAME.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.lblNAME.Location = new System.Drawing.Point(217, 32);
            this.lblNAME.Name = "lblNAME";
            this.lblNAME.Size = new System.Drawing.Size(365, 14);
            this.lblNAME.TabIndex = 2;
            this.lblNAME.TextAlign = melravo.LineLabel.TextPosition.Right;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnClose.Hint = "";
            this.btnClose.Location = new System.Drawing.Point(507, 262);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTwo
            // 
            this.lblTwo.Hint = "";
            this.lblTwo.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.lblTwo.Location = new System.Drawing.Point(217, 221);
            this.lblTwo.Name = "lblTwo";
            this.lblTwo.Size = new System.Drawing.Size(365, 14);
            this.lblTwo.TabIndex = 5;
            this.lblTwo.TextAlign = melravo.LineLabel.TextPosition.Left;
            // 
            // btnCreateInfo
            // 
            this.btnCreateInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
            this.btnCreateInfo.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCreateInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnCreateInfo.Hint = "This item has no information available. Click here to create it.";
            this.btnCreateInfo.Location = new System.Drawing.Point(228, 262);
            this.btnCreateInfo.Name = "btnCreateInfo";
            this.btnCreateInfo.Size = new System.Drawing.Size(63, 23);
            this.btnCreateInfo.TabIndex = 6;
            this.btnCreateInfo.Text = "Edit Info.";
            this.btnCreateInfo.Click += new System.EventHandler(this.btnCreateInfo_Click);
            // 
            // tooltips
            // 
            this.tooltips.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(232)))), ((int)(((byte)(166)))));
            this.tooltips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.tooltips.OwnerDraw = true;
            // 
            // btnPnames
            // 
            this.btnPnames.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
            this.btnPnames.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPnames.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnPnames.Hint = "This item has no information available. Click here to create it.";
            this.btnPnames.Location = new System.Drawing.Point(297, 262);
            this.btnPnames.Name = "btnPnames";
            this.btnPnames.Size = new System.Drawing.Size(110, 23);
            this.btnPnames.TabIndex = 7;
            this.btnPnames.Text = "Edit Param names";
            this.btnPnames.Click += new System.EventHandler(this.btnPnames_Click);
            // 
            // btnhelpdir
            // 
            this.btnhelpdir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(243)))), ((int)(((byte)(239)))));
            this.btnhelpdir.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnhelpdir.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnhelpdir.Hint = "";
            this.btnhelpdir.Location = new System.Drawing.Point(413, 262);
            this.btnhelpdir.Name = "btnhelpdir";
            this.btnhelpdir.Size = new System.Drawing.Size(87, 23);
            this.btnhelpdir.TabIndex = 8;
            this.btnhelpdir.Text = "Show help files";
            this.btnhelpdir.Click += new System.EventHandler(this.btnhelpdir_Click);
            // 
            // lblEDITMODE
            // 
            this.lblEDITMODE.Hint = "";
            this.lblEDITMODE.LineColour = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(191)))));
            this.lblEDITMODE.Location = new System.Drawing.Point(217, 242);
            this.lblEDITMODE.Name = "lblEDITMODE";
            this.lblEDITMODE.Size = new System.Drawing.Size(365, 14);
            this.lblEDITMODE.TabIndex = 9;
            this.lblEDITMODE.Text = "Editmode flag is enabled.";
            this.lblEDITMODE.TextAlign = melravo.LineLabel.TextPosition.Left;
            // 
            // frmLib
            // 
            this.ClientSize = new System.Drawing.Size(594, 297);
            this.ControlBox = false;
            this.Controls.Add(this.lblEDITMODE);
            this.Controls.Add(this.btnhelpdir);
            this.Controls.Add(this.btnPnames);
            this.Controls.Add(this.btnCreateInfo);
            this.Controls.Add(this.lblTwo);
            this.Controls.Add(this.cPanel1);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.lblNAME);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmLib";
            this.Text = "Help";
            this.cPanel1.ResumeLayout(false);
            this.cPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
		
		public frmLib(DefinitionCollection collection)
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMdiParent));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			// Required for Windows Form Designer support
			InitializeComponent();
			melravo.CListView.EnableLVDblBuf( lstTokens );
			pCollection = collection;
			// Sorting reorders rows away from collection order, so rows are mapped back through
			// Tag rather than their display position.
			lstTokens.Sorting = SortOrder.Ascending;

			LoadLib();
			// SelectedIndex is still -1 here, so this starts the form with the detail controls
			// hidden and the edit buttons disabled.
			LoadInfo( lstTokens.SelectedIndex );
			// Edit buttons and the mode label appear only when Globals.bEditAllowed is set.
			lblEDITMODE.Visible = btnhelpdir.Visible = btnPnames.Visible = btnCreateInfo.Visible = Globals.bEditAllowed;
		}



		public void LoadLib()
		{
			LoadLib( pCollection );
		}

		/// <summary>
		/// Recolours one existing row after a file may have been created, using the same rules as
		/// LoadLib. When no help file exists the row is left as it is, so colours are added but
		/// never cleared.
		/// </summary>
		private void Update_Item( IDefinition iDef, int index )
		{
			ListViewItem item = lstTokens.Items[index];
			if( Globals.bEditAllowed )
			{
				item.UseItemStyleForSubItems = true;
				// data file exists?
				if( File.Exists( HelpFileDir + GetHelpFileName( iDef ) ) )
				{
					// is function?
					if( iDef.DefType() == SymbolType.Function )
					{
						item.BackColor = Color.Blue;
						item.ForeColor = Color.Yellow;
					}
					else
						item.ForeColor = Color.Red;
				}
			}
		}


		#region Display Info
		/// <summary>
		/// Rebuilds every row between BeginUpdate and EndUpdate so the list redraws once, then adds
		/// the strings from Tokens() as suggestions for the search box.
		/// </summary>
		private void LoadLib( DefinitionCollection collection )
		{
			lstTokens.BeginUpdate();
			lstTokens.Items.Clear();
			for( int ii = 0; ii < pCollection.Count; ii++ )
			{
				ListViewItem Item = new ListViewItem( pCollection[ii].ToString() );
				if( Globals.bEditAllowed )
				{
					Item.UseItemStyleForSubItems = true;

					if( File.Exists( HelpFileDir + GetHelpFileName( pCollection[ii] ) ) )
						if( pCollection[ii].DefType() == SymbolType.Function )
						{
							Item.BackColor = Color.Blue;
							Item.ForeColor = Color.Yellow;
						}
						else
							Item.ForeColor = Color.Red;
				}

				// The numeric SymbolType picks the icon, so value n shows image n of imglst; the
				// enum order and the image list order must match.
				Item.ImageIndex = (int)pCollection[ii].DefType();
				Item.Tag = ii;
				lstTokens.Items.Add( Item );
			}

			lstTokens.EndUpdate();
			txtSearch.AutoCompleteMode = AutoCompleteMode.Suggest;
			txtSearch.AutoCompleteSource = AutoCompleteSource.CustomSource;
			txtSearch.AutoCompleteCustomSource.AddRange( Tokens() );
		}
		#endregion

		/// <summary>
		/// Hiding keeps the form and its loaded list alive, so SHOW can display it again without
		/// rebuilding.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Hide();
		}

		private void lstTokens_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadInfo( lstTokens.SelectedIndex );
		}

		private void LoadInfo( int itemIndex )
		{
			// A negative index means nothing is selected, so the details are hidden and both edit
			// buttons are disabled.
			if( itemIndex < 0 )
			{
				lblNAME.Visible = false;
				txtInfo.Visible = false;
				lblTwo.Visible = false;
				btnPnames.Enabled = btnCreateInfo.Enabled = false;
				return;
			}

			int index = (int)lstTokens.Items[ lstTokens.SelectedIndex ].Tag;

			lblNAME.Visible = true;
			txtInfo.Visible = true;
			lblTwo.Visible = true;
			btnCreateInfo.Enabled = true;
			
			// The lookup goes through Globals.Intellisense, not pCollection, so the two must list
			// definitions in the same order or the wrong entry is shown.
			IDefinition iDef = Globals.Intellisense[ index ];
			// Only functions have parameters, so parameter names can be edited only for them.
			btnPnames.Enabled = iDef.DefType() == SymbolType.Function;



			lblNAME.Text = iDef.ToString();
			LoadSymbolInfo( iDef );
		}

		/// <summary>
		/// For a function, the text is the name, a space, and "(Type name, ...);" from
		/// GetParamNames. For example, "foo" with two parameters and no _def file gives "foo (A p0,
		/// B p1);", and with none it gives "foo ();". Other kinds get a fixed line or nothing. In
		/// every case the help file text is then added by ReadHelpFile.
		/// </summary>
		private void LoadSymbolInfo( IDefinition iDef )
		{
			if( iDef.DefType() == SymbolType.Function )
			{
				FunctionDef func_ptr = (FunctionDef)iDef;
				string[] str_params = GetParamNames( func_ptr );
                string param_listing = " (";
                for (int ii = 0; ii < func_ptr.numParams; ii++)
				{
					// Enum.GetName returns null for a value outside InterpType, and appending null
					// adds nothing, so such a parameter shows only its name.
					InterpType itp = (InterpType)func_ptr[ ii ];
					param_listing += Enum.GetName( typeof( InterpType ), itp );
					param_listing += " " + str_params[ ii ];
					// Stopping on the last parameter keeps a trailing ", " out of the list.
					if( ii == func_ptr.numParams -1 )
						break;
					param_listing += ", ";
				}
				param_listing += ");";

				txtInfo.Text = func_ptr.szName + param_listing;
				ReadHelpFile( iDef );
				// The early return stops the shared ReadHelpFile call below from adding the help
				// text a second time.
				return;
			}
			else if( iDef.DefType() == SymbolType.State )
			{
				txtInfo.Text = "pseudo-function to alter specific game states using setState().";
			}
			else if( iDef.DefType() == SymbolType.Attribute )
			{
                txtInfo.Text = "";
			}
            else if (iDef.DefType() == SymbolType.Identifiers01)
            {
                txtInfo.Text = "";
            }
            else if (iDef.DefType() == SymbolType.InternalGameVars01)
			{
				txtInfo.Text = "";
			}
			else
			{
				txtInfo.Text = "";
			}
			ReadHelpFile( iDef );
		}

		/// <summary>
		/// Each parameter starts with the default name "p" plus its position. Lines of the _def
		/// file then replace these in order, one name per line. For three parameters and a file
		/// holding the single line "x", the result is {"x","p1","p2"}. Extra lines are ignored.
		/// </summary>
		private string[] GetParamNames( FunctionDef func_def )
		{
			string[] paramArray = new string[ func_def.numParams ];
			int ii;
			for( ii = 0; ii < paramArray.Length; ii++ )
				paramArray[ ii ] = "p" + ii;

			string path = HelpFileDir + GetParamDefinitionsFNAME( func_def );
			string[] sz_def = File.Exists( path ) ? File.ReadAllLines( path ) : null;
			if( sz_def != null )
				for( int jj = 0; jj < paramArray.Length && jj < sz_def.Length; jj ++ )
					paramArray[ jj ] = sz_def[ jj ];

			return paramArray;
		}

		/// <summary>
		/// The name joins ToString, the numeric DefType and GetUShrt with no separators. For
		/// example, "foo" with type 1 and value 12 becomes "foo112.txt".
		/// </summary>
		public static string GetHelpFileName( IDefinition iDef )
		{
			return iDef.ToString() + ((int)iDef.DefType()) + iDef.GetUShrt() + ".txt";
		}
		/// <summary>
		/// The same pattern with a "_def.txt" suffix; this file holds the parameter names that
		/// GetParamNames reads, one per line.
		/// </summary>
		public static string GetParamDefinitionsFNAME( FunctionDef iDef )
		{
			return iDef.ToString() + ((int)iDef.DefType()) + iDef.GetUShrt() + "_def.txt";
		}
		public static string GetHelpFileName( IDefinition iDef, bool overrideMode )
		{
			string fname = GetHelpFileName( iDef );
			if( overrideMode )
				return "over_" + fname;
			return fname;
		}

		/// <summary>
		/// Creates the folder if needed, and the file only if it is missing, so existing text is
		/// kept. It then opens the file with its shell-associated program. Any exception returns
		/// false.
		/// </summary>
		public static bool CreateHelpFile( IDefinition iDef )
		{
			if( !Directory.Exists( HelpFileDir ) )
				Directory.CreateDirectory( HelpFileDir );

			string path = HelpFileDir + GetHelpFileName( iDef );
			try
			{
				if( !File.Exists( path ) )
				{
					Stream st = File.Create( path );
					// Closing releases the new file's handle before the external editor opens it.
					st.Close();
				}
				System.Diagnostics.Process.Start( path );
			}
			catch( Exception )
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Adds the file text after a blank-line separator, or with no separator when the box is
		/// empty. It returns false if the file is missing or cannot be read; in that case the
		/// separator may already have been added.
		/// </summary>
		public bool ReadHelpFile( IDefinition iDef )
		{
			if( txtInfo.Lines.Length > 0 )
				txtInfo.Text += "\r\n\r\n";

			string path = HelpFileDir + GetHelpFileName( iDef );
			if( File.Exists( path ) )
			{
				try
				{
					txtInfo.Text += File.ReadAllText( path );
					return true;
				}
				catch( Exception )
				{
					return false;
				}
			}
			else
				return false;
		}
	
		private void btnCreateInfo_Click(object sender, System.EventArgs e)
		{
			if( lstTokens.SelectedIndex < 0 )
				return;
			
			int index = (int)lstTokens.Items[ lstTokens.SelectedIndex ].Tag;
			IDefinition iDef = Globals.Intellisense[ index ];

			if( !CreateHelpFile( iDef ) )
				MBox.Error( "Error accessing file." );

			// The display position is passed here, because Update_Item indexes rows, not the
			// collection.
			Update_Item( iDef, lstTokens.SelectedIndex );
		}
		private void btnPnames_Click(object sender, System.EventArgs e)
		{
			if( lstTokens.SelectedIndex < 0 )
				return;
			
			int index = (int)lstTokens.Items[ lstTokens.SelectedIndex ].Tag;
			IDefinition iDef = Globals.Intellisense[ index ];

			// The cast relies on LoadInfo enabling this button only for functions.
			if( !CreateParamFile( (FunctionDef)iDef ) )
				MBox.Error( "Error accessing file." );

			Update_Item( iDef, lstTokens.SelectedIndex );
		}
		/// <summary>
		/// Works like CreateHelpFile but for the parameter-name file; for a definition that is not
		/// a function it returns false without touching the disk.
		/// </summary>
		private bool CreateParamFile( FunctionDef iDef )
		{
			if( iDef.DefType() == SymbolType.Function )
			{
				if( !Directory.Exists( HelpFileDir ) )
					Directory.CreateDirectory( HelpFileDir );

				string path = HelpFileDir + GetParamDefinitionsFNAME( iDef );
				try
				{
					if( !File.Exists( path ) )
					{
						Stream st = File.Create( path );
						st.Close();
					}
					System.Diagnostics.Process.Start( path );
				}
				catch( Exception)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
			// Trimming stops leading or trailing spaces from preventing a match.
			lstTokens.SelectedIndex = lstTokens.IndexOf( txtSearch.Text.Trim() );
		}

		internal void SHOW()
		{
			this.Show();
			// BringToFront raises a form that is already visible but sitting behind other windows.
			this.BringToFront();
		}

		internal void SHOW( string szItem )
		{
			// Changing the text fires txtSearch_TextChanged, which selects the matching row before
			// the form is shown.
			this.txtSearch.Text = szItem;
			this.SHOW();
		}

		private void btnhelpdir_Click(object sender, System.EventArgs e)
		{
			// Opens the help folder in the shell; any failure, such as a missing folder, is
			// ignored.
			try { System.Diagnostics.Process.Start( HelpFileDir ); } catch {  }
		}
	}
}
