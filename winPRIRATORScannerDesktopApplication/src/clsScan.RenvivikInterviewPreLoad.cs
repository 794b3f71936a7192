/*
 * Sends a fixed, ordered series of escape-prefixed commands to the scanner over the shared serial
 * port in clsVariables and checks the reply to each one. Every step follows the same path: write
 * one command, call WaitForReply, read whatever bytes are buffered, log the command with the
 * reply, and compare the reply against the accepted text. If a reply is wrong or nothing arrived,
 * the step shows a modal message box, but the sequence does not stop, so every step always runs.
 * After each step the thread sleeps 150 ms and RefreshPageLoading is called. Only an exception
 * cuts the run short, and the catch block at the end logs and reports it.
 */
using System;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using System.Threading;

namespace winPRIRATORScannerDesktopApplication
{
partial class clsScan
{
    /// <summary>
    /// Static, takes no arguments and returns nothing, so results reach the caller only as log
    /// entries and message boxes. A caller cannot tell from the return whether any step was
    /// rejected. The method needs clsVariables._serialPort to be set and open, and strThreshold and
    /// strDifference to already hold the values the first command sends.
    /// </summary>
    public static void RenvivikInterview_PreLoad()
    {
        // One try block wraps all 32 steps, so an exception in any write or read skips every later
        // step. Commands written before the exception are not resent or reversed here.
        try
        {
            // Entry log line. Every later log call also uses GetCurrentMethod, so all entries from
            // this run carry this method's signature as their source.
            clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "Inside public static void RenvivikInterview_PreLoad()");
            // Pause in milliseconds after every step. With 32 steps, the sleeps alone add 32 × 150
            // = 4800 ms to a full run, on top of time spent in WaitForReply and any time a message
            // box stays open. Changing this value changes the gap before every following command.
            int iSleep = 150;
            // Holds only the latest reply. Each successful read overwrites it, and the no-data
            // branches never read it, so a reply from one step cannot leak into the check of a
            // later step.
            string strSerialResp = "";
            // This is the only step built from shared settings: ESC, then "THR=", the threshold,
            // one space, the difference, then "\r". For example, strThreshold "5" and
            // strDifference "3" give ESC + "THR=5 3\r". A null setting concatenates as an empty
            // string rather than throwing. SerialPort.WriteLine appends the port's NewLine value
            // after the "\r", so every command in this method ends with "\r" followed by NewLine.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "THR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + "\r");//Prefix for programming mode
            // Called between every write and the BytesToRead check that follows. That check only
            // sees bytes that have reached the receive buffer by the time this call returns.
            WaitForReply();
            // BytesToRead counts bytes already in the receive buffer. Zero sends control to the
            // no-data branch; any other count goes to the read-and-compare branch.
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                // ReadExisting takes everything buffered at this moment as one string, so the
                // comparison below sees exactly those characters. A reply still arriving, or
                // characters left over from an earlier exchange, make the string differ from the
                // expected text.
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                // Logs the command text and the raw reply together, so a rejected step can be
                // matched to its exact reply in the log.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": " + strSerialResp);
                // Acceptance is exact string equality with a single carriage return. Replies such
                // as "\r\n", "OK\r" or two carriage returns all show the warning. The box is
                // modal, so the sequence pauses until the user clicks OK and then continues with
                // the next command.
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                // Uses the same log text as a successful read but with nothing after the colon, so
                // an empty reply and a missing one look alike in the log. Only the message box
                // text tells the two cases apart.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNERTHR=" + clsVariables.strThreshold + " " + clsVariables.strDifference + ": ");
                // A scanner that sends nothing does not end the method either; once this box is
                // dismissed, the sleep and the next command still run.
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            // Runs whether the step passed or failed, so every write is followed by the same fixed
            // gap before the next one.
            Thread.Sleep(iSleep);
            // Called once per step, 32 times in a full run, always after the sleep and before the
            // next write.
            RefreshPageLoading();

            // The second step sends a fixed SRST command with no settings mixed in. The device
            // receives the commands in exactly the order of these blocks: THR, then SRST, then all
            // FRM commands. Moving a block changes that order.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "SRST" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: " + strSerialResp);
                // Unlike every other step, this one accepts two replies: a lone "\r", or "\a\r",
                // which is the BEL character (code 7) followed by a carriage return. Any other
                // text, including "\a" on its own, shows the warning.
                if (strSerialResp != "\r" && strSerialResp != "\a\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                // The log label matches the one in the read branch, so both outcomes of the SRST
                // step can be found with the same search.
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER SRST: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // From here on every command starts with "FRM=" and is sent as fixed text; only the
            // THR step uses values from clsVariables. Each of these FRM steps accepts only a lone
            // "\r" as its reply.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=FS 21 0 48 N N N" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 21 0 48 N N N: " + strSerialResp);
                // Same single-"\r" rule as the THR step. A bell-prefixed reply, which the SRST
                // step accepts, would show the warning here.
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=FS 21 0 48 N N N: ");
                // The no-data branch repeats the full command literal in its log text, so a change
                // to the command has to be copied into this line and the read-branch log line to
                // keep the log matching what was sent.
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // A fixed literal, sent character for character as written. Its log label repeats the
            // whole text, so an edit to the command must be copied into both log calls of this
            // step.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=ID 1 L 21 0100000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 21 0100000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=ID 1 L 21 0100000000XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // "FRM=IN 1 I" is sent only here. The later steps use "FRM=IN 1 ," instead, and that
            // command is sent immediately before each MC and RI command that follows.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 I" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 I: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 I: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // This "FRM=IN 1 ," step appears word for word 13 times in the method. Each occurrence
            // comes directly before one of the 12 MC commands or the single RI command, so each of
            // those is written right after it.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The first of two MC commands that end in "0123456789". It differs from the second
            // only in three fields: 15, 9 and 4 here, versus 6, 2 and 3 there. Both are fixed
            // literals with the same check.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 1 1 20 15 11 9 C 4 10 0123456789" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 15 11 9 C 4 10 0123456789: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 15 11 9 C 4 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // A repeat of the "FRM=IN 1 ," step. Only the command text differs from the
            // neighbouring steps; the wait, read, check, log, sleep and refresh are identical.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The second MC command ending in "0123456789", sent after its own "FRM=IN 1 ," step.
            // Like the first, it accepts only "\r".
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 1 1 20 6 11 2 C 3 10 0123456789" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 6 11 2 C 3 10 0123456789: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 1 1 20 6 11 2 C 3 10 0123456789: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Another "FRM=IN 1 ," step. This one comes directly before the RI command.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The RI command is one long fixed literal, sent, logged and compared like the others.
            // Despite its length, it still expects only a lone "\r" back.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=RI N N 1 1 12 25 1 1 12 23 2 1 12 21 3 1 11 25 4 1 11 23 5 1 11 21 6" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 1 1 12 25 1 1 12 23 2 1 12 21 3 1 11 25 4 1 11 23 5 1 11 21 6: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=RI N N 1 1 12 25 1 1 12 23 2 1 12 21 3 1 11 25 4 1 11 23 5 1 11 21 6: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Another "FRM=IN 1 ," step. It opens the run of ten MC commands below, each of which
            // has one of these in front of it.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Starts ten MC commands that share the tail "2 L 1 11 1009080706050403020100" and
            // differ only in two fields that change together. Those fields read 10 22 10 here,
            // then 9 22 9, 8 22 8 and so on down to 1 22 1 in the last one.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 10 22 10 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The second of the descending MC commands, with both changing fields set to 9. The
            // label in both log calls carries the same values, since each label is its own
            // literal.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 9 22 9 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 8. As in every step, a rejected reply here shows a
            // box, but the remaining descending commands are still sent.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 8 22 8 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 7. The tail stays the same as in the other
            // descending MC commands, so only the two single-digit fields need to change between
            // these steps.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 7 22 7 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 6. The read-branch and no-data-branch log lines use
            // the same label, so both outcomes of this step appear under one text in the log.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 6 22 6 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 5. This is the sixth of the ten descending MC
            // commands.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 5 22 5 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 4. It is preceded by its own "FRM=IN 1 ," step, like
            // the other descending MC commands.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 4 22 4 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 3. The step's 150 ms sleep and refresh still run
            // whatever the reply.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 3 22 3 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // Both changing fields are set to 2. This is the second-to-last MC command.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 2 22 2 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The last of the 13 "FRM=IN 1 ," steps. No IN step comes after the MC command that
            // follows.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=IN 1 ," + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=IN 1 ,: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The last descending MC command, with both fields set to 1. No "FRM=IN 1 ," step
            // follows it; the next and final command is LS.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=MC N N 2 1 1 22 1 2 L 1 11 1009080706050403020100" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 1 22 1 2 L 1 11 1009080706050403020100: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=MC N N 2 1 1 22 1 2 L 1 11 1009080706050403020100: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            Thread.Sleep(iSleep);
            RefreshPageLoading();
            // The final command, "FRM=LS", is the only FRM command here sent with nothing after
            // its name. It follows the last MC command directly and uses the same single-"\r"
            // acceptance.
            clsVariables._serialPort.WriteLine(Convert.ToChar(27) + "FRM=LS" + "\r");//Prefix for programming mode
            WaitForReply();
            if (clsVariables._serialPort.BytesToRead != 0)
            {
                strSerialResp = clsVariables._serialPort.ReadExisting(); //Business Logic on Response 
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: " + strSerialResp);
                if (strSerialResp != "\r")
                    MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            else
            {
                clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: ");
                MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", MessageBoxButtons.OK);
            }
            // The final sleep and refresh run even though no command follows, so the method
            // returns at least 150 ms after the LS reply is read or found missing.
            Thread.Sleep(iSleep);
            RefreshPageLoading();
        }
        catch (Exception ex)
        {
            // Catches an exception from any step above. The log entry holds the fixed prefix and
            // ex.StackTrace; the exception's Message is not part of the text written.
            clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "Interview preload failed.  Error = " + ex.StackTrace);
            // The exception is not rethrown, so once this box is dismissed the caller continues
            // exactly as it would after a full run.
            MessageBox.Show("Interview preload failed.", "Invalid Response", MessageBoxButtons.OK);
        }
    }
}
}
