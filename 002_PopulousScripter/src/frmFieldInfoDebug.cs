/*
 * Opens a binary dump of a compiled script and shows its field table and code list side by side.
 * The open handler reads the file into a fresh scriptinfo. It then fills both lists, using the
 * shared Intellisense collection to put names to some field values. Changing the filter combo
 * rebuilds only the field list, from the data already loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Populous_Scripter
{
    public partial class frmFieldInfoDebug : melravo.XPForm
    {
        /// <summary>
        /// Code value that ends the code list; the codes after it are never shown.
        /// </summary>
        public const int SCRIPT_END = 1019;
        scriptinfo si;
        public frmFieldInfoDebug()
        {
            InitializeComponent();

            melravo.CListView.EnableLVDblBuf(lstVars);
            melravo.CListView.EnableLVDblBuf(lstCodes);

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMdiParent));
            // Borrows the main window's icon from that form's resources.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            if (pOpenDlg.ShowDialog() != DialogResult.Cancel)
            {
                si = new scriptinfo();
                si.codes = new ushort[4096];
                si.fields = new fieldinfo[512];
                for (int i = 0; i < 512; i++)
                {
                    si.fields[i] = new fieldinfo();
                }

                // Layout is 4096 two-byte codes (8192 bytes), then 512 records of a 4-byte type
                // and a 4-byte value (4096 bytes), so 12288 bytes in all, read in the machine's
                // byte order.
                using (FileStream _fs = new FileStream(pOpenDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    for (int i = 0; i < 4096; i++)
                    {
                        byte[] b2 = new byte[2];
                        _fs.Read(b2, 0, 2);
                        si.codes[i] = BitConverter.ToUInt16(b2, 0);
                    }

                    for (int i = 0; i < 512; i++)
                    {
                        byte[] b4 = new byte[4];
                        _fs.Read(b4, 0, 4);
                        si.fields[i].type = BitConverter.ToUInt32(b4, 0);
                        byte[] b = new byte[4];
                        _fs.Read(b, 0, 4);
                        si.fields[i].value = BitConverter.ToInt32(b, 0);
                    }

                    Vars_UpdateList();
                    Codes_UpdateList();
                    txtFName.Text = pOpenDlg.FileName;
                }
            }
        }

        void Vars_AddItem(int index)
        {
            ListViewItem _lvi = new ListViewItem();
            _lvi.UseItemStyleForSubItems = true;
            _lvi.Text = si.fields[index].type.ToString();
            // Type 1 fields show "-" instead of a value, and type 2 rows are tinted beige.
            if(si.fields[index].type == 1)
                _lvi.SubItems.Add("-");
            else
                _lvi.SubItems.Add(si.fields[index].value.ToString());
            _lvi.SubItems.Add(index.ToString());

            if (si.fields[index].type == 2)
                _lvi.BackColor = Color.Beige;

            // Only symbols of the three listed kinds are checked. A type 2 field takes the name of
            // the first such symbol whose number equals its value. A type 1 field takes "$uvar_N"
            // at the first such symbol. A type 0 field gets no name column. For example, type 1
            // with value 7 gives "-", its index, then "$uvar_7".
            for (int i = 0; i < Globals.Intellisense.Count; i++)
            {
                if (Globals.Intellisense[i].DefType() == PopCScriptInterop.SymbolType.InternalGameVars01 
                    || Globals.Intellisense[i].DefType() == PopCScriptInterop.SymbolType.Identifiers01
                    || Globals.Intellisense[i].DefType() == PopCScriptInterop.SymbolType.Attribute)
                {
                    if(Globals.Intellisense[i].GetUShrt() == si.fields[index].value && si.fields[index].type == 2)
                    {
                        _lvi.SubItems.Add(Globals.Intellisense[i].ToString());
                        break;
                    }
                    else if (si.fields[index].type == 1)
                    {
                        _lvi.SubItems.Add(string.Format("$uvar_{0}", si.fields[index].value.ToString()));
                        break;
                    }
                }
            }

            lstVars.Items.Add(_lvi);
        }


        void Vars_UpdateList()
        {
            // Returns without touching the list while either array is unset.
            if (si.codes == null || si.fields == null)
                return;

            lstVars.BeginUpdate();
            lstVars.Items.Clear();

            // Combo indexes 0, 1 and 2 match field types 0, 1 and 2. An index of -1 (nothing
            // chosen) or 3 ("ALL") shows all 512 fields.
            for (int i = 0; i < 512; i++ )
            {
                //"CONSTANT","USER","INTERNAL","ALL"
                if (comboFilterType.SelectedIndex == -1 || comboFilterType.SelectedIndex == 3)
                {
                    Vars_AddItem(i);
                }
                else if (si.fields[i].type == comboFilterType.SelectedIndex)
                {
                    Vars_AddItem(i);
                }
            }

            lstVars.EndUpdate();
        }

        void Codes_UpdateList()
        {
            lstCodes.BeginUpdate();
            lstCodes.Items.Clear();

            // Stops at the first SCRIPT_END and lists only codes below 1000. For example, codes
            // {5, 1002, 12, 1019, 3} give rows for 5 at index 0 and 12 at index 2; 1002 is skipped
            // and 3 is never reached.
            for (int i = 0; i < 4096; i++)
            {
                if (si.codes[i] == SCRIPT_END)
                        break;

                if (si.codes[i] < 1000)
                {
                    ListViewItem _lvi = new ListViewItem();
                    _lvi.Text = si.codes[i].ToString();
                    _lvi.SubItems.Add(i.ToString());
                    // The third column repeats the code value itself.
                    _lvi.SubItems.Add(si.codes[i].ToString());
                    lstCodes.Items.Add(_lvi);
                }
            }

            lstCodes.EndUpdate();
        }

        private void comboFilterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Vars_UpdateList();
        }

        private void comboFilterType_Click(object sender, EventArgs e)
        {

        }
    }
}
