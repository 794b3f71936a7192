using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerBLL.Repository;
using clsPRIRATORScannerDomainModel.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Core;

namespace winPRIRATORScannerDesktopApplication.Forms
{
    /// <summary>
    /// Scoring > Start Scanning. The user picks the test, scanner, judge number and the scanner's
    /// threshold, difference and delay; Start puts them in the clsVariables scanning fields, finds
    /// the scanner's COM port, shows frmPageLoading and runs clsScan.StartFunction until the run
    /// ends. Returns DialogResult.OK after a run.
    /// </summary>
    public partial class frmScannerSelect : Form
    {
        private IBusinessLayer businessLayer;

        public frmScannerSelect()
        {
            businessLayer = new BuinessLayer();
            InitializeComponent();
        }

        private void frmScannerSelect_Load(object sender, EventArgs e)
        {
            try
            {
                BindingSource bsScanner = new BindingSource();
                bsScanner.DataSource = businessLayer.GetAllScanners().OrderBy(x => x.ScannerModel).ToList();
                cmbScanner.ValueMember = "ScannerID";
                cmbScanner.DisplayMember = "ScannerModel";
                cmbScanner.DataSource = bsScanner;

                BindingSource bsTest = new BindingSource();
                bsTest.DataSource = businessLayer.GetTestByContestID(clsVariables.intContestID).OrderBy(x => x.TestNumber).ToList();
                cmbTest.ValueMember = "TestID";
                cmbTest.DisplayMember = "Name";
                cmbTest.DataSource = bsTest;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading the scanner page.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error loading the scanner page.  Contact support.", "Error Loading Scanner Page", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Each test names the scanner it is read on, so choosing a test selects that scanner.
        /// </summary>
        private void cmbTest_SelectedIndexChanged(object sender, EventArgs e)
        {
            tblTest test = cmbTest.SelectedItem as tblTest;
            if (test != null && cmbScanner.DataSource != null)
            {
                cmbScanner.SelectedValue = test.ScannerID;
            }
        }

        private void bnStart_Click(object sender, EventArgs e)
        {
            tblTest test = cmbTest.SelectedItem as tblTest;
            if (test == null || cmbScanner.SelectedValue == null)
            {
                MessageBox.Show("Select a test and a scanner.", "Missing Data", MessageBoxButtons.OK);
                return;
            }

            frmPageLoading pageLoading = null;
            try
            {
                clsVariables.intScanner_scannerID = Convert.ToInt32(cmbScanner.SelectedValue);
                clsVariables.intScanner_testID = test.TestID;
                clsVariables.intTest_TestID = test.TestID;
                clsVariables.strScanner_testNumber = test.TestNumber.ToString();
                clsVariables.intScanner_TestTypeID = test.TestTypeID;
                clsVariables.strTestType = test.TestTypeName;
                clsVariables.intScanner_JudgeNumber = Convert.ToInt32(nudJudgeNumber.Value);
                clsVariables.strThreshold = nudThreshold.Value.ToString();
                clsVariables.strDifference = nudDifference.Value.ToString();
                clsVariables.strDelay = nudDelay.Value.ToString();
                clsVariables.boolScanner_RenvivikEnd = false;
                clsVariables.DoneScanning = false;

                // Kept disabled during the run so the DoEvents calls cannot start a second one.
                this.Enabled = false;
                pageLoading = new frmPageLoading();
                clsScan.frmpageloading = pageLoading;
                ComPortStatus.frmpageloading = pageLoading;
                clsScan.businessLayer = businessLayer;
                pageLoading.Show();

                // Probes the serial ports with the chosen scanner's protocol; the port that
                // answers is left in clsVariables.strScanner_HotCOMPort.
                ComPortStatus.Port_Check();
                if (ComPortStatus.connectedComs == 0)
                {
                    pageLoading.Close();
                    MessageBox.Show("No scanner was found.  Check that the scanner is connected and turned on.", "No Scanner Found", MessageBoxButtons.OK);
                    return;
                }

                // Runs on this thread until the user presses Done or the run stops; the progress
                // window stays responsive through the DoEvents calls inside clsScan.
                clsScan.StartFunction();

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error starting the scanner.  Error = " + ex.StackTrace);
                MessageBox.Show("There was an error starting the scanner.  Contact support.", "Error Starting Scanner", MessageBoxButtons.OK);
            }
            finally
            {
                this.Enabled = true;
                // Some of the run's exits leave the port open or the progress window up.
                if (clsVariables._serialPort.IsOpen)
                {
                    clsVariables._serialPort.Close();
                }
                if (pageLoading != null && !pageLoading.IsDisposed)
                {
                    pageLoading.Close();
                }
            }
        }
    }
}
