/*
 * Sends a fixed series of text commands, each starting with the escape character, to the scanner
 * over the shared serial port in clsVariables, one at a time, and checks each reply before sending
 * the next. Every step runs the same cycle: write the command, call WaitForReply, read whatever is
 * buffered if BytesToRead is non-zero, log it, and compare it with the expected bare carriage
 * return. A wrong or missing reply produces a log entry and a modal message box but does not stop
 * the sequence; only an exception leaves early, through the single catch at the end. Most steps
 * then sleep for millis and call RefreshPageLoading, and the last step changes the title label on
 * frmpageloading. The order is threshold, SRST, threshold again, two fixed FRM setup commands,
 * then alternating FRM=IN 1 , and FRM=MC commands, and finally FRM=LS.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;

namespace winPRIRATORScannerDesktopApplication
{
internal partial class clsScan
{
    /// <summary>
    /// Returns nothing and reports no outcome to its caller. Every problem ends either in a message
    /// box shown during the sequence or in the catch block, and in both cases control returns
    /// normally, so a caller cannot tell from the call whether the scanner accepted the commands;
    /// the entries written through clsLogging are the only record. The method reads
    /// clsVariables._serialPort, strThreshold, strDifference and frmpageloading without checking
    /// them first, so it expects all of them to be set up before it is called.
    /// </summary>
    public static void RenvivikObjective_PreLoad()
    {
        // One try covers the whole sequence. An exception in any step jumps straight to the catch
        // and skips every later command, including the title change at the end; for example,
        // SerialPort.WriteLine throws InvalidOperationException when the port is not open. There
        // is no per-step recovery and no retry.
        try
        {
            // MethodBase.GetCurrentMethod().ToString() yields this method's signature text. Every
            // log call in this method passes it as the source, so all entries from one run can be
            // grouped by that text. The reflection call is evaluated again for each entry rather
            // than once.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Inside public static void RenvivikObjective_PreLoad()");
            // Pause in milliseconds for Thread.Sleep after most steps. Because every pause reads
            // this one local, changing the 50 here changes all of them at once. The method sleeps
            // 106 times, so at 50 ms that adds at least 5300 ms, about 5.3 seconds, of fixed
            // waiting on top of the time WaitForReply spends.
            int millis = 50;
            // Holds only the latest reply. Each step overwrites it with ReadExisting before
            // comparing, so nothing carries from one step to the next, and the empty starting
            // value is never compared.
            string serialIn = "";

            // This entry is written before the send, so it appears in the log even if WriteLine
            // then throws. When strThreshold or strDifference is null, string concatenation treats
            // it as empty, and both this entry and the command carry nothing in that position. For
            // example, both null gives THR= followed by a single space.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
            // The command is (char)27, which is ESC in ASCII, then THR= with the two values
            // separated by one space, then a carriage return. WriteLine then appends the port's
            // NewLine value after that \r. With strThreshold "40" and strDifference "5", the text
            // written is ESC, THR=40 5, \r, and then NewLine.
            clsVariables._serialPort.WriteLine((char)27 + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + "\r");
            // Polls BytesToRead until the device has sent at least one byte or the port's
            // ReadTimeout has passed. Nothing else on this thread runs meanwhile, so the progress
            // window only changes between steps, never during a wait.
            WaitForReply();

            // A non-zero count means WaitForReply ended because bytes arrived; zero means its time
            // ran out. The count is read again here rather than passed back from WaitForReply, so
            // bytes that land between the end of the wait and this test still count. Bytes that
            // land only after this test stay buffered and are read as though they were the reply
            // to the next command.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                // ReadExisting returns everything currently buffered, decoded with the port's
                // Encoding, and empties the buffer. It does not wait for a complete reply: if the
                // reply is still arriving, only the part received so far is returned and compared.
                serialIn = clsVariables._serialPort.ReadExisting();
                // The reply is appended raw, so control characters go into the log unchanged. An
                // accepted reply shows up as an entry that ends with a lone carriage return after
                // the colon and space.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": " + serialIn);
                // The whole buffered text must equal one carriage return. Anything before the \r,
                // anything after it, or two replies read together as \r\r all fail this test, even
                // though a \r is present.
                if (serialIn != "\r")
                {
                    // MessageBox.Show is modal, so the sequence stops here until the user
                    // dismisses the box and then carries on to the SRST step. Apart from the log
                    // entry just written, nothing records that this step did not get the expected
                    // reply.
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
                }

            }
            else
            {
                // With nothing to read, this entry ends right after the colon and space. In the
                // log, that is what separates a step that got no reply from an accepted one, whose
                // entry ends with the raw \r.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
                // Shown only after WaitForReply has used up its whole wait with no bytes received.
                // A silent step therefore costs that wait plus the time the user takes to close
                // the box. As with the invalid-reply box, the sequence then continues.
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            // This first threshold step goes straight to RefreshPageLoading without the millis
            // pause. The second threshold step does the same, while every other step sleeps first.
            RefreshPageLoading();

            // SRST gets no log entry before its send; only its reply is logged. The code places it
            // between the two identical threshold commands, so the threshold pair is sent once
            // before SRST and once after it.
            clsVariables._serialPort.WriteLine((char)27 + "SRST" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                // Read and logged the same way as the threshold reply. The entry names SRST, so
                // this step's replies can be found in the log by that text.
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: " + serialIn);
                // The only step that accepts two replies: a lone \r, or \a (the BEL character,
                // code 7) followed by \r. Any other text, including \a alone or \r\a, brings up
                // the invalid-response box. This if has no braces, so only the MessageBox.Show
                // call on the next line belongs to it.
                if (serialIn != "\r" && serialIn != "\a\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            // First of the 50 ms pauses. From here on, every step sleeps before calling
            // RefreshPageLoading except the second threshold step.
            Thread.Sleep(millis);
            RefreshPageLoading();
            
            // Logs the same text as the first threshold send. The two sends can be told apart in
            // the log only by where they fall relative to the SRST entry.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
            // Same text as the first threshold command, built from the same two fields, which are
            // read again at this point. If either field changed between the two sends, the scanner
            // receives the newer value this time.
            clsVariables._serialPort.WriteLine((char)27 + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + "\r");
            WaitForReply();

            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                // This reply entry puts THR= straight after the prefix, while the first threshold
                // reply entry has no THR= at all. That difference is the only way to tell the two
                // reply entries apart by their text.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER" + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": " + serialIn);
                if (serialIn != "\r")
                {
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
                }

            }
            else
            {
                // This timeout entry runs the prefix and THR= together, while the first threshold
                // step's timeout entry puts a space between them. Log searches that span both
                // steps have to allow for that spacing.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            // No pause before this refresh, matching the first threshold step.
            RefreshPageLoading();

            // From here on, every command begins with FRM= and is a complete literal. Only the two
            // threshold commands take values from clsVariables; nothing after this point is
            // computed at run time. This command is sent once, before any FRM=IN command.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=FS 61 0 48 N N N" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 61 0 48 N N N: " + serialIn);
                // From this step to the end, only a lone \r is accepted. The SRST step's allowance
                // for \a\r does not apply to any later step.
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 61 0 48 N N N: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // The only FRM=IN command whose last field is T. Every later FRM=IN command ends with
            // a comma instead, and the first of those comes directly after this step.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 T" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 T: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 T: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // From here the commands alternate: each FRM=IN 1 , is followed by exactly one FRM=MC.
            // There are 51 of each, and the run ends with the FRM=MC that carries 61, just before
            // FRM=LS.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ,"  + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // The first FRM=MC ends with the digits 0123456789 instead of ABCDE, and its numeric
            // fields do not follow the stepping pattern that the later FRM=MC commands use. Its
            // reply is checked the same way as every other step's.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 1 2 10 20 L 10 10 0123456789" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                // The entry repeats the full command text, so a log search on that text finds this
                // step's reply. That search does not also match the later ABCDE commands, because
                // their text differs.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 1 2 10 20 L 10 10 0123456789: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 1 2 10 20 L 10 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Second FRM=IN 1 ,. Every FRM=IN 1 , step from here on has identical text; only the
            // FRM=MC after each one changes.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ,"  + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Start of the stepping run. The FRM=MC commands from here to the last one differ only
            // in the number after 1 1 and the number after 3. The two are equal in every command
            // and rise by one per pair, from 12 here to 61, which makes 50 commands. With k as
            // that number, the step's place in the whole sequence is 9 + 2 × (k − 12): 9 here, and
            // 107 for k = 61, leaving FRM=LS as step 108.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 12 3 12 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                // This reply entry starts with the command text alone. Every other reply entry in
                // this method begins with PASS FROM SCANNER, so a log search on that prefix misses
                // this step's replies, although its timeout entry below does carry the prefix.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "FRM=MC N N 1 1 12 3 12 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 12 3 12 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();


            // Each FRM=IN 1 , sits between two FRM=MC steps. If its \r arrives only after the
            // test, the FRM=MC that follows starts with that \r already buffered: it either reads
            // \r\r and shows the invalid-response box, or reads the leftover \r as its own reply
            // and leaves its real reply for the next step.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 13, which is step 9 + 2 × 1 = 11 of the sequence. After this step's pause,
            // sleeping alone has taken (7 + 2 × 1) × 50 = 450 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 13 3 13 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 13 3 13 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 13 3 13 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // The log text for every FRM=IN 1 , step is identical. If one of them gets a bad
            // reply, its place in the sequence can be found only from the FRM=MC entry next to it,
            // which names its k.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Both boxes use the caption Invalid Response, and their wording names no command. The
            // log entry just before a box is the only place that says which step produced it.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 14 3 14 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 14 3 14 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 14 3 14 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // (char)27 followed by a string literal concatenates, because one operand is a string.
            // Two char operands would instead be added as numbers: (char)27 + '\r' is the int 27 +
            // 13 = 40, not a two-character command.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 15. If this reply and the late reply of the preceding FRM=IN were both
            // buffered, ReadExisting would return \r\r. That fails the equality test, so the box
            // appears even though the scanner answered both commands.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 15 3 15 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 15 3 15 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 15 3 15 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 16. A reply read while still arriving, such as only its first bytes without
            // the \r, fails the test too. Whatever arrives afterwards is then read by the next
            // step.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 16 3 16 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 16 3 16 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 16 3 16 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Every step has five parts in this order: write, WaitForReply, the BytesToRead test,
            // the read-log-compare branch or the timeout branch, and then Sleep plus
            // RefreshPageLoading. The read must come before the next write, otherwise this step's
            // reply and the next one would be compared together.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 17, which is step 9 + 2 × 5 = 19. After the pause below, sleeps total (7 +
            // 10) × 50 = 850 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 17 3 17 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 17 3 17 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 17 3 17 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // The reply is logged before it is compared, so the raw text is in the log even when
            // the box appears. The comparison and the box add nothing further to the log.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 18. If the port is closed or removed at any point from here on, the next
            // WriteLine, BytesToRead or ReadExisting throws. The catch then runs, the remaining
            // steps are skipped, and commands already sent stay sent, since this method has no way
            // to undo them.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 18 3 18 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 18 3 18 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 18 3 18 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 19. To find this step in the log, search for FRM=MC N N 1 1 19 3 19 11. The
            // same pattern with a different k locates any other step in the run.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 19 3 19 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 19 3 19 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 19 3 19 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 20, which is step 25. If the scanner goes silent from this step on, steps
            // 25 through 108, 84 in all, each wait out WaitForReply and then show the no-data box.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 20 3 20 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 3 20 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 3 20 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 21. The pause comes before RefreshPageLoading, so each refresh happens
            // about 50 ms after the reply has been handled, not straight after it.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 21 3 21 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 3 21 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 21 3 21 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 22. Apart from the two stepping numbers, every FRM=MC in this run has the
            // same text: N N 1 1 first, and L 1 5 ABCDE after the two numbers 3 and 11.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 22 3 22 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 22 3 22 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 22 3 22 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 23, which is step 31. Counting from this step, 78 steps remain; with, for
            // example, a 500 ms read timeout and a silent scanner, the waits alone add 78 × 500 =
            // 39 s, plus the pauses and the time spent closing boxes.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 23 3 23 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 23 3 23 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 23 3 23 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 24. Stray bytes that arrive during a wait count as a reply, because
            // BytesToRead counts bytes, not content. They end the wait early and then fail the \r
            // comparison.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 24 3 24 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 24 3 24 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 24 3 24 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 25. Each box blocks until closed, so with a silent scanner the boxes come
            // one at a time: each appears only after the previous one has been closed and the next
            // wait has run out.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 25 3 25 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 25 3 25 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 25 3 25 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 26, so the pairs for 12 through 26, 15 of the 50, are sent by the end of
            // this step. Sleeps by then total (7 + 28) × 50 = 1750 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 26 3 26 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 26 3 26 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 26 3 26 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 27. The number after 1 1 and the number after 3 are both 27, as in every
            // command of the run. The later value 11 and the trailing L 1 5 ABCDE do not change
            // with k.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 27 3 27 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 27 3 27 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 27 3 27 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 28. Neither box says which command was being sent or what came back. A
            // user's report of a box can be matched to a step only through the log entry written
            // just before it.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 28 3 28 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 28 3 28 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 28 3 28 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 29. The two log calls in each branch both evaluate GetCurrentMethod afresh.
            // Only one branch runs per step, so each step writes exactly one reply or timeout
            // entry.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 29 3 29 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 29 3 29 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 29 3 29 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 30, which is step 45, so steps 45 through 108 remain, 64 in all. A scanner
            // that stops answering here produces up to 64 no-data boxes before FRM=LS and the
            // title change.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 30 3 30 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 30 3 30 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 30 3 30 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 31. BytesToRead, like WriteLine, throws InvalidOperationException when the
            // port is not open. A port closed during a wait therefore ends the sequence at the
            // test below through the catch.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 31 3 31 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 31 3 31 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 31 3 31 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 32. The comparison is exact and case-sensitive, but only \r is expected. A
            // reply with surrounding spaces or a line feed, such as \r\n, fails.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 32 3 32 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 32 3 32 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 32 3 32 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 33, which is step 9 + 2 × 21 = 51. The sequence passes its midpoint three
            // steps later.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 33 3 33 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 33 3 33 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 33 3 33 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 34 3 34 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 34 3 34 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 34 3 34 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // This FRM=IN 1 , is step 54 of 108, the last of the first half. The FRM=MC with k =
            // 35 that follows is the first step of the second half.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 35 3 35 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 35 3 35 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 35 3 35 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 36, which is step 57, and the sleeps after this step's pause total (7 + 48)
            // × 50 = 2750 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 36 3 36 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 36 3 36 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 36 3 36 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 37. After the pause, sleeps reach (7 + 50) × 50 = 2850 ms, more than half
            // of the 5300 ms the whole method sleeps.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 37 3 37 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 37 3 37 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 37 3 37 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 38. Where WaitForReply stopped on its timeout, a reply that comes later is
            // not read here. It is read by the FRM=IN step that follows and compared as if it were
            // that step's reply.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 38 3 38 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 38 3 38 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 38 3 38 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 39, which is step 63. An exception from this step on still leaves the title
            // unchanged, because the title is set only after FRM=LS.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 39 3 39 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 39 3 39 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 39 3 39 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 40, which is step 65, so 44 steps remain counting this one: 22 more
            // stepping commands, their 22 FRM=IN partners and FRM=LS, minus the FRM=IN already
            // sent for this pair.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 40 3 40 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 40 3 40 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 40 3 40 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 41. The value of serialIn from this step is overwritten by the next
            // ReadExisting and is not read again after the comparison below.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 41 3 41 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 41 3 41 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 41 3 41 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 42. The check below, like every check from the fixed FRM commands onward,
            // accepts only the lone \r; the SRST rule does not apply.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 42 3 42 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 42 3 42 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 42 3 42 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 43. If the reply is not a lone \r, the log entry still shows the raw text.
            // That text, not the box, is what shows what the scanner actually sent.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 43 3 43 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 43 3 43 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 43 3 43 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 44, which is step 73. Each step writes one command and reads at most once,
            // so the replies to steps 1 through 72 have already been read or left buffered before
            // this write.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 44 3 44 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 44 3 44 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 44 3 44 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 45. A step whose reply is wrong does not change what is sent next: the
            // command text is fixed, and no reply is parsed beyond the equality test.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 45 3 45 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 45 3 45 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 45 3 45 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 46. After the pause below, sleeps total (7 + 68) × 50 = 3750 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 46 3 46 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 46 3 46 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 46 3 46 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 47, which is step 79, leaving 30 steps counting this one.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 47 3 47 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 47 3 47 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 47 3 47 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 48. Stepping continues to 61, so this pair and the 13 after it remain, 14
            // in all, before FRM=LS.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 48 3 48 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 48 3 48 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 48 3 48 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 49. The timeout entry below has the same command text as the reply entry
            // above, so the two can be told apart only by whether anything follows the colon and
            // space.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 49 3 49 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 49 3 49 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 49 3 49 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 50. After the pause, sleeps total (7 + 76) × 50 = 4150 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 50 3 50 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 50 3 50 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 50 3 50 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 51, which is step 87. From here on, the remaining steps run the same
            // five-part cycle with no change other than k.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 51 3 51 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 51 3 51 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 51 3 51 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 52. ReadExisting reads whatever is available without waiting, so a complete
            // \r that arrives just after the test below is not part of this reply.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 52 3 52 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 52 3 52 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 52 3 52 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 53. Every box raised from here on still comes before FRM=LS, so the title
            // changes only after the user has closed all of them.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 53 3 53 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 53 3 53 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 53 3 53 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 54, which is step 93, leaving 16 steps counting this one.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 54 3 54 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 54 3 54 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 54 3 54 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 55. After the pause below, sleeps total (7 + 86) × 50 = 4650 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 55 3 55 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 55 3 55 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 55 3 55 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 56. An exception here or later skips the pause and refresh for this step as
            // well as everything after it, and goes straight to the catch.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 56 3 56 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 3 56 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 56 3 56 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 57. The command has the same length, with the same two-digit value, as
            // every command with k from 12 to 61, since all those k values have two digits.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 57 3 57 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 57 3 57 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 57 3 57 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 58, which is step 101, leaving 8 steps counting this one.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 58 3 58 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 58 3 58 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 58 3 58 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 59. Two FRM=MC commands follow, for 60 and 61, each preceded by its FRM=IN
            // 1 ,.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 59 3 59 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 59 3 59 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 59 3 59 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 60, the last but one of the stepping run.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 60 3 60 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 60 3 60 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 60 3 60 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            clsVariables._serialPort.WriteLine((char)27 + "FRM=IN 1 ," + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // Here k = 61, the last stepping command, which is step 107. After its pause, sleeps
            // total (7 + 98) × 50 = 5250 ms; the final pause after the title change brings the
            // total to 5300 ms.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=MC N N 1 1 61 3 61 11 L 1 5 ABCDE" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 61 3 61 11 L 1 5 ABCDE: " + serialIn);
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 61 3 61 11 L 1 5 ABCDE: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(millis);
            RefreshPageLoading();

            // FRM=LS is sent once, after the last FRM=MC, and is step 108. It gets no log entry
            // before the send; its reply entry names it.
            clsVariables._serialPort.WriteLine((char)27 + "FRM=LS" + "\r");
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                serialIn = clsVariables._serialPort.ReadExisting();
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: " + serialIn);
                // FRM=LS has the same single accepted reply as the FRM steps before it. The
                // outcome of this check does not stop the title change below.
                if (serialIn != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }

            // Runs whether or not FRM=LS was accepted, because a bad reply only shows a box. It is
            // skipped only when an exception has reached the catch.
            frmpageloading.lblTitle.Text = "Your forms are being scanned:";
            // This is the only pause that comes after a change to the form rather than after a
            // reply.
            Thread.Sleep(millis);
            // Last refresh of the method, coming after the new title is set. The method then
            // returns with the port still open and any reply that arrived after the FRM=LS test
            // still in its buffer.
            RefreshPageLoading();
        }
        catch (Exception ex)
        {
            // The entry holds ex.StackTrace, which records where the exception was thrown. The
            // exception's type and message are not part of that text.
            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Objective preload failed.  Error = " + ex.StackTrace);
            // Shown after any exception, with the same caption as the per-step boxes. The method
            // then returns without refreshing the form or changing its title.
            MessageBox.Show("Objective preload failed.", "Invalid Response", MessageBoxButtons.OK);
        }
    }
}
}
