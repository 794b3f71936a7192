using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Global
{
    /// <summary>
    /// Asks the user to confirm a delete. The caller sets lbMessage and the title, and reads the
    /// DialogResult: OK goes ahead, Cancel leaves the record alone.
    /// </summary>
    public partial class frmConfirmDelete : Form
    {
        public frmConfirmDelete()
        {
            InitializeComponent();
        }
    }
}
