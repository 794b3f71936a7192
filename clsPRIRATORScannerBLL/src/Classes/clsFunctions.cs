/*
 * Checks scanned answer sheets and entered records for a contest scanner, and marks essay judges
 * whose scores stand apart. The instance strVerify methods return the first problem with a record
 * as a message, or an empty string when it passes. The static scanner steps work on the current
 * sheet held in clsVariables, and their checks report problems in message boxes and set
 * boolScanner_Stop. Form_Exists and Answer_Push use the student and test IDs that
 * StudentID_ErrCheckGet and TestID_ErrCheckGet store there. The fnboolValidate methods check a
 * sheet without dialogs and append reasons to strScannerErrors.
 */
using System;
using System.Linq;
using clsPRIRATORScannerBLL.Interface;
using System.Windows.Forms;
using clsPRIRATORScannerBLL.Classes;
using clsPRIRATORScannerDomainModel.Model;
using System.Reflection;
using System.Threading;
using System.Media;
using System.Net;
using System.Net.Mail;
using System.Web;

namespace clsPRIRATORScannerBLL.Classes
{
    public partial class clsFunctions
    {
        /// <summary>
        /// Created once for the class. Each member below that reads or stores data goes through
        /// this one instance, whether the member is static or not.
        /// </summary>
        private static IBusinessLayer businessLayer = new clsPRIRATORScannerBLL.Repository.BuinessLayer();

        /// <summary>
        /// Returns an empty string for null and otherwise the value's ToString text, so 42 becomes
        /// "42". The cast at the end works because the parameter has just been given a string.
        /// </summary>
        public string strConvertNullToString(object strInput)
        {
            try
            {
                strInput = strInput == null ? string.Empty : strInput.ToString();
                return (string)strInput;
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged. The new generic exception carries no inner
                // exception, so callers see only the fixed message. The strVerify checks below
                // handle errors the same way.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strConvertNullToString error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error converting null to string");
            }
        }

        /// <summary>
        /// Checks required fields in a fixed order and returns the message for the first blank one.
        /// Later fields are not examined once one fails.
        /// </summary>
        public string strVerifyLocation(tblLocation location)
        {
            try
            {
                // TrimEnd(null) strips trailing white space, so a name of only spaces counts as
                // blank. A null field throws here instead, and the catch turns that into the
                // generic verification error.
                if (location.Name.TrimEnd(null) == "")
                    return "Location name is required";
                if (location.Address1.TrimEnd(null) == "")
                    return "Location address 1 is required";
                if (location.City.TrimEnd(null) == "")
                    return "Location city is required";
                if (location.Providence.TrimEnd(null) == "")
                    return "Location state is required";
                if (location.PostalCode.TrimEnd(null) == "")
                    return "Location zip is required";
                if (location.Country.TrimEnd(null) == "")
                    return "Location country is required";
                // Each date is turned into its short date text and parsed back under the current
                // culture, which drops the time of day. A start of 10:00 and an end of 09:00 on
                // the same day pass, while a start one day after the end fails.
                if (Convert.ToDateTime(location.StartDate.ToShortDateString()) > Convert.ToDateTime(location.EndDate.ToShortDateString()))
                    return "Location start date must come before the end date";

                // An empty string signals that every check passed.
                return "";
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strVerifyLocation error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error verifying location");
            }
        }

        /// <summary>
        /// Uses the same first-failure scheme as strVerifyLocation over eight required fields, from
        /// title to job description. A coordinator has no date check.
        /// </summary>
        public string strVerifyCoordinator(tblCoordinator coordinator)
        {
            try
            {
                if (coordinator.Title.TrimEnd(null) == "")
                    return "Coordinator title is required";
                if (coordinator.Name.TrimEnd(null) == "")
                    return "Coordinator name is required";
                if (coordinator.Address1.TrimEnd(null) == "")
                    return "Coordinator address 1 is required";
                if (coordinator.City.TrimEnd(null) == "")
                    return "Coordinator city is required";
                if (coordinator.Providence.TrimEnd(null) == "")
                    return "Coordinator state is required";
                if (coordinator.PostalCode.TrimEnd(null) == "")
                    return "Coordinator zip code is required";
                if (coordinator.Country.TrimEnd(null) == "")
                    return "Coordinator country is required";
                if (coordinator.JobDescription.TrimEnd(null) == "")
                    return "Coordinator job description is required";

                return "";
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strVerifyCoordinator error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error verifying coordinator");
            }
        }

        /// <summary>
        /// Checks the contest name and its date range, returning the first problem or an empty
        /// string.
        /// </summary>
        public string strVerifyContest(tblContest contest)
        {
            try
            {
                if (contest.Name.TrimEnd(null) == "")
                    return "Contest name is required";
                // The length is taken before any trimming, so trailing spaces count. A name of
                // exactly 50 characters passes and 51 fails.
                if (contest.Name.Length > 50)
                    return "Contest name must be under 50 characters";
                // Only the date parts are compared, as in strVerifyLocation, so a contest that
                // starts and ends on the same day passes.
                if (Convert.ToDateTime(contest.StartDate.ToShortDateString()) > Convert.ToDateTime(contest.EndDate.ToShortDateString()))
                    return "Contest start date must fall on or before the end date";
                return "";
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strVerifyContest error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error verifying contest");
            }
        }

        /// <summary>
        /// Checks the team's name, division, category and country in that order and returns the
        /// first message, or an empty string.
        /// </summary>
        public string strVerifyTeam(tblTeam team)
        {
            try
            {
                if (team.Name.TrimEnd(null) == "")
                    return "School name is required";
                // The division and category are tested through their string form. Only a value
                // whose ToString gives an empty string fails these two checks; any value with
                // text, including 0, passes.
                if (team.DivisionID.ToString() == "")
                    return "You must select a division in the list";
                if (team.CategoryID.ToString() == "")
                    return "You must select a category in the list";
                if (team.Country.TrimEnd(null) == "")
                    return "You must enter a value for Country";

                return "";
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strVerifyTeam error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error verifying team");
            }
        }

