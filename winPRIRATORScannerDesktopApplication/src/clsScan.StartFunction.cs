/*
 * Runs a scanning session against whichever of three scanner protocols
 * clsVariables.intScanner_scannerID selects, all through the shared port in
 * clsVariables._serialPort. Each branch sets the device up with a fixed command sequence. It then
 * loops, reading one sheet record per pass and splitting it into comma-separated fields. The
 * identity fields are checked with a clsFunctions validator; on success the answers are joined and
 * saved through businessLayer and shown with fnShowOnForm. The loops stop on shared flags that the
 * loading form can set, and OpenComm must run before any port access.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.ServiceModel;
using System.IO.Ports;
using System.Threading;
using System.Reflection;
using System.Data.SqlClient;
using clsPRIRATORScannerDomainModel;
using clsPRIRATORScannerBLL.Classes;
using winPRIRATORScannerDesktopApplication;
using Microsoft.Win32;
using static clsPRIRATORScannerBLL.Classes.clsVariables;

namespace winPRIRATORScannerDesktopApplication
{
    partial class clsScan
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its inputs all come from clsVariables: scanner
        /// ID, test type, test, student, judge, user name and delay. Its results go to the
        /// database, the log, message boxes and frmpageloading. Any exception not caught inside a
        /// branch reaches the outer catch, which logs it and shows one message, so the port and
        /// form closing done at the normal loop exits is skipped. A scanner ID other than 1, 2 or 3
        /// only runs OpenComm, clears the error text and returns.
        /// </summary>
        public static void StartFunction()
        {
            //The start function starts the scanning execution. This combines the commands from the database, opens a port in effect allowing for the scanner to be on, then it 
            //checks the serial port buffer to see if there is any data available from the scanner.  If there is it then processes the data from the scanner
            try
            {
                // Holds the current sheet record. Scanner 1 builds it byte by byte and clears it
                // only after a complete record. Scanners 2 and 3 overwrite it with each line they
                // read, including command acknowledgements, so its value after a command exchange
                // is that command's reply.
                string strResponse = "";
                // Set to true once the terminating byte has been read. In scanner 1 it ends both
                // the byte loop for the ready reply and the byte loop for the sheet record.
                bool boolDataCollectionComplete = false;
                string strStudentNumber = "";
                // Assigned only in the objective cases. The essay, speech and interview cases pass
                // it to fnShowOnForm as it stands, which is empty when no objective sheet was read
                // during this call.
                string strTestNumber = "";
                // The single form number read from an essay, speech or interview sheet. It is
                // passed to the matching validator, and in scanner 1's essay and speech display it
                // is shown followed by a colon.
                string strNumber = "";
                string strData = "";

                // Receives exactly NumberOfQuestions answer fields, or one more for scanner 2
                // speech, copied out of strResults starting at the answer index each case uses.
                string[] strPartFixed;
                string[] strResults;

                // Read from the current test record for each sheet rather than counted from the
                // record, so the record must hold at least that many fields after the answer start
                // index.
                int intNumberOfQuestions = 0;

                // The port must be open before the first write or BytesToRead check below, since
                // every branch uses clsVariables._serialPort directly and none reopens it.
                OpenComm();

                // Cleared once per call, not per sheet. A later failed validation therefore lists
                // whatever text the shared field holds at that moment.
                clsVariables.strScannerErrors = "";

                // The branches differ in protocol. Scanner 1 uses escape-framed text commands and
                // byte-by-byte reads ending in a carriage return. Scanners 2 and 3 use
                // two-character commands, each answered by a line that should read OK followed by
                // a carriage return.
                if (clsVariables.intScanner_scannerID == 1) //Renvivik USB
                {
                    frmpageloading.lblTitle.Text = "Your pre-loads commands are being loaded";
                    // The lowercase test type name picks both the preload routine here and the
                    // parsing case later in the loop. A name outside the five listed values runs
                    // no preload and matches no parser, but the read loop still runs, so sheets
                    // are read and discarded.
                    string strSection = businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower();
                    switch (strSection)
                    {
                        case "objective":
                            //All preload commands include scanner plugin
                            RenvivikObjective_PreLoad();
                            break;
                        case "essay":
                            RenvivikEssay_PreLoad();
                            break;
                        case "essay new":
                            RenvivikEssay_PreLoad();
                            break;
                        case "speech":
                            RenvivikSpeech_PreLoad();
                            break;
                        case "interview":
                            RenvivikInterview_PreLoad();
                            break;
                        default:
                            break;
                    }

                    // Each pass sends the form selection, checks for the two-byte ready reply,
                    // requests one read and then processes at most one record. A pass ends early
                    // with a return on a bad or missing reply, or when the user ends scanning.
                    while (!clsVariables.boolScanner_RenvivikEnd)
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER FRM=LS: ");
                        // The ESC byte and trailing CR frame the command. WriteLine also appends
                        // the port's NewLine after the CR. ("\x1BF" would be one character, U+01BF.)
                        clsVariables._serialPort.WriteLine("\x1B" + "FRM=LS\r");

                        // WaitForReply runs between the write and the BytesToRead test. If nothing
                        // has arrived by the time it returns, the session ends at once instead of
                        // retrying the command.
                        WaitForReply();
                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            // Reads at most the two bytes of the ready reply. The first pass
                            // either returns or sets the completion flag, so this loop never runs
                            // a second time for one command.
                            while ((clsVariables._serialPort.BytesToRead != 0) && (boolDataCollectionComplete != true))
                            {
                                // ReadByte returns the byte as an int, so the checks below compare
                                // decimal strings; for example, a carriage return is "13".
                                strData = clsVariables._serialPort.ReadByte().ToString();
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: 1-" + strData);
                                RefreshPageLoading();
                                // The ready reply must be byte 7 followed by byte 13. Any other
                                // first byte, or any other second byte, shows an error, sets the
                                // end flag, closes the loading form and returns.
                                if (strData == "7")
                                {
                                    // This second read does not check BytesToRead first. If the
                                    // byte has not arrived yet, ReadByte waits for the port's read
                                    // timeout and then throws, and the outer catch ends the
                                    // session.
                                    strData = clsVariables._serialPort.ReadByte().ToString();
                                    if (strData == "13")
                                    {
                                        //Form=LS - Means it is ready for transfer of data
                                    }
                                    else
                                    {
                                        MessageBox.Show("There was an issue reading from the scanner.  Please try again.");
                                        clsVariables.boolScanner_RenvivikEnd = true;
                                        frmpageloading.Close();
                                        return;
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("There was an issue reading from the scanner.  Please try again.");
                                    clsVariables.boolScanner_RenvivikEnd = true;
                                    frmpageloading.Close();
                                    return;
                                }
                                // Marks the ready reply as fully read, which ends this loop. The
                                // flag is cleared again before the sheet record is collected.
                                boolDataCollectionComplete = true;
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: 2-" + strData);
                            }
                        }
                        else
                        {
                            // Reached when WaitForReply returns with an empty buffer. The end flag
                            // is set as well, so anything else watching it also stops, and the
                            // method returns without closing the port.
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER FRM=LS: ");
                            System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Form is closing out for reset.","Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                            clsVariables.boolScanner_RenvivikEnd = true;
                            frmpageloading.Close();
                            return;
                        }

                        Thread.Sleep(150);

                        clsVariables._serialPort.WriteLine("\x1BREAD 30 Y\r");
                        frmpageloading.lblTitle.Text = "Your forms are being scanned";
                        // strDelay is parsed as a 16-bit integer and used as milliseconds for
                        // Thread.Sleep. A non-numeric value, or one above 32767, throws and ends
                        // the session in the outer catch before any sheet is read.
                        Thread.Sleep(Convert.ToInt16(clsVariables.strDelay));

                        // The loop spins until the scanner sends data or the user ends scanning.
                        // The Done button is enabled here so the user can set
                        // boolScanner_RenvivikEnd from the form while the loop keeps the UI
                        // refreshing.
                        while (clsVariables._serialPort.BytesToRead == 0 && !clsVariables.boolScanner_RenvivikEnd)
                        {
                            // The button is enabled again on every turn of the wait loop. Nothing
                            // in this method disables it.
                            frmpageloading.bnDone.Enabled = true;
                            RefreshPageLoading();
                        }
                        // The end flag wins over data that arrives at the same moment. The
                        // completion message is shown and the method returns without reading the
                        // buffer, so a record that is already waiting is not processed.
                        if (clsVariables.boolScanner_RenvivikEnd)
                        {
                            System.Windows.Forms.MessageBox.Show("Your forms have completed scanning. Click OK to return to the Main Menu ", "Complete", System.Windows.Forms.MessageBoxButtons.OK);
                            frmpageloading.Close();
                            return;
                        }
                        // Collects characters until byte 13 arrives. If the buffer empties first,
                        // the flag stays false and nothing is parsed, and the partial text stays
                        // in strResponse into the next pass, because it is cleared only after a
                        // complete record.
                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            boolDataCollectionComplete = false;
                            while ((clsVariables._serialPort.BytesToRead != 0) && (boolDataCollectionComplete != true))
                            {
                                strData = clsVariables._serialPort.ReadByte().ToString();
                                RefreshPageLoading();
                                // The carriage return only ends the record; it is not kept in
                                // strResponse, so the last field has no trailing control
                                // character.
                                if (strData == "13")
                                {
                                    boolDataCollectionComplete = true;
                                }
                                else
                                {
                                    // Each byte value becomes one character with the same code;
                                    // for example, byte 49 becomes '1' and byte 44 becomes the
                                    // comma that the split below relies on.
                                    strResponse = strResponse + Convert.ToChar(Convert.ToInt32(strData)).ToString();
                                }
                            }
                            if (boolDataCollectionComplete == true)
                            {

                                // Every case follows the same steps. It splits the record on
                                // commas, reads the identity fields from fixed positions, and
                                // copies the answers from a case-specific start index: 2 for
                                // objective, 3 for essay, 4 for speech and interview. The same
                                // index is passed to the validator.
                                switch (strSection)
                                {
                                    case "objective":
                                        try
                                        {
                                            // The split keeps empty fields, so two commas in a row
                                            // produce an empty answer rather than shifting the
                                            // later fields.
                                            strResults = strResponse.Split(Convert.ToChar(','));
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS FROM SCANNER (OBJECTIVE DATA) - " + strResponse);
                                            // A record with no comma yields one field and is
                                            // skipped without a message. A record with commas but
                                            // a field shorter than the Substring lengths throws,
                                            // and the catch below reports a format error.
                                            if (strResults.Count() > 1)
                                            {
                                                // In the Renvivik USB reply, field 0 is not used for
                                                // identity. Student and test numbers both come from
                                                // field 1.
                                                strStudentNumber = strResults[1].Substring(0, 4);
                                                // Takes characters 5 and 6 of field 1 and skips
                                                // character 4. For a field "1234-07x" this gives
                                                // student "1234" and test "07"; a field shorter than
                                                // seven characters throws.
                                                strTestNumber = strResults[1].Substring(5, 2);
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PARSE (strStudentNumber - strTestNumber) - " + strStudentNumber + " - " + strTestNumber);
                                                if (clsFunctions.fnboolValidateObjectiveForm(strStudentNumber, strTestNumber, strResults, 2))
                                                {
                                                    // If the record holds fewer than 2 +
                                                    // NumberOfQuestions fields, Array.Copy throws, and
                                                    // the catch reports a format error for this sheet
                                                    // only.
                                                    intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                                    strPartFixed = new string[intNumberOfQuestions];
                                                    Array.Copy(strResults, 2, strPartFixed, 0, intNumberOfQuestions);
                                                    string newresponse = "";
                                                    // Joins the copied answers with commas and no
                                                    // trailing comma; with answers "A", "B" and "C" the
                                                    // result is "A,B,C". Any fields after the counted
                                                    // answers are dropped, and zero questions gives an
                                                    // empty string.
                                                    for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                                    {
                                                        newresponse = newresponse + strPartFixed[i];
                                                        if (i + 1 <= intNumberOfQuestions - 1)
                                                        {
                                                            newresponse = newresponse + ",";
                                                        }
                                                    }
                                                    // The insert uses the student and test IDs held in
                                                    // clsVariables at this point, not the raw strings
                                                    // parsed above. The parsed strings only reach the
                                                    // validator and the display.
                                                    businessLayer.stp_Insert_Answers_Objective(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.strUsername, newresponse);
                                                    fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                                }
                                                else if (clsVariables.strScannerErrors.Length != 0)
                                                    frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            }
                                        }
                                        catch (Exception exp)
                                        {
                                            // Catching here keeps the scanning loop running: the
                                            // bad sheet is logged and reported, and strResponse is
                                            // still cleared below, so the next read starts with an
                                            // empty record.
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Data not in correct format.  Scan form again.  Error = " + exp.StackTrace);
                                            MessageBox.Show("Data not in correct format.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                        }
                                        break;
                                    case "essay":
                                    case "essay new":
                                        try
                                        {
                                            strResults = strResponse.Split(Convert.ToChar(','));
                                            if (strResults.Count() > 1)
                                            {
                                                strStudentNumber = strResults[1].Substring(0, 4);
                                                // Essay sheets take the form number from the first
                                                // character of field 2, and their answers start at
                                                // field 3, one later than objective sheets.
                                                strNumber = strResults[2].Substring(0, 1);
                                                if (clsFunctions.fnboolValidateEssayForm(strStudentNumber, strNumber, strResults, 3))
                                                {
                                                    intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                                    strPartFixed = new string[intNumberOfQuestions];
                                                    Array.Copy(strResults, 3, strPartFixed, 0, intNumberOfQuestions);
                                                    string newresponse = "";
                                                    for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                                    {
                                                        newresponse = newresponse + strPartFixed[i];
                                                        if (i + 1 <= intNumberOfQuestions - 1)
                                                        {
                                                            newresponse = newresponse + ",";
                                                        }
                                                    }

                                                    // Unlike the objective insert, the essay insert also
                                                    // records the judge number from clsVariables.
                                                    businessLayer.stp_Insert_Answers_Essay(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                                    // Shows the form number followed by a colon, for
                                                    // example "2:", and leaves the test number empty.
                                                    fnShowOnForm(strStudentNumber, "", strNumber + ":", newresponse);
                                                }
                                                else if (clsVariables.strScannerErrors.Length != 0)
                                                    frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            }
                                        }
                                        catch (Exception exp)
                                        {
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Data not in correct format.  Scan form again.  Error = " + exp.StackTrace);
                                            MessageBox.Show("Data not in correct format.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                        }
                                        break;
                                    case "speech":
                                        try
                                        {
                                            strResults = strResponse.Split(Convert.ToChar(','));
                                            if (strResults.Count() > 1)
                                            {
                                                strStudentNumber = strResults[1].Substring(0, 4);
                                                // Speech sheets read the form number from field 3,
                                                // not field 2, and their answers start at field 4.
                                                // Field 2 is not read by this case.
                                                strNumber = strResults[3].Substring(0, 1);
                                                if (clsFunctions.fnboolValidateSpeechForm(strStudentNumber, strNumber, strResults, 4))
                                                {
                                                    intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                                    strPartFixed = new string[intNumberOfQuestions];
                                                    Array.Copy(strResults, 4, strPartFixed, 0, intNumberOfQuestions);
                                                    string newresponse = "";
                                                    for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                                    {
                                                        // The answer at position 12 (raw field 16) gets a
                                                        // leading minus sign when it is not "0", so "3" is
                                                        // stored as "-3" while "0" stays "0".
                                                        if (i == 12 && strPartFixed[i] != "0")
                                                        {
                                                            newresponse = newresponse + "-" + strPartFixed[i];
                                                        }
                                                        else
                                                        {
                                                            newresponse = newresponse + strPartFixed[i];
                                                        }
                                                        if (i + 1 <= intNumberOfQuestions - 1)
                                                        {
                                                            newresponse = newresponse + ",";
                                                        }
                                                    }
                                                    businessLayer.stp_Insert_Answers_Speech(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                                    fnShowOnForm(strStudentNumber, "", strNumber + ":", newresponse);
                                                }
                                                else if (clsVariables.strScannerErrors.Length != 0)
                                                    frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            }
                                        }
                                        catch (Exception exp)
                                        {
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Data not in correct format.  Scan form again.  Error = " + exp.StackTrace);
                                            MessageBox.Show("Data not in correct format.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                        }
                                        break;
                                    case "interview":
                                        try
                                        {
                                            strResults = strResponse.Split(Convert.ToChar(','));
                                            if (strResults.Count() > 1)
                                            {
                                                strStudentNumber = strResults[1].Substring(0, 4);
                                                // Interview sheets use the same layout as speech
                                                // sheets (form number from field 3, answers from
                                                // field 4) but apply no sign handling.
                                                strNumber = strResults[3].Substring(0, 1);
                                                if (clsFunctions.fnboolValidateInterviewForm(strStudentNumber, strNumber, strResults, 4))
                                                {
                                                    intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                                    strPartFixed = new string[intNumberOfQuestions];
                                                    Array.Copy(strResults, 4, strPartFixed, 0, intNumberOfQuestions);
                                                    string newresponse = "";
                                                    for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                                    {
                                                        newresponse = newresponse + strPartFixed[i];
                                                        if (i + 1 <= intNumberOfQuestions - 1)
                                                        {
                                                            newresponse = newresponse + ",";
                                                        }
                                                    }

                                                    businessLayer.stp_Insert_Answers_Interview(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                                    // Interview display passes the test number and no
                                                    // form-number prefix, unlike the essay and speech
                                                    // cases above.
                                                    fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                                }
                                                else if (clsVariables.strScannerErrors.Length != 0)
                                                    frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            }
                                        }
                                        catch (Exception exp)
                                        {
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Data not in correct format.  Scan form again.  Error = " + exp.StackTrace);
                                            MessageBox.Show("Data not in correct format.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                        }
                                        break;
                                    default:
                                        break;
                                }

                                // Clearing both values after every complete record makes the next
                                // pass start a new record, even when parsing failed or no case
                                // matched the test type.
                                strResponse = "";
                                boolDataCollectionComplete = false;
                            }
                        }
                    }

                    // Reached only when the end flag became true during the last pass's
                    // processing, because every other way of setting it returns from inside the
                    // loop.
                    if (clsVariables.boolScanner_RenvivikEnd)
                    {
                        System.Windows.Forms.MessageBox.Show("Your forms have completed scanning. Click OK to return to the Main Menu ", "Complete", System.Windows.Forms.MessageBoxButtons.OK);
                        frmpageloading.Close();
                    }
                }
                else if (clsVariables.intScanner_scannerID == 2) //RenvivikET1
                {
                    // Each command below is followed by this fixed 200 ms sleep before the reply
                    // is checked. A reply that arrives later stays in the buffer and is read as
                    // the reply to the next command.
                    int time_out = 200;
                    //Loop through the serial port and clear it
                    while (clsVariables._serialPort.BytesToRead != 0)
                    {
                        // Drains anything already buffered so that leftover data is not taken as
                        // the first command's reply. Only the last chunk read is kept, and it is
                        // overwritten by the first reply.
                        strResponse = clsVariables._serialPort.ReadExisting();
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    // Every setup exchange follows the same pattern: write the two-character
                    // command, sleep, then read one line if any bytes are waiting. A wrong reply
                    // or no reply only shows a message, and setup continues with the next command
                    // either way, so one failure can produce several message boxes.
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        // The expected reply includes a trailing carriage return, which ReadLine
                        // keeps when the port's line ending is a line feed alone. With any other
                        // line ending the check would fail for every reply.
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: R1 (Complete Reset - Resets everything, including transmission mode.)  OK is response back if it works");
                    // According to its log text, R1 resets everything including transmission mode.
                    // It is therefore sent before M6 and the mode commands that follow; sending it
                    // later would undo them.
                    clsVariables._serialPort.Write("R1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: M6 (Set Apperson to Data Collection Mode)  OK is response back if it works");
                    // M6 is sent after the reset and before the M4 or M0 choice, the order the
                    // rest of setup relies on.
                    clsVariables._serialPort.Write("M6");
                    Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M6: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M6: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: I2 (Cancel ID Verification)  OK is response back if it works");
                    // I2 is checked like the other commands; its log text calls it cancelling ID
                    // verification.
                    clsVariables._serialPort.Write("I2");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for I2: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for I2: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A9 (Set TIMEOUT Off)  OK is response back if it works");
                    // A9 is answered and checked like the other setup commands; its log text calls
                    // it turning the timeout off.
                    clsVariables._serialPort.Write("A9");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A9: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A9: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }


                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: R6 ???  OK is response back if it works");
                    // The log gives no description for R6; like the other commands, only an OK
                    // line is checked.
                    clsVariables._serialPort.Write("R6");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R6: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R6: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    // The test type name from businessLayer chooses M4 for non-objective tests and
                    // M0 for objective ones. The read loop later decides how to decode each line
                    // from clsVariables.strTestType instead, so both must name the same type, or
                    // binary records are read as text or the reverse.
                    if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() != "objective")
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: M4 (Set Binary Test)  OK is response back if it works");
                        clsVariables._serialPort.Write("M4");
                        //Now change the port encoding so we read Binary data correctly
                        clsVariables._serialPort.Encoding = Encoding.GetEncoding("iso-8859-1");
                        Thread.Sleep(time_out);

                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            strResponse = clsVariables._serialPort.ReadLine();
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M4: " + strResponse);
                            if (strResponse != "OK\r")
                                System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M4: ");
                            System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: M0 (ASCII)  OK is response back if it works");
                        // The M0 path leaves the port encoding unchanged, so objective records are
                        // read as ordinary text.
                        clsVariables._serialPort.Write("M0");
                        Thread.Sleep(time_out);

                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            strResponse = clsVariables._serialPort.ReadLine();
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M0: " + strResponse);
                            if (strResponse != "OK\r")
                                System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        else
                        {
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M0: ");
                            System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: Q9 (Accept Multiple Marks)  OK is response back if it works");
                    // Q9 is the last mode command before the two A2 commands; its log text calls
                    // it accepting multiple marks.
                    clsVariables._serialPort.Write("Q9");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for Q9: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for Q9: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A2 (Unlock Motor- Cancels A1(lock).)  OK is response back if it works");
                    // A2 is sent twice, with a form refresh between the two sends, and both
                    // replies are checked the same way. After the second one the read loop starts.
                    clsVariables._serialPort.Write("A2");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    RefreshPageLoading();

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A2 (Unlock Motor- Cancels A1(lock).)  OK is response back if it works");
                    clsVariables._serialPort.Write("A2");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }


                    // Runs while the shared timer is at most 30000 and the end flag is false, and
                    // DoneScanning breaks out at the top of each pass. The timer is reset to 0
                    // after every sheet below.
                    while ((timer <= 30000) & (clsVariables.boolScanner_RenvivikEnd == false))
                    {
                        if (clsVariables.DoneScanning == true)
                        {
                            break;
                        }
                        strResponse = "";

                        // A non-empty buffer is taken as the start of a sheet record. On an empty
                        // buffer the pass only refreshes the form and calls clsFunctions.GetIP,
                        // with no sleep, so the loop keeps spinning.
                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                            // A1 is written as soon as data is seen and before the record is read,
                            // so its reply comes after the record line in the buffer.
                            clsVariables._serialPort.Write("A1");

                            // Uses clsVariables.strTestType, not the business-layer name that
                            // chose M4 or M0 during setup.
                            if (clsVariables.strTestType.ToLower() != "objective")
                            {
                                // ReadLine decodes through the ISO-8859-1 encoding set during
                                // setup, and GetBytes with the same encoding turns the text back
                                // into the original bytes one for one.
                                Byte[] receivedData = Encoding.GetEncoding("iso-8859-1").GetBytes(clsVariables._serialPort.ReadLine());

                                for (int i = 0; i < receivedData.Count(); i++)
                                {
                                    // Clears the top bit of each byte: 144 (0x90) becomes 16 and
                                    // 177 becomes 49, while values below 128 are unchanged.
                                    if (receivedData[i] >= 128) receivedData[i] = Convert.ToByte(Convert.ToInt16(receivedData[i]) - 128);
                                }

                                // The bytes become a comma-separated list of decimal numbers; for
                                // example, bytes 57, 48 and 16 give "57,48,16". The binary record
                                // can then be split like a text record.
                                strResponse = string.Join(",", receivedData);
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER FOR TEST: " + strResponse);
                            }
                            else
                            {
                                // Objective tests run in M0 text mode, so the line is used as
                                // read, with its fields already separated by commas.
                                strResponse = clsVariables._serialPort.ReadLine();
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER FOR TEST: " + strResponse);
                            }

                            // The A1 reply is read only after the sheet line, because the sheet
                            // record arrives first. The wait ends after 2000 ms, the read timeout
                            // of scanner 1's port (this port has none).
                            System.Threading.SpinWait.SpinUntil(() => clsVariables._serialPort.BytesToRead != 0, 2000);
                            if (clsVariables._serialPort.BytesToRead != 0)
                            {
                                string strLockResponse = clsVariables._serialPort.ReadLine();
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strLockResponse);
                                if (strLockResponse != "OK\r")
                                    System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            else
                            {
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                                System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            // Resetting the shared timer after each sheet makes the 30000 limit
                            // count from the last sheet read. boolScanner_Stop is cleared at the
                            // same point.
                            timer = 0;
                            clsVariables.boolScanner_Stop = false;

                            //End Write the next set of commands
                            strResults = strResponse.Split(Convert.ToChar(','));
                            // No try block surrounds these cases, so a short or malformed record
                            // throws straight to the outer catch. That ends the whole session, and
                            // A2 is not sent for that sheet.
                            switch (clsVariables.strTestType.ToLower())
                            {
                                case "essay":
                                case "essay new":
                                    // Fields 0 to 3 are decimal byte values turned back into
                                    // characters; "57,56,55,54" gives student number "9876". Field
                                    // 9 gives the one-character form number in the same way, and
                                    // answers start at field 15.
                                    strStudentNumber = Convert.ToChar(Convert.ToInt32(strResults[0])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[1])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[2])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[3])).ToString();
                                    strNumber = Convert.ToChar(Convert.ToInt32(strResults[9])).ToString(); //Number is 9
                                    if (clsFunctions.fnboolValidateEssayForm(strStudentNumber, strNumber, strResults, 15))
                                    {
                                        intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                        strPartFixed = new string[intNumberOfQuestions];
                                        // With the answers starting at field 15, the record must
                                        // hold at least 15 + NumberOfQuestions fields or
                                        // Array.Copy throws.
                                        Array.Copy(strResults, 15, strPartFixed, 0, intNumberOfQuestions);
                                        string newresponse = "";
                                        for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                        {
                                            //Essay is receiving CI values of 2,4,8,16
                                            //essay new (v2) is receiving 0,1,2,3,4                                                            
                                            if (clsVariables.strTestType.ToLower() == "essay new" && i >= 0 && i <= 10)
                                            {
                                                // For "essay new", positions 0 to 10 map single-bit
                                                // values to scores: 16 to 4, 8 to 3, 4 to 2, 2 to 1.
                                                // Anything else, including 0 or a two-bit value such
                                                // as 6, becomes 0. Later positions, and all
                                                // positions for plain "essay", keep the raw value.
                                                switch (strPartFixed[i].ToString())
                                                {
                                                    case "16":
                                                        newresponse = newresponse + "4";
                                                        break;
                                                    case "8":
                                                        newresponse = newresponse + "3";
                                                        break;
                                                    case "4":
                                                        newresponse = newresponse + "2";
                                                        break;
                                                    case "2":
                                                        newresponse = newresponse + "1";
                                                        break;
                                                    default:
                                                        newresponse = newresponse + "0";
                                                        break;
                                                }
                                            }
                                            else
                                                newresponse = newresponse + strPartFixed[i];
                                            if (i + 1 <= intNumberOfQuestions - 1)
                                            {
                                                newresponse = newresponse + ",";
                                            }
                                        }

                                        // When raw field 25 or 26 equals 16, every digit 1 to 4 in
                                        // the whole joined string becomes 0. Replace works on
                                        // characters, so it also changes values past position 10
                                        // and digits inside longer numbers; for example, "4,3,12"
                                        // becomes "0,0,00".
                                        if (strResults[25].ToString() == "16" || strResults[26].ToString() == "16")
                                        {
                                            newresponse = newresponse.Replace("4", "0").Replace("3", "0").Replace("2", "0").Replace("1", "0");
                                        }
                                        businessLayer.stp_Insert_Answers_Essay(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                        // Shows the student number and the test number, which is
                                        // empty for essay sheets, with no form-number prefix.
                                        fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                    }
                                    else if (clsVariables.strScannerErrors.Length != 0)
                                        frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                    break;
                                case "speech":
                                    strStudentNumber = Convert.ToChar(Convert.ToInt32(strResults[0])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[1])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[2])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[3])).ToString();
                                    strNumber = Convert.ToChar(Convert.ToInt32(strResults[9])).ToString(); //Number is 9
                                    if (clsFunctions.fnboolValidateSpeechForm(strStudentNumber, strNumber, strResults, 15))
                                    {
                                        // Speech copies one field more than the test's question
                                        // count and then skips position 7, so the stored list
                                        // still has NumberOfQuestions values. With 12 questions,
                                        // fields 15 to 27 are copied, and the value from field 22
                                        // at position 7 is left out.
                                        intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions + 1;
                                        strPartFixed = new string[intNumberOfQuestions];
                                        Array.Copy(strResults, 15, strPartFixed, 0, intNumberOfQuestions);
                                        string newresponse = "";
                                        for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                        {
                                            if (i == 7) //7th element is always zero needs to be dropped
                                            { }
                                            else
                                            {
                                                // Position 11 (raw field 26) gets a leading minus
                                                // sign when it is not "0"; for example, "5" is
                                                // stored as "-5".
                                                if (i == 11 && strPartFixed[i] != "0")
                                                {
                                                    newresponse = newresponse + "-" + strPartFixed[i];
                                                }
                                                else
                                                {
                                                    newresponse = newresponse + strPartFixed[i];
                                                }
                                                // Because position 7 is skipped along with its
                                                // comma, the comma written after position 6
                                                // separates it from position 8, and no empty value
                                                // appears.
                                                if (i + 1 <= intNumberOfQuestions - 1)
                                                {
                                                    newresponse = newresponse + ",";
                                                }
                                            }
                                        }
                                        businessLayer.stp_Insert_Answers_Speech(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                        fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                    }
                                    else if (clsVariables.strScannerErrors.Length != 0)
                                        frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                    break;
                                case "interview":
                                    // Interview uses the same byte-coded identity fields as essay
                                    // and speech, and answers start at field 15 with no value
                                    // mapping.
                                    strStudentNumber = Convert.ToChar(Convert.ToInt32(strResults[0])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[1])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[2])).ToString() + Convert.ToChar(Convert.ToInt32(strResults[3])).ToString();
                                    strNumber = Convert.ToChar(Convert.ToInt32(strResults[9])).ToString(); //Number is 9
                                    if (clsFunctions.fnboolValidateInterviewForm(strStudentNumber, strNumber, strResults, 15))
                                    {
                                        intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                        strPartFixed = new string[intNumberOfQuestions];
                                        Array.Copy(strResults, 15, strPartFixed, 0, intNumberOfQuestions);
                                        string newresponse = "";
                                        for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                        {
                                            newresponse = newresponse + strPartFixed[i];
                                            if (i + 1 <= intNumberOfQuestions - 1)
                                            {
                                                newresponse = newresponse + ",";
                                            }
                                        }
                                        businessLayer.stp_Insert_Answers_Interview(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                        fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                    }
                                    else if (clsVariables.strScannerErrors.Length != 0)
                                        frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                    break;
                                case "objective":
                                    if (strResults.Count() > 1)
                                    {
                                        // Objective lines are text. The student number is the
                                        // first four characters of field 0, and the test number is
                                        // its last two characters after trailing spaces are
                                        // trimmed, so "1234 567  07 " gives "1234" and "07".
                                        strStudentNumber = strResults[0].Substring(0, 4);
                                        strTestNumber = strResults[0].TrimEnd().Substring(strResults[0].TrimEnd().Length - 2, 2);
                                        // The validator is told the answers start at field 2, and
                                        // the copy below uses the same index.
                                        if (clsFunctions.fnboolValidateObjectiveForm(strStudentNumber, strTestNumber, strResults, 2))
                                        {
                                            intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                            strPartFixed = new string[intNumberOfQuestions];
                                            Array.Copy(strResults, 2, strPartFixed, 0, intNumberOfQuestions);
                                            string newresponse = "";
                                            for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                            {
                                                newresponse = newresponse + strPartFixed[i];
                                                if (i + 1 <= intNumberOfQuestions - 1)
                                                {
                                                    newresponse = newresponse + ",";
                                                }
                                            }

                                            businessLayer.stp_Insert_Answers_Objective(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.strUsername, newresponse);
                                            fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                        }
                                        else if (clsVariables.strScannerErrors.Length != 0)
                                            frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                    }
                                    else
                                    {
                                        // A line without commas shows a format message but does
                                        // not end the session; A2 is still sent below.
                                        MessageBox.Show("Data not in correct format.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                    }
                                    break;
                                default:
                                    break;
                            }

                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A2 (Unlock Motor- Cancels A1(lock).)  OK is response back if it works");
                            // A2, which the log text calls unlocking, is sent after every sheet
                            // that reaches this point, whether or not it validated.
                            clsVariables._serialPort.Write("A2");
                            System.Threading.Thread.Sleep(time_out);

                            // Counts the turns of the busy wait that follows.
                            int intWaitCount = 0;
                            // This first wait is capped at 20000 checks. The wait after it then
                            // ends after 2000 ms, as the A1 reply's does.
                            while (clsVariables._serialPort.BytesToRead == 0 && intWaitCount < 20000)
                            {
                                // Counts loop turns, not time, so how long 20000 checks take
                                // depends on the machine.
                                intWaitCount++;
                            }
                            // SpinUntil returns as soon as a byte is waiting, or after 2000 ms. If
                            // the loop above already saw data, it returns at once.
                            System.Threading.SpinWait.SpinUntil(() => clsVariables._serialPort.BytesToRead != 0, 2000);
                            if (clsVariables._serialPort.BytesToRead != 0)
                            {
                                strResponse = clsVariables._serialPort.ReadLine();
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: " + strResponse);
                                if (strResponse != "OK\r")
                                    System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                            else
                            {
                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A2: ");
                                System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                            }
                        }

                        RefreshPageLoading();
                        // clsFunctions.GetIP runs on every pass, whether or not a sheet was read.
                        clsFunctions.GetIP();
                        RefreshPageLoading();
                        RefreshPageLoading();
                    }
                    // Reached when the timer limit, the end flag or DoneScanning stops the loop.
                    // Unlike scanner 1, no completion message is shown before the port and the
                    // form are closed.
                    clsVariables._serialPort.Close();
                    frmpageloading.Close();
                }
                else if (clsVariables.intScanner_scannerID == 3)
                {
                    // Same 200 ms pause after each command as scanner 2, and this loop also sleeps
                    // for it on every pass.
                    int time_out = 200;
                    //Loop through the serial port and clear it
                    while (clsVariables._serialPort.BytesToRead != 0)
                    {
                        // Drains leftover bytes so the first A1 reply is read cleanly; only the
                        // last chunk read is kept.
                        strResponse = clsVariables._serialPort.ReadExisting();
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: R1 (Complete Reset - Resets everything, including transmission mode.)  OK is response back if it works");
                    clsVariables._serialPort.Write("R1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for R1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A1 (Lock Motor - Locks the scanner motor which prevents froms from being processed.)  OK is response back if it works");
                    clsVariables._serialPort.Write("A1");
                    System.Threading.Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Issues with the scanner.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A1: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: M6 (Set Apperson to Data Collection Mode)  OK is response back if it works");
                    // Scanner 3 sends a shorter setup than scanner 2, with no I2, A9, R6 or A2
                    // commands.
                    clsVariables._serialPort.Write("M6");
                    Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M6: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M6: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: M0 (ASCII)  OK is response back if it works");
                    // Scanner 3 always uses M0 text mode, whatever the test type. No encoding
                    // change or byte decoding is needed, and the fields below are read as text.
                    clsVariables._serialPort.Write("M0");
                    Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M0: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for M0: ");
                        System.Windows.Forms.MessageBox.Show("Scanner has not returned data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: Q9 (Accept Multiple Marks)  OK is response back if it works");
                    // Q9 is the only setup command here without a no-reply message; an empty
                    // buffer just lets setup continue.
                    clsVariables._serialPort.Write("Q9");
                    Thread.Sleep(time_out);

                    if (clsVariables._serialPort.BytesToRead != 0)
                    {
                        strResponse = clsVariables._serialPort.ReadLine();
                        clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for Q9: " + strResponse);
                        if (strResponse != "OK\r")
                            System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                    }

                    RefreshPageLoading();

                    // Same exit conditions as scanner 2: the timer above 30000, the end flag, or
                    // DoneScanning.
                    while ((timer <= 30000) & (clsVariables.boolScanner_RenvivikEnd == false))
                    {
                        if (clsVariables.DoneScanning == true)
                        {
                            break;
                        }

                        // Each pass sleeps 200 ms before checking. Once a line appears it sleeps
                        // another 200 ms, giving the rest of the record time to arrive before
                        // ReadLine.
                        Thread.Sleep(time_out);
                        strResponse = "";

                        if (clsVariables._serialPort.BytesToRead != 0)
                        {
                            Thread.Sleep(time_out);
                            strResponse = clsVariables._serialPort.ReadLine();
                            // Four checks in the order Z1, Z2, Z1, Z2 each replace a status line
                            // with the next line, but only when one is waiting. For "Z1", "Z2"
                            // then the record, two checks end on the record. Three "Z1" lines in a
                            // row leave "Z1\r" in strResponse, because only two checks look for
                            // Z1.
                            if (strResponse == "Z1\r")
                            {
                                if (clsVariables._serialPort.BytesToRead != 0)
                                {
                                    strResponse = clsVariables._serialPort.ReadLine();
                                    Thread.Sleep(time_out);
                                }
                            }
                            if (strResponse == "Z2\r")
                            {
                                if (clsVariables._serialPort.BytesToRead != 0)
                                {
                                    strResponse = clsVariables._serialPort.ReadLine();
                                    Thread.Sleep(time_out);
                                }
                            }
                            if (strResponse == "Z1\r")
                            {
                                if (clsVariables._serialPort.BytesToRead != 0)
                                {
                                    strResponse = clsVariables._serialPort.ReadLine();
                                    Thread.Sleep(time_out);
                                }
                            }
                            if (strResponse == "Z2\r")
                            {
                                if (clsVariables._serialPort.BytesToRead != 0)
                                {
                                    strResponse = clsVariables._serialPort.ReadLine();
                                    Thread.Sleep(time_out);
                                }
                            }
                            // Resetting the timer here counts any line, including a leftover
                            // status line, as activity for the 30000 limit.
                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER FOR TEST: " + strResponse);
                            timer = 0;
                            clsVariables.boolScanner_Stop = false;

                            //End Write the next set of commands
                            strResults = strResponse.Split(Convert.ToChar(','));
                            // A status-only line such as "Z1\r" splits into one field and fails
                            // this test, so nothing is parsed and neither A6 nor A7 is sent for
                            // it.
                            if (strResults.Count() > 2) //strResponse: {",94,15,0, 9000501, 0000000000000, 14,  0,0,0,0,0,0,0,0, 16"}
                            {
                                switch (clsVariables.strTestType.ToLower())
                                {
                                    case "essay":
                                    case "essay new":
                                        // The identity fields here are plain text. The student
                                        // number is field 0 trimmed and the form number is field 5
                                        // trimmed, and answers start at field 10.
                                        strStudentNumber = strResults[0].ToString().Trim();
                                        strNumber = strResults[5].ToString().Trim(); //Number is 5
                                        if (clsFunctions.fnboolValidateEssayForm(strStudentNumber, strNumber, strResults, 10))
                                        {
                                            intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                            strPartFixed = new string[intNumberOfQuestions];
                                            Array.Copy(strResults, 10, strPartFixed, 0, intNumberOfQuestions);
                                            // With exactly two questions, the answers come from
                                            // fields 1 and 7 instead of fields 10 and 11,
                                            // overwriting what Array.Copy put in place. The copy
                                            // still runs first, so the record must hold at least
                                            // 12 fields.
                                            if (intNumberOfQuestions == 2)
                                            {
                                                strPartFixed[0] = strResults[1];
                                                strPartFixed[1] = strResults[7];
                                            }
                                            string newresponse = "";
                                            for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                            {
                                                newresponse = newresponse + strPartFixed[i];
                                                if (i + 1 <= intNumberOfQuestions - 1)
                                                {
                                                    newresponse = newresponse + ",";
                                                }
                                            }
                                            businessLayer.stp_Insert_Answers_Essay(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                            fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                        }
                                        else
                                        {
                                            // A failed validation shows any error text and sends
                                            // A7, which the log calls a form issue. A valid essay,
                                            // speech or interview sheet sends neither A6 nor A7.
                                            if (clsVariables.strScannerErrors.ToString().Length != 0)
                                                frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A7 Issues with Form)  OK is response back if it works");
                                            clsVariables._serialPort.Write("A7");
                                            Thread.Sleep(time_out);

                                            if (clsVariables._serialPort.BytesToRead != 0)
                                            {
                                                strResponse = clsVariables._serialPort.ReadLine();
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: " + strResponse);
                                                if (strResponse != "OK\r")
                                                    System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                            else
                                            {
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: ");
                                                System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                        }
                                        break;
                                    case "speech":
                                        strStudentNumber = strResults[0].ToString().Trim();
                                        strNumber = strResults[5].ToString().Trim(); //Number is 5
                                        if (clsFunctions.fnboolValidateSpeechForm(strStudentNumber, strNumber, strResults, 10))
                                        {
                                            intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                            strPartFixed = new string[intNumberOfQuestions];
                                            Array.Copy(strResults, 10, strPartFixed, 0, intNumberOfQuestions);
                                            string newresponse = "";
                                            for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                            {
                                                // Position 10 (raw field 20) gets a leading minus
                                                // sign when it is not "0"; for example, "2" is
                                                // stored as "-2".
                                                if (i == 10 && strPartFixed[i] != "0")
                                                {
                                                    newresponse = newresponse + "-" + strPartFixed[i];
                                                }
                                                else
                                                {
                                                    newresponse = newresponse + strPartFixed[i];
                                                }
                                                if (i + 1 <= intNumberOfQuestions - 1)
                                                {
                                                    newresponse = newresponse + ",";
                                                }
                                            }
                                            businessLayer.stp_Insert_Answers_Speech(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                            fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                        }
                                        else
                                        {
                                            if (clsVariables.strScannerErrors.ToString().Length != 0)
                                                frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A7 Issues with Form)  OK is response back if it works");
                                            clsVariables._serialPort.Write("A7");
                                            Thread.Sleep(time_out);

                                            if (clsVariables._serialPort.BytesToRead != 0)
                                            {
                                                strResponse = clsVariables._serialPort.ReadLine();
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: " + strResponse);
                                                if (strResponse != "OK\r")
                                                    System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                            else
                                            {
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: ");
                                                System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                        }
                                        break;
                                    case "interview":
                                        strStudentNumber = strResults[0].ToString().Trim();
                                        strNumber = strResults[5].ToString().Trim(); //Number is 5
                                        // Interview answers start at field 10, with no sign
                                        // handling and no two-question special case.
                                        if (clsFunctions.fnboolValidateInterviewForm(strStudentNumber, strNumber, strResults, 10))
                                        {
                                            intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                            strPartFixed = new string[intNumberOfQuestions];
                                            Array.Copy(strResults, 10, strPartFixed, 0, intNumberOfQuestions);
                                            string newresponse = "";
                                            for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                            {
                                                newresponse = newresponse + strPartFixed[i];
                                                if (i + 1 <= intNumberOfQuestions - 1)
                                                {
                                                    newresponse = newresponse + ",";
                                                }
                                            }
                                            businessLayer.stp_Insert_Answers_Interview(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.intScanner_JudgeNumber, clsVariables.strUsername, newresponse);
                                            fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);
                                        }
                                        else
                                        {
                                            if (clsVariables.strScannerErrors.ToString().Length != 0)
                                                frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                            clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A7 Issues with Form)  OK is response back if it works");
                                            clsVariables._serialPort.Write("A7");
                                            Thread.Sleep(time_out);

                                            if (clsVariables._serialPort.BytesToRead != 0)
                                            {
                                                strResponse = clsVariables._serialPort.ReadLine();
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: " + strResponse);
                                                if (strResponse != "OK\r")
                                                    System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                            else
                                            {
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: ");
                                                System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                            }
                                        }
                                        break;
                                    case "objective":
                                        if (strResults.Count() > 1)
                                        {
                                            strStudentNumber = strResults[0].Substring(0, 4);
                                            // The objective test number is field 4 with spaces
                                            // trimmed from both ends. The student number is still
                                            // the first four characters of field 0, and answers
                                            // start at field 10.
                                            strTestNumber = strResults[4].TrimEnd().TrimStart();
                                            if (clsFunctions.fnboolValidateObjectiveForm(strStudentNumber, strTestNumber, strResults, 10))
                                            {
                                                intNumberOfQuestions = businessLayer.GetTestByID(clsVariables.intTest_TestID).NumberOfQuestions;
                                                strPartFixed = new string[intNumberOfQuestions];
                                                Array.Copy(strResults, 10, strPartFixed, 0, intNumberOfQuestions);
                                                string newresponse = "";
                                                for (int i = 0; i <= intNumberOfQuestions - 1; i++)
                                                {
                                                    newresponse = newresponse + strPartFixed[i];
                                                    if (i + 1 <= intNumberOfQuestions - 1)
                                                    {
                                                        newresponse = newresponse + ",";
                                                    }
                                                }

                                                businessLayer.stp_Insert_Answers_Objective(clsVariables.intStudent_StudentID, clsVariables.intTest_TestID, clsVariables.strUsername, newresponse);
                                                fnShowOnForm(strStudentNumber, strTestNumber, "", newresponse);

                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A6 Form is good  OK is response back if it works");
                                                // Only a valid objective sheet sends A6, which the
                                                // log calls form good; its reply is checked like the
                                                // others.
                                                clsVariables._serialPort.Write("A6");
                                                Thread.Sleep(time_out);

                                                if (clsVariables._serialPort.BytesToRead != 0)
                                                {
                                                    strResponse = clsVariables._serialPort.ReadLine();
                                                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A6: " + strResponse);
                                                    if (strResponse != "OK\r")
                                                        System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                                }
                                                else
                                                {
                                                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A6: ");
                                                    System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                                }
                                            }
                                            else
                                            {
                                                if (clsVariables.strScannerErrors.ToString().Length != 0)
                                                    frmpageloading.lbErrors.Items.Add(clsVariables.strScannerErrors);
                                                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS TO SCANNER: A7 Issues with Form)  OK is response back if it works");
                                                // An invalid objective sheet sends A7, as the other
                                                // test types do.
                                                clsVariables._serialPort.Write("A7");
                                                Thread.Sleep(time_out);

                                                if (clsVariables._serialPort.BytesToRead != 0)
                                                {
                                                    strResponse = clsVariables._serialPort.ReadLine();
                                                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: " + strResponse);
                                                    if (strResponse != "OK\r")
                                                        System.Windows.Forms.MessageBox.Show("Scanner not connected correctly.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                                }
                                                else
                                                {
                                                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "PASS BACK FROM SCANNER for A7: ");
                                                    System.Windows.Forms.MessageBox.Show("Scanner has not returned the correct data.  Please close out of the program and try again.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
                                                }
                                            }
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }

                        // Each pass ends with two more 200 ms sleeps, so an idle pass takes at
                        // least 600 ms including the one at the top.
                        Thread.Sleep(time_out);
                        RefreshPageLoading();
                        clsFunctions.GetIP();
                        RefreshPageLoading();
                        Thread.Sleep(time_out);
                        RefreshPageLoading();
                    }
                    // As with scanner 2, no completion message is shown; the port and the loading
                    // form are closed directly.
                    clsVariables._serialPort.Close();
                    frmpageloading.Close();
                }

            }
            catch (Exception exp)
            {
                // The log receives both the stack trace and the message, while the user sees only
                // a generic message. The method then returns without closing the port or the
                // loading form.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Start function failed.  Error = " + exp.StackTrace + " " + exp.Message);
                MessageBox.Show("Start function failed.", "Invalid Response", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }
    }
}
