/*
 * Sends a fixed sequence of escape-prefixed text commands over the shared serial port in
 * clsVariables, one at a time, and checks each reply before the next command goes out. Every
 * command is framed as ESC, the command text and a carriage return. The code then waits for a
 * reply, reads whatever has arrived and compares it with an exact expected string. A missing or
 * different reply is logged and reported in a message box, but the sequence carries on with the
 * next command. Between commands the thread sleeps 150 ms and RefreshPageLoading is called, and
 * after the last command the loading form's title is changed. The port must already be open, or
 * the first write throws and the catch block ends the whole sequence.
 */
using clsPRIRATORScannerBLL.Classes;
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using winPRIRATORScannerDesktopApplication.Forms;

namespace winPRIRATORScannerDesktopApplication
{
internal partial class clsScan 
{
    /// <summary>
    /// Runs synchronously on the calling thread and returns nothing. It sends eighteen commands,
    /// each followed by a 150 ms sleep and a reply wait, so it takes at least 2.7 seconds, and
    /// longer while any message box waits to be dismissed. Success or failure shows only in the log
    /// and in the message boxes.
    /// </summary>
    public static void RenvivikEssay_PreLoad()
    {
        //Here is where we need to load everything for scanning.
        try
        {
            // The first argument is the reflected signature of this method, so every log line
            // written in this method is tagged with it.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside public static void RenvivikEssay_PreLoad()");

            // Pause in milliseconds after each step's reply has been handled. All eighteen steps
            // share it, so changing it scales the whole run: 150 × 18 = 2700 ms of sleeping.
            int intDelay = 150;
            // Holds the latest reply. Each step overwrites it, and it is read only by that step's
            // own check and log line.
            string strResponse = "";
            // Example: with strThreshold "5" and strDifference "3", the text written is ESC, then
            // "THR=5 3", then CR. If either value is null, string concatenation treats it as
            // empty, so the command still goes out, for instance as "THR= 3". WriteLine also
            // appends the port's NewLine value after the CR, so the scanner receives that too.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + (char)13);
            // Nothing more is sent until at least one byte of reply is buffered. This keeps each
            // command paired with its own reply. The wait is bounded by the port's read timeout
            // and there is no message pumping.
            WaitForReply();
            // After the wait, an empty receive buffer sends control to the else branch, which
            // reports a silent scanner instead of checking an empty reply.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                // ReadExisting returns whatever is buffered at this moment without waiting any
                // further. Bytes that arrive after this call stay in the buffer and are picked up
                // by the next step's read instead.
                strResponse = clsVariables._serialPort.ReadExisting();
                // The log line holds the command text followed by the raw reply, so any control
                // characters the scanner sent appear in the log exactly as received.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), Convert.ToString("PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ") + strResponse);
                // Only a reply that is exactly one carriage return counts as acceptance. Anything
                // else shows the box, including an empty reply or a CR followed by another
                // character. The box is modal, so the sequence pauses until it is dismissed and
                // then continues with the next command rather than stopping.
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                // With no reply, the log line ends right after the colon, which is how a step that
                // got nothing back shows up in the log.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
                // Showing this box does not end the method, so every later command is still sent.
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            // The sleep comes after the reply check and before the next write, which puts a fixed
            // gap between one step's reply and the next step's command.
            Thread.Sleep(intDelay);
            // Called once after every pause, so it runs eighteen times over the sequence,
            // interleaved with the commands.
            RefreshPageLoading();
            // Sent only after the threshold step has fully finished, including any message box the
            // user had to close.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "SRST" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: " + strResponse);
                // This is the only step that accepts two replies: a lone CR, or BEL (char 7)
                // followed by CR. Anything else shows the box, including BEL alone or CR followed
                // by BEL.
                if (strResponse != Convert.ToString((char)13) && strResponse != Convert.ToString((char)7) + (char)13)
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // From here on, every command is a fixed literal with no variable parts. Its numbers
            // go out unchanged, and each step expects a lone CR back.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=FS 57 0 48 N N N" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 57 0 48 N N N: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 57 0 48 N N N: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // In each step the command that is written and the command text in the log lines below
            // are separate literals. Editing a command therefore means editing its two log strings
            // as well if the log is to match what was sent.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=ID 1 L 1 00010" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 1 00010: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 1 00010: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // The FRM=IN 1 E command is sent only once, just before the first FRM=IN 1 , step.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 E" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 E: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 E: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // FRM=IN 1 , is sent six times in all. Each time it is a separate step with its own
            // wait, reply check, pause and refresh.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // Each FRM=MC step, and the FRM=RI step, comes straight after an FRM=IN 1 , step. The
            // scanner receives the commands in exactly the order of these writes, so moving a
            // block changes that order.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=MC N N 1 1 1 41 10 47 C 4 10 0123456789" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 1 41 10 47 C 4 10 0123456789: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 1 41 10 47 C 4 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // The longest command goes out in a single WriteLine call. Its reply is still checked
            // against one CR, like the others.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=RI N N 1 1 7 12 1 1 7 14 2 1 7 16 3 1 8 12 4 1 8 14 5 1 8 16 6" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER RM=RI N N 1 1 7 12 1 1 7 14 2 1 7 16 3 1 8 12 4 1 8 14 5 1 8 16 6: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER RM=RI N N 1 1 7 12 1 1 7 14 2 1 7 16 3 1 8 12 4 1 8 14 5 1 8 16 6: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // This command and the one at the next FRM=MC step use the same layout as the first
            // FRM=MC command and differ only in their number fields. All three end in the same
            // digit string.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=MC N N 1 1 16 43 25 47 C 3 10 0123456789" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 16 43 25 47 C 3 10 0123456789: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 16 43 25 47 C 3 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=MC N N 1 1 40 43 49 47 C 3 10 0123456789" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 40 43 49 47 C 3 10 0123456789: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 40 43 49 47 C 3 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // This command and the next FRM=MC command end in Y instead of a digit string, and
            // each repeats the same pair of numbers twice. Their reply check is the same as for
            // every other step.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=MC N N 1 1 56 9 56 9 C 1 1 Y" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 9 56 9 C 1 1 Y: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 9 56 9 C 1 1 Y: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=IN 1 ," + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=MC N N 1 1 56 25 56 25 C 1 1 Y" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 25 56 25 C 1 1 Y: " + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 25 56 25 C 1 1 Y: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            Thread.Sleep(intDelay);
            RefreshPageLoading();
            // This is the last command in the sequence. Its log text appends the reply directly
            // after "FRM=LS", with no colon or space between them.
            clsVariables._serialPort.WriteLine(Convert.ToString((char)27) + "FRM=LS" + (char)13);
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strResponse = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS" + strResponse);
                if (strResponse != Convert.ToString((char)13))
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            // Reached after all eighteen steps have run, whatever their replies were, because a
            // failed check does not stop the sequence. Only an exception skips this line. If
            // frmpageloading is null here, the line throws and control goes to the catch block.
            frmpageloading.lblTitle.Text = "Your forms are being scanned:";
            // One more pause and refresh follow the title change. At that point no command is
            // pending, so this pair belongs to no step.
            Thread.Sleep(intDelay);
            RefreshPageLoading();
        } catch(Exception ex)
        {
            // Any exception in the try block ends the sequence at that point, for example a write
            // to a closed port. Commands after the failing one are never sent. The entry records
            // ex.StackTrace, which does not include the exception's message text.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Essay preload failed.  Error = " + ex.StackTrace);
            // The user sees the same generic box whichever step failed. The log entry above is the
            // only place that shows where it failed.
            MessageBox.Show("Essay preload failed.", "Invalid Response", MessageBoxButtons.OK);
        }
    }

    public static void SleepandPageLoad()
    {
    }

    /// <summary>
    /// Sets the three scanner string fields in clsVariables to the empty string, not null, and the
    /// student ID to zero. After it runs, none of these four fields holds a value from an earlier
    /// read.
    /// </summary>
    private static void Reset_TestValues()
    {
        clsVariables.strScanner_answerString = "";
        clsVariables.intScanner_studentID = 0;
        clsVariables.strScanner_studentNumber = "";
        clsVariables.strScanner_testNumber = "";
    }
}
}
