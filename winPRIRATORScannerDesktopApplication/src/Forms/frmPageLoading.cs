using clsPRIRATORScannerBLL.Classes;
using System;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    /// <summary>
    /// Progress window of a scanning run. clsScan writes the step in lblTitle, the last ten sheets
    /// in label1 (oldest) to label10 (newest) and rejected sheets in lbErrors, and closes it when
    /// the run ends. Done asks the run to stop through clsVariables.boolScanner_RenvivikEnd.
    /// </summary>
    public partial class frmPageLoading : Form
    {
        public frmPageLoading()
        {
            InitializeComponent();
        }

        private void bnDone_Click(object sender, EventArgs e)
        {
            // The scanning loops check this flag between sheets; the run then closes this form.
            clsVariables.boolScanner_RenvivikEnd = true;
            bnDone.Enabled = false;
        }
    }
}
