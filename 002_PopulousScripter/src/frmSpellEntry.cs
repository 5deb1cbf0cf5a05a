/*
 * Empty dialog form; its constructor only runs the designer setup.
 */
using System.Windows.Forms;
using melravo;

namespace Populous_Scripter
{
    public partial class frmSpellEntry : XPForm
    {
        public frmSpellEntry()
        {
            InitializeComponent();
        }
    }
}