        /// <summary>
        /// Looks up the scanned student number in the current contest and stores the student's ID
        /// in intScanner_studentID for Form_Exists and Answer_Push. A missing or inactive student
        /// is shown in a dialog and boolScanner_Stop is set. The method returns nothing, so callers
        /// learn of a failure only through that flag.
        /// </summary>
        public static void StudentID_ErrCheckGet()
        {
            try
            {
                // strScanner_studentNumber and intContestID must both be set in clsVariables
                // before this call; they are its only inputs.
                tblStudent student = businessLayer.GetStudentByNumberNoInclude(clsVariables.strScanner_studentNumber, clsVariables.intContestID);
                if (student == null)
                {
                    SystemSounds.Beep.Play();
                    MessageBox.Show("Student " + clsVariables.strScanner_studentNumber + " was not found.  Please scan a new form. ", "No student Found", MessageBoxButtons.OK);
                    clsVariables.boolScanner_Stop = true;
                    // After the dialog closes, the calling thread pauses for one second before
                    // returning. The same pause follows the inactive-student dialog.
                    Thread.Sleep(1000);
                    return;
                }
                else
                    clsVariables.intScanner_studentID = student.StudentID;
                // The ID was already stored above, so an inactive student's ID stays in
                // intScanner_studentID even though the stop flag is raised.
                bool boolStudent = student.IsActive;
                if (!boolStudent)
                {
                    MessageBox.Show("Student " + clsVariables.strScanner_studentNumber + " is inactive. ", "Inactive Student", MessageBoxButtons.OK);
                    clsVariables.boolScanner_Stop = true;
                    Thread.Sleep(1000);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Unlike the record checks, an error here is not rethrown. It is shown with its
                // message and stack trace, and only the stop flag tells the caller.
                MessageBox.Show("There was an error" + ex.Message + ex.StackTrace, "Error", MessageBoxButtons.OK);
                clsVariables.boolScanner_Stop = true;
            }
        }

        /// <summary>
        /// Finds the test for the current sheet and stores its ID in intScanner_testID for
        /// Form_Exists and Answer_Push. Objective sheets are matched by their test number. For
        /// essay, essay new, speech and interview, the contest's test of the scanner's test type is
        /// used. A test that is not found or not active raises the stop flag after a dialog, and
        /// errors are shown rather than rethrown.
        /// </summary>
        public static void TestID_ErrCheckGet()
        {
            try
            {
                tblTest test = null;
                // The type name is lowercased, so the comparison ignores case, and each comparison
                // fetches the test type again. A type name outside the five listed leaves test
                // null, which is then reported as not found.
                if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "objective")
                {
                    // Convert.ToInt32 turns a null test number into 0 and throws on text that is
                    // not a whole number. That throw ends in the catch, which shows the error and
                    // sets the stop flag.
                    test = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(clsVariables.strScanner_testNumber), clsVariables.intContestID);
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay new" ||
                    businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay" ||
                    businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech" ||
                    businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "interview")
                {
                    // The sheet's test number plays no part for these types, yet the not-found
                    // message below still names strScanner_testNumber.
                    test = businessLayer.GetTestIDByTestTypeIDandContestID(Convert.ToInt32(clsVariables.intScanner_TestTypeID), clsVariables.intContestID);
                }

                if (test == null)
                {
                    SystemSounds.Beep.Play();
                    MessageBox.Show("Test " + clsVariables.strScanner_testNumber + " was not found", "No test Found", MessageBoxButtons.OK);
                    clsVariables.boolScanner_Stop = true;
                    // No one-second pause follows the test dialogs, unlike the student dialogs.
                    return;
                }
                else
                    clsVariables.intScanner_testID = test.TestID;
                // As with students, the test ID is stored before the active check, so an inactive
                // test's ID remains in intScanner_testID.
                bool boolTest = test.Active;
                if (!boolTest)
                {
                    MessageBox.Show("Test " + clsVariables.strScanner_testNumber + " is inactive. ", "Inactive test", MessageBoxButtons.OK);
                    clsVariables.boolScanner_Stop = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("There was an error" + ex.Message + ex.StackTrace, "Error", MessageBoxButtons.OK);
                clsVariables.boolScanner_Stop = true;
            }
        }

