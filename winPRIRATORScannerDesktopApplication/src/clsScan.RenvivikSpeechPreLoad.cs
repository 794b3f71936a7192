/*
 * Sends a fixed series of 34 escape-prefixed text commands to the scanner over the shared serial
 * port in clsVariables, and checks each reply. Each step writes one command, calls WaitForReply,
 * reads whatever is buffered, logs the command together with the reply, and shows a modal message
 * box if the reply is wrong or missing. The method then moves on to the next command instead of
 * stopping. Most steps are followed by a 150 ms sleep and a RefreshPageLoading call, and the
 * loading form's title changes after the last command. The port must already be open and
 * clsVariables.strThreshold and strDifference already set, because the first command is built from
 * them.
 */
using clsPRIRATORScannerBLL.Classes;
using System;
using System.Threading;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication
{
partial class clsScan
{
    // Preload for Renvivik scanner
    public static void RenvivikSpeech_PreLoad()
    {
        // One try wraps the whole sequence. An exception at any step therefore skips every later
        // command and the title change at the end. A wrong or missing reply only shows a message
        // box, and the sequence carries on.
        try
        {
            // The log source text comes from reflection on the running method, which gives this
            // static method's signature as a string. Every log call below passes it the same way,
            // so all entries from this sequence share one source label.
            clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "Inside public static void RenvivikSpeech_PreLoad()");

            // Pause in milliseconds for every Thread.Sleep below. The sequence sleeps 32 times, so
            // 32 × 150 = 4800 ms, about 4.8 s of blocking on the calling thread, before counting
            // any reply waits.
            int wait_time = 150;
            // Holds only the latest reply. Every comparison below follows a fresh ReadExisting in
            // the same branch, so no check ever sees a value left over from an earlier step.
            string dataIn = "";

            // First command, built as ESC, the text THR=, the two shared values joined by one
            // space, then a carriage return. For example, values 40 and 10 give ESC + "THR=40 10"
            // + CR. WriteLine then adds the port's NewLine after that carriage return. The two
            // strings are sent as they are, with no check here.
            clsVariables._serialPort.WriteLine("\x1b" + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + "\r");
            // Blocks until at least one byte is waiting or the port's read timeout has passed, so a
            // scanner that never answers gets the error below. Bytes already in the buffer before the
            // write also end the wait at once, and they are read as this command's reply. The same
            // holds for every wait loop below.
            WaitForReply();

            // BytesToRead is tested again after the wait, because the wait can end with nothing
            // buffered. Zero here means the scanner gave no reply in time for this command.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                // ReadExisting returns exactly what is buffered at this moment and nothing more.
                // Bytes that arrive afterwards stay in the buffer and are the first thing the next
                // command's wait and read see.
                dataIn = clsVariables._serialPort.ReadExisting();
                // The label repeats the command text and the raw reply is appended, carriage
                // return included, so the log holds exactly the string that is compared on the
                // next line.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": " + dataIn);
                // Only the single carriage-return character (13) passes. A reply with anything
                // extra fails: for example, two carriage returns from replies that reached the
                // buffer together give a two-character string and raise the box.
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                // Same label as the read branch but with nothing after the colon. A trailing colon
                // with no text is how the log marks a step whose scanner gave no reply.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
                // MessageBox.Show is modal and blocks until OK is pressed, and then the method
                // goes on to the next command. A scanner that stays silent can raise up to 34
                // boxes in all, one per command.
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            // Every pause comes after the reply check, never between a command and its wait. This
            // adds a fixed gap before the next write.
            Thread.Sleep(wait_time);
            // From here on, each pause is followed by one RefreshPageLoading call, apart from the
            // steps noted further down.
            RefreshPageLoading();

            // RefreshPageLoading is called a second time here, with no command or pause between
            // the two calls.
            RefreshPageLoading();

            // SRST is the second command and takes no parameters. It follows THR and comes before
            // every FRM= command.
            clsVariables._serialPort.WriteLine("\x1b" + "SRST" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                // The SRST reply is logged before it is judged, so either accepted form, or any
                // other reply, shows up in the log exactly as received.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: " + dataIn);
                // This is the only step that accepts two replies: a lone carriage return, or
                // character 7 followed by a carriage return. Any other non-empty reply shows the
                // error box.
                if (dataIn != "\x0d" && dataIn != "\x07\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // First FRM= command. From here to the end every command begins with FRM=, and each
            // one passes only on a lone carriage return.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=FS 22 0 48 N N N" + "\r");
            WaitForReply();

            // As with every step, a zero count here still lets the method continue. The step is
            // logged as empty and the next command is sent anyway.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 22 0 48 N N N: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 22 0 48 N N N: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // The command is sent exactly as written, trailing X characters included. The log
            // label repeats it character for character, so any edit to a command string has to be
            // made in its log labels as well for the log to keep matching what was sent.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=ID 1 L 22 0110000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 22 0110000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 22 0110000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // FRM=IN 1 S is sent once, just before the first of the repeated FRM=IN 1 , commands.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 S" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 S: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 S: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // FRM=IN 1 , comes right before every FRM=MC and FRM=RI command from here on, 14 times
            // in all, so each of those commands is always preceded by it.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // First FRM=MC. The next FRM=MC differs from it in only three fields: 15 becomes 6, 9
            // becomes 2 and 4 becomes 3. Everything else, including the 0123456789 tail, is the
            // same.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 1 1 21 15 12 9 C 4 10 0123456789" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 15 12 9 C 4 10 0123456789: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 15 12 9 C 4 10 0123456789: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            // Every FRM=IN 1 , block is the same code with the same log label. In the log these 14
            // steps can only be told apart by their position between the FRM=MC or FRM=RI lines
            // around them.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Second FRM=MC, with the 6, 2 and 3 values described above. It is checked the same
            // way as the first.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 1 1 21 6 12 2 C 3 10 0123456789" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 6 12 2 C 3 10 0123456789: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 6 12 2 C 3 10 0123456789: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Precedes the first FRM=RI, in line with the rule that each FRM=MC and FRM=RI follows
            // an FRM=IN 1 , step.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // First FRM=RI. After N N 1 the numbers repeat in fours, and the fourth number of each
            // set runs 1, 2, 3, 4, 5, 6 in turn. The string is sent as a single line and answered
            // with a single reply.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=RI N N 1 1 13 25 1 1 13 23 2 1 13 21 3 1 12 25 4 1 12 23 5 1 12 21 6" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                // The log label holds the whole long command, so any change to the parameter list
                // has to be copied here and into the no-reply label below.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 1 1 13 25 1 1 13 23 2 1 13 21 3 1 12 25 4 1 12 23 5 1 12 21 6: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 1 1 13 25 1 1 13 23 2 1 13 21 3 1 12 25 4 1 12 23 5 1 12 21 6: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Opens the alternating run that follows: each FRM=IN 1 , step is answered and checked
            // before the FRM=MC after it is written.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // First of ten FRM=MC commands that are the same except for the number after "2 1" and
            // the number after "22". Both are 11 here and drop by one at each step (10, 9, and so
            // on) until both are 2.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 11 22 11 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                // Because the label carries the stepping number, each of the ten FRM=MC steps can
                // be picked out in the log: this one shows 11 in both places.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 11 22 11 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 11 22 11 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Second of the ten, with both stepping numbers at 10.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Third of the ten, with both stepping numbers at 9.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // The order is fixed in code. Each FRM=IN 1 , reply has to be read and checked before
            // the next FRM=MC line is written.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();
            
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Fourth of the ten, with both stepping numbers at 8.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Fifth of the ten, with both stepping numbers at 7.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Sixth of the ten, with both stepping numbers at 6.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // No sleep or RefreshPageLoading follows this step's check, so the next command is
            // written as soon as this reply has been judged.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            // Seventh of the ten, with both stepping numbers at 5. It is sent straight after the
            // previous check, with no pause before it, and likewise nothing comes between its own
            // check and the FRM=IN 1 , that follows.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            // Written right after the previous step's check with no pause. Any bytes still
            // arriving from that step are in the buffer when this command's wait begins.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            // Pauses and RefreshPageLoading calls resume here and come after every remaining step.
            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Eighth of the ten, with both stepping numbers at 4.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Ninth of the ten, with both stepping numbers at 3.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Last of the ten FRM=MC steps, with both stepping numbers at 2.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // The final FRM=IN 1 , comes before the second FRM=RI rather than before an FRM=MC.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=IN 1 ," + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // Second and last FRM=RI. It contains the signed, zero-padded values -10, -07, -03 and
            // 000, which are sent as text exactly as written, padding included.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=RI N N 3 1 1 22 -10 1 1 16 -07 1 1 8 -03 1 1 2 000" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 3 1 1 22 -10 1 1 16 -07 1 1 8 -03 1 1 2 000: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 3 1 1 22 -10 1 1 16 -07 1 1 8 -03 1 1 2 000: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            Thread.Sleep(wait_time);
            RefreshPageLoading();

            // FRM=LS is the last of the 34 commands. The title change below comes only after its
            // reply has been checked.
            clsVariables._serialPort.WriteLine("\x1b" + "FRM=LS" + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                dataIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: " + dataIn);
                if (dataIn != "\x0d")
                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: ");
                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response",
                        MessageBoxButtons.OK);
            }

            // Reached whenever no exception was thrown, even if some steps showed error boxes, so
            // the title changes regardless of how many replies failed. If frmpageloading or its
            // label is null, the exception goes to the catch and the title stays as it was.
            frmpageloading.lblTitle.Text = "Your forms are being scanned:";
            Thread.Sleep(wait_time);
            // The title is set before this last pause and refresh, so the final RefreshPageLoading
            // call runs with the new text already in place.
            RefreshPageLoading();
        }
        catch (Exception error)
        {
            // Only the stack trace text is logged, not the exception's message or type. Commands
            // after the one that failed are never sent, and nothing here returns the port to any
            // earlier state.
            clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "Speech preload failed.  Error = " + error.StackTrace);
            // Once this box is closed the method returns normally. Being void, it gives the caller
            // no sign of whether the sequence ran to the end or stopped early.
            System.Windows.Forms.MessageBox.Show("Speech preload failed.", "Invalid Response",
                        MessageBoxButtons.OK);
        }
    }
}
}
