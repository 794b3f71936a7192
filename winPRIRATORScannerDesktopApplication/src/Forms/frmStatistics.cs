using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    /// <summary>
    /// Opened by the hidden Statistics menu item, which finds an open copy by the Name
    /// "frmStatistics".
    /// </summary>
    public partial class frmStatistics : Form
    {
        public frmStatistics()
        {
            InitializeComponent();
        }
    }
}
