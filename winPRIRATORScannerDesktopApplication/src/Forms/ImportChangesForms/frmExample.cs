using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms.ImportChangesForms
{
    /// <summary>
    /// Shows the example file format that frmImportChanges puts in lbMessage. OK closes it.
    /// </summary>
    public partial class frmExample : Form
    {
        public frmExample()
        {
            InitializeComponent();
        }
    }
}
