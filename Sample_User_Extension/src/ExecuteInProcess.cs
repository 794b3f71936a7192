/*
 * Runs a scan of one application definition file through a ScanHost and its ScanEngine, and checks
 * each sheet when it reaches the print-and-stack step. Host.Scan and Host.ScanAsync follow the
 * same path: create the host, get an engine, enable the printer, select stacker and barcode reader
 * through ConfigureFeatures, attach event handlers by constructing Scan, then scan the file. The
 * SheetPrintAndStack handler keeps the first document type seen in a captured local and ends the
 * session if a different type appears. For the one named form, it slices the NCS-format record
 * into fields and raises scan errors for flagged fields. It sends sheets with empty fields to a
 * stacker and otherwise inserts the answers through the business layer.
 */
using System;
using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

namespace Sample_User_Extension
{
    public static class Host
    {

        /// <summary>
        /// AsyncContext.Run blocks until the async flow finishes, so Scan returns only after the
        /// scan ends, and exceptions from the flow reach the catch below.
        /// </summary>
        public static void Scan()
        {
            {
                try
                {
                    // The host is disposed when the using block exits, after the engine's own
                    // using block has closed.
                    using (var scanHost = new ScanHost())
                    {
                        AsyncContext.Run(async () =>
                        {
                            using (var scanEngine = await scanHost.GetScanEngineAsync())
                            {
                                // Features are set before the handlers are attached and before
                                // scanning starts, so the session begins with the printer and
                                // stackers already enabled.
                                scanEngine.ActiveScanner.ConfigureFeatures();
                                // Constructing Scan subscribes the engine's events, so it has to
                                // run before ScanAsync or no sheet would be checked.
                                var sc = new Scan(scanEngine);
                                // The path is the current directory joined to a fixed file name
                                // with "/".
                                var result = await scanEngine.ScanAsync(Environment.CurrentDirectory + "/PRIRATOR Essay.CaldeviaAppDef");
                            }
                        });
                    }
                }
                catch (Exception e)
                {
                    // The error message is written to the console and also shown in a message box.
                    Console.WriteLine(e.Message);
                    System.Windows.Forms.MessageBox.Show(e.Message);
                }
            }
        }

        /// <summary>
        /// Because the method is async void, callers cannot await it, and it returns to them at the
        /// first await. Exceptions inside the try are caught here rather than passed to the caller.
        /// </summary>
        public static async void ScanAsync()
        {
            try
            {
                using (var scanHost = new ScanHost())
                {
                    using (var scanEngine = await scanHost.GetScanEngineAsync())
                    {
                        scanEngine.ActiveScanner.ConfigureFeatures();
                        var sc = new Scan(scanEngine);
                        var result = await scanEngine.ScanAsync(Environment.CurrentDirectory + "/PRIRATOR Essay.CaldeviaAppDef");
                    }
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.Message);
                System.Windows.Forms.MessageBox.Show(exception.Message);
            }

        }

