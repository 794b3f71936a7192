using System;
using System.Reflection;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;

namespace winPRIRATORScannerDesktopApplication.Forms.DownloadChangesForm
{
    /// <summary>
    /// Setup > Export. frmMainMenu finds an open copy by the Name "frmExpotForms". Writes the
    /// current contest into a folder the user picks, in the files and layouts Setup > Import reads.
    /// </summary>
    public partial class frmExpotForms : Form
    {
        public frmExpotForms()
        {
            InitializeComponent();
        }

        private void bnExport_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    clsFunctions.Contest_Download(dlg.SelectedPath, 0);
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show("Export has finished.", "Export finished", MessageBoxButtons.OK);
                }
                catch (Exception Ex)
                {
                    Cursor.Current = Cursors.Default;
                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error exporting data.  Error = " + Ex.StackTrace);
                    MessageBox.Show("There was an error exporting data.  Contact support.", "Error Exporting Data", MessageBoxButtons.OK);
                }
            }
        }
    }
}