        /// <summary>
        /// Compares intScanner_JudgeNumber with the contest's judge count for the scanner's test
        /// type. Speech, essay or essay new, and interview each use their own count. Objective and
        /// any other type are not checked. A number above the count shows a dialog and sets
        /// boolScanner_Stop.
        /// </summary>
        public static void JudgeNumber_ErrCheckGet()
        {
            try
            {
                //Check to see if given judge number is available
                if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech")
                {
                    // Only an upper bound is applied. With three speech judges, 4 stops the scan
                    // and 3 passes. A number of 0 or below passes this method, whereas
                    // fnboolValidateJudgedForm also requires at least 1.
                    if (clsVariables.intScanner_JudgeNumber > businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesSpeech)
                    {
                        MessageBox.Show("The judge number on this form is greater than is allowed. ");
                        clsVariables.boolScanner_Stop = true;
                        return;
                    }
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay" ||
                    businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay new")
                {
                    if (clsVariables.intScanner_JudgeNumber > businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesEssay)
                    {
                        MessageBox.Show("The judge number on this form is greater than is allowed. ");
                        clsVariables.boolScanner_Stop = true;
                        return;
                    }
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "interview")
                {
                    if (clsVariables.intScanner_JudgeNumber > businessLayer.GetContestByID(clsVariables.intContestID).NumberOfJudgesInterview)
                    {
                        MessageBox.Show("The judge number on this form is greater than is allowed. ");
                        clsVariables.boolScanner_Stop = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike StudentID_ErrCheckGet and TestID_ErrCheckGet, errors here are logged and
                // rethrown as a generic exception, and the stop flag is not set.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "JudgeNumber_ErrCheckGet error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error checking judge number");
            }
        }

        /// <summary>
        /// Resolves this machine's host name and stores one of its addresses, as text, in
        /// clsVariables.IP.
        /// </summary>
        public static void GetIP()
        {
            try
            {
                // IP is cleared first, so a failure anywhere below leaves it as an empty string
                // rather than the address from an earlier call.
                clsVariables.IP = "";
                string hostName;
                hostName = Dns.GetHostName(); // Retrive the Name of HOST
                                              // Get the IP
                IPHostEntry myIP = Dns.GetHostEntry(hostName);
                // With an empty address list, the index below becomes Math.Min(1, -1) = -1, which
                // throws. The catch then logs it and rethrows a generic exception.
                IPAddress[] address = myIP.AddressList;
                // This takes the second entry of the host's address list, not the first; a host
                // with one address gives that one (the scan loops call this after every sheet).
                clsVariables.IP = address[Math.Min(1, address.Length - 1)].ToString();
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "GetIP error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error getting IP");
            }
        }

        /// <summary>
        /// Decides whether the current sheet is new: boolScanner_Add becomes true when no stored
        /// answer record matches it and false when one does. It needs intScanner_studentID and
        /// intScanner_testID from the two ErrCheckGet methods, and for judged types
        /// intScanner_JudgeNumber as well.
        /// </summary>
        public static void Form_Exists()
        {
            try
            {
                // An objective record is matched by student and test only. Essay, speech and
                // interview records also match on the judge, so a second judge's sheet for the
                // same student and test counts as new. A test type outside these leaves
                // boolScanner_Add as it was.
                if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "objective")
                {
                    //Check to see if Test already exists
                    tblAnswer answerObj = businessLayer.GetByStudentandTest(clsVariables.intScanner_studentID, clsVariables.intScanner_testID);
                    // Rescanning an objective sheet for a student and test that already have
                    // stored answers gives false here.
                    if (answerObj != null)
                    {
                        clsVariables.boolScanner_Add = false;
                    }
                    else
                    {
                        clsVariables.boolScanner_Add = true;
                    }
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay" ||
                         businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay new")
                {
                    //Check to see if Test already exists
                    tblAnswerEssay answerEssay = businessLayer.GetAnsEssayByStudentandTestandJudge(clsVariables.intScanner_studentID,
                        clsVariables.intScanner_testID, clsVariables.intScanner_JudgeNumber);
                    if (answerEssay != null)
                    {
                        clsVariables.boolScanner_Add = false;
                    }
                    else
                    {
                        clsVariables.boolScanner_Add = true;
                    }
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech")
                {
                    //Check to see if Test already exists
                    tblAnswerSpeech answerSpeech = businessLayer.GetAnsSpeechByStudentandTestandJudge(clsVariables.intScanner_studentID,
                        clsVariables.intScanner_testID, clsVariables.intScanner_JudgeNumber);
                    if (answerSpeech != null)
                    {
                        clsVariables.boolScanner_Add = false;
                    }
                    else
                    {
                        clsVariables.boolScanner_Add = true;
                    }
                }
                else if (businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower() == "interview")
                {
                    //Check to see if Test already exists
                    tblAnswerInterview answerInterview = businessLayer.GetAnsInterviewByStudentandTestandJudge(clsVariables.intScanner_studentID,
                        clsVariables.intScanner_testID, clsVariables.intScanner_JudgeNumber);
                    if (answerInterview != null)
                    {
                        clsVariables.boolScanner_Add = false;
                    }
                    else
                    {
                        clsVariables.boolScanner_Add = true;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Form_Exists.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error checking if form exists.");
            }
        }

        /// <summary>
        /// Stops the scan when a scanned answer holds a multiple-mark marker, and lists the
        /// affected answers counted from 1.
        /// </summary>
        public static void Mult_AnswersCheck()
        {
            try
            {
                // On the answer array, Contains compares whole elements, so this test fires only
                // if some answer is exactly "?" or "??". The index list below instead takes every
                // answer that contains a question mark anywhere.
                if (clsVariables.strArrScanner_Answers.Contains("?") || clsVariables.strArrScanner_Answers.Contains("??"))
                {
                    //find index of all items with question mark.  
                    var indexes = clsVariables.strArrScanner_Answers.Select((b, i) => b.Contains("?") ? i : -1).Where(i => i != -1).ToArray();
                    // For answers {"A", "?", "C", "??"} the indexes are 1 and 3, so the list reads
                    // "2, 4, " with a trailing separator.
                    string multAnswers = "";
                    foreach (int index in indexes)
                    {
                        multAnswers += (index + 1).ToString() + ", ";
                    }
                    SystemSounds.Beep.Play();
                    clsVariables.boolScanner_Stop = true;
                    MessageBox.Show("The following values contain multiple answers.  Please resolve " + multAnswers);
                    return;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Mult_AnswersCheck error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error checking for multiple answers");
            }
        }

        /// <summary>
        /// Stores the current sheet's answers through the stored procedure for the scanner's test
        /// type, with the student, test and judge IDs set by the earlier checks and strUsername.
        /// The answers go over as one comma-separated string in question order. Afterwards
        /// intScanner_FormNumber is raised by one, except when the answer count does not match.
        /// </summary>
        public static void Answer_Push()
        {
            try
            {
                //parse string containing answers into answer
                string strScannerTestTypeName = businessLayer.GetTestTypeByID(clsVariables.intScanner_TestTypeID).Name.ToLower();
                int intScannerStudentID = clsVariables.intScanner_studentID;
                int intScannerTestID = clsVariables.intScanner_testID;
                int intScannerJudgeNumber = clsVariables.intScanner_JudgeNumber;
                // The question count comes from the test in intScanner_testID, so
                // TestID_ErrCheckGet must have run first.
                int intScannerNumberOfQuestions = businessLayer.GetTestQuestionNumbers(clsVariables.intScanner_testID).NumberOfQuestions;

                String strScannerAnswersCommaSepOrder = "";
                //Case: answer string not correct length
                if (clsVariables.strArrScanner_Answers.Length != intScannerNumberOfQuestions)
                {
                    // A count mismatch in either direction stops the scan. This return also skips
                    // the form counter increment at the end of the method.
                    MessageBox.Show("Data did not parse");
                    clsVariables.boolScanner_Stop = true;
                    return;
                }

                // Joins the answers in order with commas and no trailing comma. For three
                // questions with answers "A", "B" and "C", the string is "A,B,C".
                for (int i = 0; i <= intScannerNumberOfQuestions - 1; i++)
                {
                    strScannerAnswersCommaSepOrder += clsVariables.strArrScanner_Answers[i];
                    if (i + 1 <= intScannerNumberOfQuestions - 1)
                    {
                        strScannerAnswersCommaSepOrder += ",";
                    }
                }

                // Objective inserts carry no judge number; the other types pass
                // intScannerJudgeNumber. Essay and essay new share one procedure. Any other type
                // name matches no case, and nothing is stored.
                switch (strScannerTestTypeName)
                {
                    case "objective":
                        businessLayer.stp_Insert_Answers_Objective(intScannerStudentID, intScannerTestID, clsVariables.strUsername, strScannerAnswersCommaSepOrder);
                        break;
                    case "speech":
                        businessLayer.stp_Insert_Answers_Speech(intScannerStudentID, intScannerTestID, intScannerJudgeNumber, clsVariables.strUsername, strScannerAnswersCommaSepOrder);
                        break;
                    case "interview":
                        businessLayer.stp_Insert_Answers_Interview(intScannerStudentID, intScannerTestID, intScannerJudgeNumber, clsVariables.strUsername, strScannerAnswersCommaSepOrder);
                        break;
                    case "essay":
                    case "essay new":
                        businessLayer.stp_Insert_Answers_Essay(intScannerStudentID, intScannerTestID, intScannerJudgeNumber, clsVariables.strUsername, strScannerAnswersCommaSepOrder);
                        break;
                }
            }
            catch (Exception ex)
            {
                // The error is shown with its stack trace and the stop flag is set, but nothing is
                // rethrown, so the counter below is still incremented.
                MessageBox.Show("There was an error" + ex.Message + ex.StackTrace, "Error", MessageBoxButtons.OK);
                clsVariables.boolScanner_Stop = true;
            }
            // Reached after a successful insert, after an unmatched test type and after a caught
            // error. Only the count-mismatch return above skips it.
            clsVariables.intScanner_FormNumber = clsVariables.intScanner_FormNumber + 1;
        }

        /// <summary>
        /// Stops the scan when no answer array was read for the sheet.
        /// </summary>
        public static void AnswerStringCheck_BlankCheck()
        {
            try
            {
                // Only a null array counts as blank. An empty array passes here and is left to the
                // count check in Answer_Push.
                if (clsVariables.strArrScanner_Answers == null)
                {
                    SystemSounds.Beep.Play();
                    MessageBox.Show("A test was inserted with no answers filled in. ");
                    clsVariables.boolScanner_Stop = true;
                    return;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "AnswerStringCheck_BlankCheck error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error checking for blank form.");
            }
        }

        /// <summary>
        /// Checks one scanned objective sheet before clsScan stores it: the student number must name
        /// an active student of the contest, the test number an active objective test of the contest,
        /// and no answer from intAnswerStart on may hold multiple marks ("?"). On success
        /// intStudent_StudentID and intTest_TestID name the sheet's student and test. On failure the
        /// reason is added to strScannerErrors and false is returned.
        /// </summary>
        public static bool fnboolValidateObjectiveForm(string strStudentNumber, string strTestNumber, string[] strAnswers, int intAnswerStart)
        {
            try
            {
                // The student is checked first. If it fails, the test and answers are not checked,
                // so each failing sheet adds one reason to strScannerErrors.
                tblStudent student = fnValidateScannedStudent(strStudentNumber);
                if (student == null)
                    return false;
                tblTest test = null;
                int intTestNumber;
                // A test number that does not parse as a whole number leaves test null and so
                // gives the not-found message. TryParse accepts surrounding spaces.
                if (Int32.TryParse(strTestNumber, out intTestNumber))
                    test = businessLayer.GetTestByNumberandContestID(intTestNumber, clsVariables.intContestID);
                // A test that exists but has another type, such as essay, is reported with the
                // same not-found message as a missing test.
                if (test == null || businessLayer.GetTestTypeByID(test.TestTypeID).Name.ToLower() != "objective")
                {
                    clsVariables.strScannerErrors += "Student " + strStudentNumber + ": objective test " + strTestNumber + " was not found. ";
                    return false;
                }
                // The answer check skips the first intAnswerStart entries, so entries before that
                // index are not examined for multiple marks.
                if (!fnboolValidateScannedAnswers(strStudentNumber, strAnswers, intAnswerStart))
                    return false;
                // The shared IDs are written only after every check passes, so a failing sheet
                // leaves the previous sheet's IDs in place.
                clsVariables.intStudent_StudentID = student.StudentID;
                clsVariables.intTest_TestID = test.TestID;
                return true;
            }
            catch (Exception ex)
            {
                // Lookup errors do not become a false result. They are logged and rethrown, so the
                // caller must handle them apart from a rejected sheet.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "fnboolValidateObjectiveForm error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error validating the objective form.");
            }
        }

        /// <summary>
        /// Essay, speech and interview sheets carry a judge number instead of a test number; see
        /// fnboolValidateJudgedForm.
        /// </summary>
        public static bool fnboolValidateEssayForm(string strStudentNumber, string strJudgeNumber, string[] strAnswers, int intAnswerStart)
        {
            return fnboolValidateJudgedForm("essay", strStudentNumber, strJudgeNumber, strAnswers, intAnswerStart);
        }

        /// <summary>
        /// Speech sheets are checked against the contest's speech judge count.
        /// </summary>
        public static bool fnboolValidateSpeechForm(string strStudentNumber, string strJudgeNumber, string[] strAnswers, int intAnswerStart)
        {
            return fnboolValidateJudgedForm("speech", strStudentNumber, strJudgeNumber, strAnswers, intAnswerStart);
        }

        /// <summary>
        /// Interview sheets are checked against the contest's interview judge count.
        /// </summary>
        public static bool fnboolValidateInterviewForm(string strStudentNumber, string strJudgeNumber, string[] strAnswers, int intAnswerStart)
        {
            return fnboolValidateJudgedForm("interview", strStudentNumber, strJudgeNumber, strAnswers, intAnswerStart);
        }

        /// <summary>
        /// The student must be an active student of the contest and the judge number a whole number
        /// from 1 to the contest's number of judges for the form's type. The sheet carries no test
        /// number, so the test is the contest's active test of the scanner's test type, as in
        /// TestID_ErrCheckGet. On success intStudent_StudentID, intTest_TestID and
        /// intScanner_JudgeNumber are set for the insert that follows.
        /// </summary>
        private static bool fnboolValidateJudgedForm(string strFormType, string strStudentNumber, string strJudgeNumber, string[] strAnswers, int intAnswerStart)
        {
            try
            {
                tblStudent student = fnValidateScannedStudent(strStudentNumber);
                if (student == null)
                    return false;
                // The test is chosen by clsVariables.intScanner_TestTypeID, not by strFormType.
                // strFormType only picks the judge count and the wording of the messages.
                tblTest test = businessLayer.GetTestIDByTestTypeIDandContestID(clsVariables.intScanner_TestTypeID, clsVariables.intContestID);
                if (test == null)
                {
                    clsVariables.strScannerErrors += "Student " + strStudentNumber + ": no " + strFormType + " test was found. ";
                    return false;
                }
                // If no contest is returned, reading its judge counts throws, and the catch logs
                // the error and rethrows it.
                tblContest contest = businessLayer.GetContestByIDNoInclude(clsVariables.intContestID);
                // Any form type other than essay or speech falls through to the interview count.
                int intNumberOfJudges = strFormType == "essay" ? contest.NumberOfJudgesEssay :
                    strFormType == "speech" ? contest.NumberOfJudgesSpeech : contest.NumberOfJudgesInterview;
                int intJudgeNumber;
                // For a contest with three judges, "2" passes while "0", "4" and "two" fail.
                // TryParse also accepts surrounding spaces, so " 2 " passes.
                if (!Int32.TryParse(strJudgeNumber, out intJudgeNumber) || intJudgeNumber < 1 || intJudgeNumber > intNumberOfJudges)
                {
                    clsVariables.strScannerErrors += "Student " + strStudentNumber + ": judge number " + strJudgeNumber + " is not allowed. ";
                    return false;
                }
                // The judge is checked before the answers, so a sheet with a bad judge number
                // reports only that.
                if (!fnboolValidateScannedAnswers(strStudentNumber, strAnswers, intAnswerStart))
                    return false;
                // The student, test and judge are written to clsVariables only on success.
                // intScanner_JudgeNumber gets the parsed value, not the text.
                clsVariables.intStudent_StudentID = student.StudentID;
                clsVariables.intTest_TestID = test.TestID;
                clsVariables.intScanner_JudgeNumber = intJudgeNumber;
                return true;
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "fnboolValidateJudgedForm error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error validating the " + strFormType + " form.");
            }
        }

        /// <summary>
        /// Returns the active student with this number in the contest, as StudentID_ErrCheckGet finds
        /// it, or null after adding the reason to strScannerErrors.
        /// </summary>
        private static tblStudent fnValidateScannedStudent(string strStudentNumber)
        {
            // Uses the same lookup as StudentID_ErrCheckGet, keyed on the given number and
            // clsVariables.intContestID.
            tblStudent student = businessLayer.GetStudentByNumberNoInclude(strStudentNumber, clsVariables.intContestID);
            // When the student is missing, the null student itself is returned below, after the
            // message is added.
            if (student == null)
                clsVariables.strScannerErrors += "Student " + strStudentNumber + " was not found. ";
            else if (!student.IsActive)
            {
                clsVariables.strScannerErrors += "Student " + strStudentNumber + " is inactive. ";
                return null;
            }
            return student;
        }

        /// <summary>
        /// Like Mult_AnswersCheck: fails when an answer from intAnswerStart on holds "?", naming the
        /// answers counted from 1.
        /// </summary>
        private static bool fnboolValidateScannedAnswers(string strStudentNumber, string[] strAnswers, int intAnswerStart)
        {
            // Positions are counted from intAnswerStart, not from the start of the array. For
            // intAnswerStart 2 and answers {"x", "y", "A", "?", "B", "??"}, the remaining sequence
            // is {"A", "?", "B", "??"}, which gives positions 2 and 4. A start beyond the array
            // leaves nothing to check, so the result is true.
            var indexes = strAnswers.Skip(intAnswerStart).Select((b, i) => b.Contains("?") ? i + 1 : -1).Where(i => i != -1).ToArray();
            if (indexes.Length == 0)
                return true;
            // For that example this appends "Student 1234: answers 2, 4 contain multiple answers.
            // " after any earlier errors; nothing here clears strScannerErrors.
            clsVariables.strScannerErrors += "Student " + strStudentNumber + ": answers " + string.Join(", ", indexes) + " contain multiple answers. ";
            return false;
        }

        /// <summary>
        /// Checks first name, last name, class and student number in that order and returns the
        /// first message, or an empty string.
        /// </summary>
        public string strVerifyStudent(tblStudent student)
        {
            try
            {
                if (student.FirstName.TrimEnd(null) == "")
                    return "Student first name is required";
                if (student.LastName.TrimEnd(null) == "")
                    return "Student last name is required";
                // As with teams, the class is tested through its string form.
                if (student.ClassID.ToString() == "")
                    return "Class Is required";
                if (student.StudentNumber.TrimEnd(null) == "")
                    return "Student number is required";
                Int32 inum;
                // The number must fit a 32-bit signed integer: "00123" and "-5" pass, while "12A"
                // and "12345678901" fail. TryParse also allows leading and trailing spaces.
                if (!Int32.TryParse(student.StudentNumber.ToString(), out inum))
                {
                    return "Student number must be numeric";
                }
                return "";
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "strVerifyStudent error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error verifying student."); 
            }
        }

        /// <summary>
        /// Reads a contest's essay scores, groups them by student and marks judges as divergent
        /// through SetEssayDivergents. With three scores, the closest pair of judges is taken as
        /// agreeing and the third is marked. Ties between gaps and the FourthRead setting change
        /// which judges are marked. A student with a missing score is judged on the remaining
        /// scores. The same decision runs inside the loop when the student changes and again after
        /// the loop for the last student, so both copies must be changed together.
        /// </summary>
        public void fncFindDivergentScoresEssay(int intContestID = 0)
        {
            // intCounter says which of the three score slots the next row fills. A score slot
            // holding -1 means no score.
            int intStudentID = 0, intCounter = 1;
            int intScore1 = -1, intScore2 = -1, intScore3 = -1;
            int intScoreDiff_12 = 0, intScoreDiff_13 = 0, intScoreDiff_23 = 0;
            int intJudge1 = 0, intJudge2 = 0, intJudge3 = 0;
            bool boolFourthRead;
            try
            {
                // With FourthRead on, a closest pair that differs by 200 or more marks all three
                // judges, and the lowest-score rule for tied gaps applies only when the closest
                // gap is under 200. With it off, all three are never marked for a student with
                // three scores.
                boolFourthRead = businessLayer.GetContestByID(intContestID).FourthRead;
                // Each student's rows must be next to each other. A group ends only when the
                // StudentID differs from the previous row, so a student whose rows are split is
                // judged once per run of rows.
                var result = businessLayer.GetEssayScoreListForDivergent(intContestID);

                for (int x = 0; x < result.Count; x++)
                {
                    // A change of student first settles the previous student's group, then starts
                    // the new one.
                    if (result[x].StudentID != intStudentID)
                    {
                        // intStudentID is 0 only before the first row, so no decision is made
                        // then.
                        if (intStudentID != 0)
                        {

                            // A missing score enters these differences as -1. Each missing-score
                            // branch below uses only the gap between the other two scores.
                            intScoreDiff_12 = Math.Abs(intScore1 - intScore2);
                            intScoreDiff_13 = Math.Abs(intScore1 - intScore3);
                            intScoreDiff_23 = Math.Abs(intScore2 - intScore3);

                            // When all three scores are present, the pair with the smallest gap
                            // counts as agreeing, and the remaining judge is the outlier.
                            if (intScore1 != -1 && intScore2 != -1 && intScore3 != -1)
                            {
                                // When gap 1–2 is below gap 1–3, the pair is 1–2 if gap 1–2 is
                                // also below gap 2–3, and 2–3 otherwise. If gap 1–2 is not below
                                // gap 1–3, the pair is 1–3 if gap 1–3 is below gap 2–3, and 2–3
                                // otherwise. Equal smallest gaps thus go to the later pair.
                                if (intScoreDiff_12 < intScoreDiff_13)
                                {
                                    // Scores 400, 450 and 700 give gaps of 50, 300 and 250. Pair
                                    // 1–2 is closest, no gaps tie and 50 is under 200, so judge 3
                                    // is marked.
                                    if (intScoreDiff_12 < intScoreDiff_23)
                                    {
                                        // A tie needs two equal gaps with none of the three gaps
                                        // zero. That means all three scores differ and exactly one
                                        // of them is lowest, so that judge is marked.
                                        if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                            (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                        {
                                            // set judge with least score to divergent
                                            if (intScore1 < intScore2 && intScore1 < intScore3)
                                                //intScore1 is lowest score so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                //intScore2 is lowest score so setting judge2 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            else
                                                //intScore3 is lowest score so setting judge3 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                        else if (intScoreDiff_12 < 200 || !boolFourthRead)
                                        {
                                            // With FourthRead off, this point is reached only
                                            // after the tie test above failed, so the outlier
                                            // judge is marked. With FourthRead on, it needs the
                                            // closest gap under 200, and a tie then still marks
                                            // the lowest-scoring judge.
                                            if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                                (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                            {
                                                if (intScore1 < intScore2 && intScore1 < intScore3)
                                                    //intScore1 is lowest score so setting judge1 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                                else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                    //intScore2 is lowest score so setting judge2 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                                else
                                                    //intScore3 is lowest score so setting judge3 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                            }
                                            else
                                                //Score1 and Score2 are closest so setting judge3 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                        else
                                        {
                                            //setting all forms as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                    }
                                    else
                                    {
                                        // Here gap 2–3 is at most gap 1–2, so judges 2 and 3 are
                                        // the closest pair. Scores 300, 400 and 500 give gaps of
                                        // 100, 200 and 100; gaps 1–2 and 2–3 tie, so judge 1, the
                                        // lowest score, is marked whether or not FourthRead is on.
                                        if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                            (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                        {
                                            // set judge with least score to divergent
                                            if (intScore1 < intScore2 && intScore1 < intScore3)
                                                //intScore1 is lowest score so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                //intScore2 is lowest score so setting judge2 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            else
                                                //intScore3 is lowest score so setting judge3 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                        else if (intScoreDiff_23 < 200 || !boolFourthRead)
                                        {
                                            if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                                (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                            {
                                                if (intScore1 < intScore2 && intScore1 < intScore3)
                                                    //intScore1 is lowest score so setting judge1 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                                else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                    //intScore2 is lowest score so setting judge2 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                                else
                                                    //intScore3 is lowest score so setting judge3 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                            }
                                            else
                                                //Score2 and Score3 are closest so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        }
                                        else
                                        {
                                            //setting all forms as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                    }
                                }
                                else
                                {
                                    // In this half, gap 1–3 is at most gap 1–2, and the next test
                                    // decides between pairs 1–3 and 2–3. With FourthRead on,
                                    // scores 100, 800 and 350 give gaps of 700, 250 and 450. Pair
                                    // 1–3 is closest, but 250 is not under 200, so all three
                                    // judges are marked.
                                    if (intScoreDiff_13 < intScoreDiff_23)
                                    {
                                        if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) &&
                                            (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                        {
                                            // set judge with least score to divergent
                                            if (intScore1 < intScore2 && intScore1 < intScore3)
                                                //intScore1 is lowest score so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                //intScore2 is lowest score so setting judge2 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            else
                                                //intScore3 is lowest score so setting judge3 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                        else if (intScoreDiff_13 < 200 || !boolFourthRead)
                                        {
                                            if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) &&
                                                (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                            {
                                                if (intScore1 < intScore2 && intScore1 < intScore3)
                                                    //intScore1 is lowest score so setting judge1 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                                else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                    //intScore2 is lowest score so setting judge2 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                                else
                                                    //intScore3 is lowest score so setting judge3 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                            }
                                            else
                                                //Score1 and Score3 are closest so setting judge2 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        }
                                        else
                                        {
                                            //setting all forms as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                    }
                                    else
                                    {
                                        // Gap 2–3 is at most both other gaps here, so judge 1 is
                                        // the outlier. Equal gaps 1–3 and 2–3 also land here, and
                                        // if they are nonzero the tie rule applies.
                                        if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                            (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                        {
                                            // set judge with least score to divergent
                                            if (intScore1 < intScore2 && intScore1 < intScore3)
                                                //intScore1 is lowest score so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                //intScore2 is lowest score so setting judge2 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            else
                                                //intScore3 is lowest score so setting judge3 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                        else if (intScoreDiff_23 < 200 || !boolFourthRead)
                                        {
                                            if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) &&
                                                (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                            {
                                                if (intScore1 < intScore2 && intScore1 < intScore3)
                                                    //intScore1 is lowest score so setting judge1 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                                else if (intScore2 < intScore1 && intScore2 < intScore3)
                                                    //intScore2 is lowest score so setting judge2 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                                else
                                                    //intScore3 is lowest score so setting judge3 as divergent
                                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                            }
                                            else
                                                //Score2 and Score3 are closest so setting judge1 as divergent
                                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        }
                                        else
                                        {
                                            //setting all forms as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // At least one score is missing. The checks run in order, so when
                                // two are missing, the first missing slot decides the branch.
                                if (intScore1 == -1)
                                {
                                    // Judge 1's sheet has no score. If scores 2 and 3 are within
                                    // 200 of each other, only judge 1 is marked; a gap of 200 or
                                    // more marks all three.
                                    if (intScoreDiff_23 < 200)
                                        //Score2 and Score3 agree so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    else
                                    {
                                        //setting all forms as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }
                                }
                                else if (intScore2 == -1)
                                {
                                    // A missing second score is handled the same way, using the
                                    // gap between scores 1 and 3.
                                    if (intScoreDiff_13 < 200)
                                        //Score1 and Score3 agree so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    else
                                    {
                                        //setting all forms as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }
                                }
                                else if (intScore3 == -1)
                                {
                                    // With the third score missing, two scores within 200 of each
                                    // other mark nobody. Otherwise judges 1 and 2 are marked and
                                    // judge 3 is not.
                                    if (intScoreDiff_12 >= 200)
                                    {
                                        //setting both scored forms as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    }
                                }
                            }
                        }

                        // Starts the new student's group from this row. The slot step below then
                        // fills slot 1 from the same row again and moves on to slot 2.
                        intCounter = 1;
                        intStudentID = (int)result[x].StudentID;
                        // A null score becomes -1, the missing-score marker the branches above
                        // test for.
                        intScore1 = (int)(result[x].Score==null?-1:result[x].Score);
                        intScore2 = -1;
                        intScore3 = -1;
                        intJudge1 = result[x].JudgeNumber;
                        intJudge2 = 0;
                        intJudge3 = 0;
                    }

                    // Fills the slots in row order for the current student.
                    if (intCounter == 1)
                    {
                        intScore1 = (int)(result[x].Score == null ? -1 : result[x].Score);
                        intJudge1 = result[x].JudgeNumber;
                        intCounter = 2;
                    }
                    else if (intCounter == 2)
                    {
                        intScore2 = (int)(result[x].Score == null ? -1 : result[x].Score);
                        intJudge2 = result[x].JudgeNumber;
                        intCounter = 3;
                    }
                    else
                    {
                        // The third and any later rows all land here, so a fourth row for a
                        // student overwrites the third score and judge.
                        intScore3 = (int)(result[x].Score == null ? -1 : result[x].Score);
                        intJudge3 = result[x].JudgeNumber;
                        intCounter = 4;
                    }
                }

                // This repeats the per-student decision for the last student, who has no following
                // row to trigger it. Like the in-loop block, the tie checks here require that no
                // difference is zero.
                if (intStudentID != 0)
                {
                    intScoreDiff_12 = Math.Abs(intScore1 - intScore2);
                    intScoreDiff_13 = Math.Abs(intScore1 - intScore3);
                    intScoreDiff_23 = Math.Abs(intScore2 - intScore3);

                    if (intScore1 != -1 && intScore2 != -1 && intScore3 != -1)
                    {
                        // This is the same closest-pair selection as in the loop, applied to the
                        // last student's slots.
                        if (intScoreDiff_12 < intScoreDiff_13)
                        {
                            if (intScoreDiff_12 < intScoreDiff_23)
                            {
                                // As in the in-loop version, a tie counts only when no gap is
                                // zero. For example, 500, 500 and 600 give gaps of 0, 100 and 100,
                                // so no tie is taken and judge 3 is flagged.
                                if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                    (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                {
                                    // set judge with least score to divergent
                                    if (intScore1 < intScore2 && intScore1 < intScore3)
                                        //intScore1 is lowest score so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    else if (intScore2 < intScore1 && intScore2 < intScore3)
                                        //intScore2 is lowest score so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    else
                                        //intScore3 is lowest score so setting judge3 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                                else if (intScoreDiff_12 < 200 || !boolFourthRead)
                                {
                                    if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                        (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                    {
                                        if (intScore1 < intScore2 && intScore1 < intScore3)
                                            //intScore1 is lowest score so setting judge1 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        else if (intScore2 < intScore1 && intScore2 < intScore3)
                                            //intScore2 is lowest score so setting judge2 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        else
                                            //intScore3 is lowest score so setting judge3 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }  
                                    else
                                        //Score1 and Score2 are closest so setting judge3 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                                else
                                {
                                    //setting all forms as divergent
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                            }
                            else
                            {
                                if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                    (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                {
                                    // set judge with least score to divergent
                                    if (intScore1 < intScore2 && intScore1 < intScore3)
                                        //intScore1 is lowest score so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    else if (intScore2 < intScore1 && intScore2 < intScore3)
                                        //intScore2 is lowest score so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    else
                                        //intScore3 is lowest score so setting judge3 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                                else if (intScoreDiff_23 < 200 || !boolFourthRead)
                                {
                                    if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                        (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                    {
                                        if (intScore1 < intScore2 && intScore1 < intScore3)
                                            //intScore1 is lowest score so setting judge1 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        else if (intScore2 < intScore1 && intScore2 < intScore3)
                                            //intScore2 is lowest score so setting judge2 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        else
                                            //intScore3 is lowest score so setting judge3 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }
                                    else
                                        //Score2 and Score3 are closest so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                }
                                else
                                {
                                    //setting all forms as divergent
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                            }
                        }
                        else
                        {
                            if (intScoreDiff_13 < intScoreDiff_23)
                            {
                                if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                    (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                {
                                    // set judge with least score to divergent
                                    if (intScore1 < intScore2 && intScore1 < intScore3)
                                        //intScore1 is lowest score so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    else if (intScore2 < intScore1 && intScore2 < intScore3)
                                        //intScore2 is lowest score so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    else
                                        //intScore3 is lowest score so setting judge3 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                                else if (intScoreDiff_13 < 200 || !boolFourthRead)
                                {
                                    if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                        (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                    {
                                        if (intScore1 < intScore2 && intScore1 < intScore3)
                                            //intScore1 is lowest score so setting judge1 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        else if (intScore2 < intScore1 && intScore2 < intScore3)
                                            //intScore2 is lowest score so setting judge2 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        else
                                            //intScore3 is lowest score so setting judge3 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }
                                    else
                                        //Score1 and Score3 are closest so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                }
                                else
                                {
                                    //setting all forms as divergent
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                            }
                            else
                            {
                                if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                    (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0) && !boolFourthRead)
                                {
                                    // set judge with least score to divergent
                                    if (intScore1 < intScore2 && intScore1 < intScore3)
                                        //intScore1 is lowest score so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    else if (intScore2 < intScore1 && intScore2 < intScore3)
                                        //intScore2 is lowest score so setting judge2 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    else
                                        //intScore3 is lowest score so setting judge3 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                                else if (intScoreDiff_23 < 200 || !boolFourthRead)
                                {
                                    if ((intScoreDiff_12 == intScoreDiff_13 || intScoreDiff_13 == intScoreDiff_23 || intScoreDiff_12 == intScoreDiff_23) && 
                                        (intScoreDiff_12 != 0 && intScoreDiff_13 != 0 && intScoreDiff_23 != 0))
                                    {
                                        if (intScore1 < intScore2 && intScore1 < intScore3)
                                            //intScore1 is lowest score so setting judge1 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                        else if (intScore2 < intScore1 && intScore2 < intScore3)
                                            //intScore2 is lowest score so setting judge2 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                        else
                                            //intScore3 is lowest score so setting judge3 as divergent
                                            businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                    }
                                    else
                                        //Score2 and Score3 are closest so setting judge1 as divergent
                                        businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                }
                                else
                                {
                                    //setting all forms as divergent
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                    businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The missing-score rules match the loop: the first missing slot in order
                        // decides which gap is used.
                        if (intScore1 == -1)
                        {
                            if (intScoreDiff_23 < 200)
                                //Score2 and Score3 agree so setting judge1 as divergent
                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                            else
                            {
                                //setting all forms as divergent
                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                            }
                        }
                        else if (intScore2 == -1)
                        {
                            if (intScoreDiff_13 < 200)
                                //Score1 and Score3 agree so setting judge2 as divergent
                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                            else
                            {
                                //setting all forms as divergent
                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                                businessLayer.SetEssayDivergents(intStudentID, intJudge3, clsVariables.strUsername);
                            }
                        }
                        else if (intScore3 == -1)
                        {
                            // As in the loop, a missing third score marks judges 1 and 2 only when
                            // their gap is 200 or more.
                            if (intScoreDiff_12 >= 200)
                            {
                                //setting both scored forms as divergent
                                businessLayer.SetEssayDivergents(intStudentID, intJudge1, clsVariables.strUsername);
                                businessLayer.SetEssayDivergents(intStudentID, intJudge2, clsVariables.strUsername);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {   
                // Both the message and the stack trace are logged. This method makes no attempt to
                // reverse divergents already set for earlier students.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error finding essay divergents.  Error = Message: " + ex.Message + " - Stacktrace: " + ex.StackTrace);
                // HttpContext.Current is null outside an ASP.NET request. In that case the error
                // is shown in a dialog and swallowed; inside a request a generic exception is
                // thrown instead.
                if (HttpContext.Current == null)
                {
                    MessageBox.Show("There was an error checking for divergents", "Error loading divergents", MessageBoxButtons.OK);
                }
                else
                {
                    throw new System.Exception("There was an error checking for divergents");
                }
            }
        }
    }
}
