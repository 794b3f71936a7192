using System.Windows.Forms;
using System.IO.Ports;
using clsPRIRATORScannerBLL.Classes;
using winPRIRATORScannerDesktopApplication.Forms;
using System.Data.SqlClient;
using System.Windows;
using System.Reflection;

namespace winPRIRATORScannerDesktopApplication
{
partial class clsScan
{
    public static void OpenComm()
    {
        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside public static void OpenComm()");
        // Any other scanner ID leaves the port untouched and unopened.
        if (clsVariables.intScanner_scannerID == 1)
        {
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside clsVariables.intScanner_scannerID == 1");

            // Scanner 1 reuses the existing port object, so it must already exist and must not be
            // open, or Open throws.
            clsVariables._serialPort.PortName = clsVariables.strScanner_HotCOMPort;
            clsVariables._serialPort.BaudRate = 9600;
            clsVariables._serialPort.Parity = Parity.None;
            clsVariables._serialPort.DataBits = 8;
            clsVariables._serialPort.StopBits = StopBits.Two;
            // With RequestToSend handshaking the driver drives RTS itself, and RtsEnable can't
            // be set while it is on (the .NET Framework throws), so it is set with none first;
            // the port check left this port object with RequestToSend on.
            clsVariables._serialPort.Handshake = Handshake.None;
            clsVariables._serialPort.DtrEnable = true;
            clsVariables._serialPort.RtsEnable = false;
            clsVariables._serialPort.Handshake = Handshake.RequestToSend;
            clsVariables._serialPort.ReadTimeout = 5000;
            // Mono's SerialPort does not implement ParityReplace; with Parity.None it changes nothing.
            if (System.Type.GetType("Mono.Runtime") == null)
                clsVariables._serialPort.ParityReplace = (byte)0;

            // This overrides the 5000 set above; the read timeout in effect is 2000 ms.
            clsVariables._serialPort.ReadTimeout = 2000;

            clsVariables._serialPort.Open();
        }
        
        else if (clsVariables.intScanner_scannerID == 2 || clsVariables.intScanner_scannerID == 3)
        {
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside clsVariables.intScanner_scannerID == 2 or 3");
            // Scanners 2 and 3 get a fresh port object each call, and any earlier one is replaced
            // without being closed here.
            clsVariables._serialPort = new System.IO.Ports.SerialPort();
            clsVariables._serialPort.PortName = clsVariables.strScanner_HotCOMPort;
            clsVariables._serialPort.BaudRate = 38400;
            clsVariables._serialPort.Parity = Parity.None;
            clsVariables._serialPort.DataBits = 8;
            clsVariables._serialPort.StopBits = StopBits.One;

            clsVariables._serialPort.Open();
        }
    }

    public static void fnShowOnForm(string strStudentNumber, string strTestNumber, string strJudgeNumber,string strAnswerArray)
    {
        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside else clsVariables.intScanner_FormNumber >= 10");

        // Shifts every line up one, so label1's old text is dropped and label10 gets the newest
        // sheet; the list always holds the last ten scans.
        frmpageloading.label1.Text = frmpageloading.label2.Text;
        frmpageloading.label2.Text = frmpageloading.label3.Text;
        frmpageloading.label3.Text = frmpageloading.label4.Text;
        frmpageloading.label4.Text = frmpageloading.label5.Text;
        frmpageloading.label5.Text = frmpageloading.label6.Text;
        frmpageloading.label6.Text = frmpageloading.label7.Text;
        frmpageloading.label7.Text = frmpageloading.label8.Text;
        frmpageloading.label8.Text = frmpageloading.label9.Text;
        frmpageloading.label9.Text = frmpageloading.label10.Text;
        frmpageloading.label10.Text = strTestNumber + ": " + strStudentNumber + " " + strJudgeNumber + " " + strAnswerArray;

        RefreshPageLoading();
    }

    private static void RefreshPageLoading()
    {
        // Lets queued UI messages run so the new line shows while scanning keeps the thread busy.
        System.Windows.Forms.Application.DoEvents();
        frmpageloading.Refresh();
    }

    /// <summary>
    /// Waits until the scanner has sent at least one byte of reply or the port's read timeout has
    /// passed, so a scanner that never answers gets its command's "has not returned data" branch.
    /// </summary>
    private static void WaitForReply()
    {
        System.Threading.SpinWait.SpinUntil(() => clsVariables._serialPort.BytesToRead != 0, clsVariables._serialPort.ReadTimeout);
    }
}
}
