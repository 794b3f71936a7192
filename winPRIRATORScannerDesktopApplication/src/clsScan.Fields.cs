/*
 * Holds static state for clsScan that the whole process shares; the initialized fields are set up
 * once, when the class is first used.
 */
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Reflection.Emit;
using System.ServiceModel.Security;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms;

namespace winPRIRATORScannerDesktopApplication
{
    partial class clsScan
    {
        /// <summary>
        /// These static fields are shared by the whole process.
        /// </summary>
        public static int timer;
        public static bool ExitLoop = false;
        public static int formNumber = 0;
        /// <summary>
        /// This initializer runs once, so every caller uses the same business-layer object.
        /// </summary>
        public static IBusinessLayer businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
        /// <summary>
        /// This field has no initializer, so it stays null until code assigns it.
        /// </summary>
        public static frmPageLoading frmpageloading;
        public static int SerialPortByteCount = 0;
        public static clsLogging cls = new clsLogging();
    }
}