        /// <summary>
        /// Shows how to configure the printer etc.
        /// </summary>
        /// <param name="scanner"></param>
        private static void ConfigureFeatures(this Scanner scanner)
        {
            //Turn on Printer if available....(added the try catch so that we can run in CONSOLE WITH NO PRINTER and other debug options AS WELL)
            try
            {
                // IsPresent is a nullable bool. When presence is unknown (null), the printer is
                // enabled anyway. When it is known to be false, Disabled is left unchanged.
                if (!scanner.TransportPrinter.IsPresent.HasValue)
                {
                    scanner.TransportPrinter.Disabled = false;
                }
                else
                {
                    if (scanner.TransportPrinter.IsPresent.Value)
                    {
                        scanner.TransportPrinter.Disabled = false;
                    }
                }

                // CanPrint is read after the enable step, so it reports the state that step
                // produced.
                Console.WriteLine($"Printer is {(scanner.TransportPrinter.CanPrint ? "activated" : "unavailable")}");
                // The select stacker follows the same rule as the printer: it is enabled when
                // presence is unknown or true.
                if (!scanner.SelectStacker.IsPresent.HasValue)
                {
                    scanner.SelectStacker.Disabled = false;
                }
                else if (scanner.SelectStacker.IsPresent.Value)
                {
                    Console.WriteLine("ConfigureScanner: select stacker is present, using it...");
                    scanner.SelectStacker.Disabled = false;
                }
                // Unlike the other two features, the barcode reader is enabled only when its
                // presence is known and true.
                if (scanner.BarcodeReader.IsPresent.HasValue)
                {
                    if (scanner.BarcodeReader.IsPresent.Value)
                    {
                        scanner.BarcodeReader.Disabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from feature access are only logged, so scanning goes on without
                // these features.
                Console.WriteLine(ex.Message);
            }
        }
    }
    public class Scan
    {
        /// <summary>
        /// These static fields are shared by every Scan instance and are created once, when the
        /// type is initialized.
        /// </summary>
        public static clsPRIRATORScannerBLL.Interface.IBusinessLayer businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();
        public static clsPRIRATORScannerBLL.Classes.clsFunctions fnc = new clsPRIRATORScannerBLL.Classes.clsFunctions();

        public Scan(Renvivik.ScanTools.Prisma.Runtime.ScanEngine scanEngine)
        {
            // This local is captured by the SheetPrintAndStack handler. It holds the comma-joined
            // answers of the sheet being processed and is passed to the insert.
            string strAnswerSplit = "";

            scanEngine.DocComplete += delegate (object sender, DocCompleteEventArgs e)
            {
                Console.WriteLine("HERE:");
            };
            scanEngine.SessionComplete += delegate (object sender, SessionCompleteEventArgs e)
            {
                Console.WriteLine("HERE:");
            };
            scanEngine.SessionInit += delegate (object sender, SessionInitEventArgs e)
            {
                Console.WriteLine("HERE:");
            };
            scanEngine.SheetAcquired += delegate (object sender, SheetAcquiredEventArgs e)
            {
                Console.WriteLine("HERE:");
            };

            // This captured local stays empty until the first sheet arrives. Each constructor call
            // gets its own value, which then lasts for that engine's handlers.
            string SessionDocument = string.Empty;
            scanEngine.SheetPrintAndStack += delegate (object sender, SheetPrintAndStackEventArgs e)
            {
                // Example: the first sheet "A" sets the value, and a later sheet "a" matches
                // because the comparison ignores case. A sheet named "B" cancels the document and
                // ends the session.
                if (string.IsNullOrEmpty(SessionDocument))
                {
                    SessionDocument = e.Sheet.Document.Definition.Name;
                }
                else if (SessionDocument.Equals(e.Sheet.Document.Definition.Name, StringComparison.OrdinalIgnoreCase) == false)
                {
                    scanEngine.CancelDocument();
                    scanEngine.EndSessionMessage("SheetPrintAndStack", "All documents in the batch must be of the same type.");
                    return;
                }

                // This name comparison is exact and case-sensitive, unlike the batch check above.
                if (e.Sheet.Document.Definition.Name == "PRIRATOR W-F-17052")
                {
                    //--------- 17052F ---------
                    var record = e.Sheet.Document.DataRecordInNCSFormat;

                    // The record's first 40 characters are skipped and line breaks are removed.
                    // Positions 0–3 of the rest give the form version, 4 the judge, 5–14 the ten
                    // answers, and 15–16 the chemicals flag. Substring throws if the record is too
                    // short for these positions.
                    var strStudentNumber = record.Substring(40).Replace("\r\n", "");
                    var strFormVersion = strStudentNumber.Substring(0, 4);
                    var strJudgeNumber = strStudentNumber.Substring(4, 1);
                    var strAnswers = strStudentNumber.Substring(5, 10);
                    var strChemicals = strStudentNumber.Substring(15, 2);
                    // If either of the two chemical characters is "Y", all ten answers are
                    // replaced with zeros.
                    if (strChemicals.Contains("Y"))
                    {
                        strAnswers = "0000000000";
                    }
                    // Joining the string as chars puts a comma between characters: "1234567890"
                    // becomes "1,2,3,4,5,6,7,8,9,0", and the split yields ten one-character
                    // strings.
                    strAnswerSplit = string.Join<char>(",", strAnswers);
                    var strAnswerMarks = strAnswerSplit.Split(',');


                    // A "*" marks an unreadable field in the record, and returning here leaves the
                    // sheet unprocessed.
                    if (strFormVersion.Contains("*"))
                    {
                        scanEngine.RaiseScanError("SheetPrintAndStack", "Student ID field is invalid", "Correct the student's ID.");
                        return;
                    }

                    if (strJudgeNumber.Contains("*"))
                    {
                        scanEngine.RaiseScanError("SheetPrintAndStack", "Judge Number field is invalid", "Correct the Judge Number.");
                        return;
                    }

                    int intAnswer;
                    intAnswer = Array.IndexOf(strAnswerMarks, '*');
                    if (intAnswer > -1)
                    {
                        scanEngine.RaiseScanError("SheetPrintAndStack", "An Answer field has duplicate marks", "Check the Answer Number" + Convert.ToString(intAnswer));
                        return;
                    }
                    intAnswer = Array.IndexOf(strAnswerMarks, ' ');
                    if (intAnswer > -1)
                    {
                        scanEngine.RaiseScanError("SheetPrintAndStack", "There isn't a score marked", "Check the Answer Number" + Convert.ToString(intAnswer));
                        return;
                    }


                    // The first answer marked "*" is reported with a 1-based number: for marks
                    // "3,*,5,…" the message names Answer 2.
                    if (strAnswerSplit.Contains("*"))
                    {
                        for (var i = 0; i < strAnswerMarks.Length; i++)
                        {
                            if (strAnswerMarks[i] == "*")
                            {
                                scanEngine.RaiseScanError("SheetPrintAndStack", $"Answer {i + 1} has duplicate marks", $"Check the Answer Number {i + 1}");
                                return;
                            }
                        }
                    }
                    // Blank answers are reported the same way, for example a space at index 4
                    // becomes "Answer 5 is missing a score".
                    if (strAnswerSplit.Contains(" "))
                    {
                        for (int i = 0; i < strAnswerMarks.Length; i++)
                        {
                            if (strAnswerMarks[i] == " ")
                            {
                                scanEngine.RaiseScanError("SheetPrintAndStack", $"Answer {i + 1} is missing a score", $"Fill in a score {i + 1}");
                                return;
                            }
                        }
                    }

                    // On failure, the error text shown comes from the shared
                    // clsVariables.strScannerErrors, not from this handler.
                    var blnEssay_Form = clsPRIRATORScannerBLL.Classes.clsFunctions.fnboolValidateEssayForm(strFormVersion, strJudgeNumber, strAnswerMarks, 0);

                    if (blnEssay_Form == false)
                    {
                        scanEngine.RaiseScanError("SheetPrintAndStack", clsPRIRATORScannerBLL.Classes.clsVariables.strScannerErrors, "Error Scanning Form");
                        return;
                    }

                    // An empty JudgeNumber only adds a note to the print string. There is no
                    // return, so the sheet still goes through the checks and insert below.
                    if (string.IsNullOrWhiteSpace(e.Sheet.Document.get_FieldValues("JudgeNumber")))
                    {
                        TransportPrinter transportPrinter = scanEngine.ActiveScanner.TransportPrinter;
                        if (transportPrinter.CanPrint)
                        {
                            string printString = e.Sheet.PrintString;
                            scanEngine.SetTransportPrinterString("Judge Number not filled out.  " + printString);
                        }
                    }
                    // An empty StudentID prints a note, routes the sheet and returns, so no
                    // answers are inserted for it.
                    if (string.IsNullOrWhiteSpace(e.Sheet.Document.get_FieldValues("StudentID")))
                    {
                        TransportPrinter transportPrinter2 = scanEngine.ActiveScanner.TransportPrinter;
                        if (transportPrinter2.CanPrint)
                        {
                            string printString2 = e.Sheet.PrintString;
                            scanEngine.SetTransportPrinterString("Student ID not filled out.  " + printString2);
                        }
                        Feature selectStacker = scanEngine.ActiveScanner.SelectStacker;
                        // The sheet goes to the output stacker when stacker presence is unknown or
                        // the stacker is disabled; otherwise it goes to the primary select
                        // stacker.
                        if (!selectStacker.IsPresent.HasValue || selectStacker.Disabled)
                        {
                            scanEngine.SendSheetToOutputStacker();
                        }
                        else
                        {
                            scanEngine.SendSheetToPrimarySelectStacker();
                        }
                        return;
                    }
                    else if (string.IsNullOrWhiteSpace(e.Sheet.Document.get_FieldValues("PointValue")))
                    {
                        // An empty PointValue is handled like an empty StudentID: a print note,
                        // stacker routing, and a return before the insert.
                        TransportPrinter transportPrinter3 = scanEngine.ActiveScanner.TransportPrinter;
                        if (transportPrinter3.CanPrint)
                        {
                            string printString3 = e.Sheet.PrintString;
                            scanEngine.SetTransportPrinterString("Essay answers not filled out.  " + printString3);
                        }

                        Feature selectStacker = scanEngine.ActiveScanner.SelectStacker;
                        if (!selectStacker.IsPresent.HasValue || selectStacker.Disabled)
                        {
                            scanEngine.SendSheetToOutputStacker();
                        }
                        else
                        {
                            scanEngine.SendSheetToPrimarySelectStacker();
                        }
                        return;
                    }

                    // INSERT Answers_Essay
                    //---------------------------------------
                    businessLayer.stp_Insert_Answers_Essay(clsPRIRATORScannerBLL.Classes.clsVariables.intStudent_StudentID,
                        clsPRIRATORScannerBLL.Classes.clsVariables.intTest_TestID, clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_JudgeNumber,
                        clsPRIRATORScannerBLL.Classes.clsVariables.strUsername, strAnswerSplit);

                    //--------------------------------------------	
                    string strSubject = "";
                    // Reads up to the first two characters of PointValue.
                    string strMax = e.Sheet.Document.get_FieldValues("PointValue").Substring(0, Math.Min(2, e.Sheet.Document.get_FieldValues("PointValue").Length));
                    // Math.Min caps the length, so a PointValue of "125" gives "12" and a
                    // one-character "7" gives "7" without throwing.
                    string strMin = e.Sheet.Document.get_FieldValues("PointValue").Substring(0, Math.Min(2, e.Sheet.Document.get_FieldValues("PointValue").Length));
                }
            };
        }
    }
}
