/*
 * Subclasses the WinForms combo box to expose its selected index under a second property name,
 * SelectedItemIndex.
 */
using System.Windows.Forms;

namespace melravo 
{
    public class CComboBox : ComboBox
    {
        public int SelectedItemIndex
        {
            get
            {
                return base.SelectedIndex;
            }
            set
            {
                base.SelectedIndex = value;
            }
        }
    }
}
