using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerBLL.Interface;
using clsPRIRATORScannerDomainModel.Entities;
using clsPRIRATORScannerDomainModel.Interface;
using clsPRIRATORScannerDomainModel.Models;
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
        /// These static fields are shared by the whole process and start as zero, false or null
        /// until code assigns them.
        /// </summary>
        public static int timer;
        public static bool ExitLoop;
        public static int formNumber;
        /// <summary>
        /// Stays null until assigned, so it must be set before any use.
        /// </summary>
        public static IBusinessLayer businessLayer;
        public static frmPageLoading frmpageloading;
        public static int SerialPortByteCount;
        public static clsLogging cls;
    }
}
