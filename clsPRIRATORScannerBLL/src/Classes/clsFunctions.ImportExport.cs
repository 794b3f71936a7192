/*
 * Loads comma-split import lines into a contest and writes a contest back out in the same layouts.
 * Each Upload method takes one line's fields as data and resolves the contest. It then inserts or
 * updates rows through businessLayer and advances clsVariables.intUpload_Line when it finishes or
 * after a desktop error prompt. Team, Coach, Student, Tests and TestAnswerKey uploads choose
 * between insert and update from the Add flags that ImportExistsCheck sets, and the strVerify
 * methods screen lines before they load. Most upload errors ask Yes/No on the desktop, where No
 * sets clsVariables.boolUpload_StopDownload; in a web request they set that flag and throw.
 * Contest_Download writes files whose columns match what the uploads read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using clsPRIRATORScannerDomainModel.Model;
using System.Web;
using clsPRIRATORScannerBLL.Interface;
using System.Reflection;
using clsPRIRATORScannerBLL.Classes;


namespace clsPRIRATORScannerBLL.Classes
{
    public partial class clsFunctions
    {
        #region Upload Methods

        //upload methods
        public static void Tests_Upload(string[] data, int ContestID = 0)
        {
            // Any failure below, such as a non-numeric column given to Convert.ToInt32 or
            // Convert.ToDecimal, lands in the catch, and on the desktop path the line counter
            // still advances after it.
            try
            {
                // A ContestID of 0 means none was passed, so the current contest in
                // clsVariables.intContestID is used; any other value is taken as is. Every method
                // below resolves the contest the same way.
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                //check to see if test text file is being added or updated
                if (clsVariables.boolUpload_TestAdd)
                {
                    ///NUMBER OF QUESTIONS SHOULD HAVE BEEN LOADED FROM SCANNER FILE. ESSAY&INTERVIEW - 10, OBJECTIVE - 50, SPEECH -11

                    tblTest AddTest = new tblTest();
                    // Columns follow the AnswerKey.csv layout that Contest_Download writes:
                    // data[0] name, data[1] test number, data[2] question count, data[3] points
                    // per question, data[4] total points.
                    AddTest.ContestID = intContestID;
                    // Contains matches anywhere in the name, so any name with Essay in it, "Essay
                    // New" included, gets the "Essay New" type here; because the checks run in
                    // this order, a name holding both Essay and Speech counts as an essay.
                    if (data[0].Contains("Essay"))
                    {
                        AddTest.TestTypeID = businessLayer.GetTestTypeByName("Essay New").TestTypeID;
                        // Essay, interview and speech tests get a fixed question count and 1000
                        // total points when added; data[2] and data[4] are not read for them.
                        AddTest.NumberOfQuestions = 10;
                        AddTest.PointsPerQuestion = 25;
                        AddTest.TotalPoints = 1000;
                    }
                    else if (data[0].Contains("Interview"))
                    {
                        AddTest.TestTypeID = businessLayer.GetTestTypeByName("Interview").TestTypeID;
                        AddTest.NumberOfQuestions = 10;
                        AddTest.TotalPoints = 1000;
                    }
                    else if (data[0].Contains("Speech"))
                    {
                        AddTest.TestTypeID = businessLayer.GetTestTypeByName("Speech").TestTypeID;
                        AddTest.NumberOfQuestions = 11;
                        AddTest.TotalPoints = 1000;
                    }
                    else
                    {
                        // Any name without Essay, Interview or Speech is treated as an objective
                        // test.
                        AddTest.TestTypeID = businessLayer.GetTestTypeByName("Objective").TestTypeID;
                        // A question count of exactly "0" leaves NumberOfQuestions and TotalPoints
                        // at the new object's defaults; otherwise both come from the file, so
                        // data[2]="50" and data[4]="1000" give 50 questions and 1000 points.
                        if (data[2] != "0")
                        {
                            AddTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                            AddTest.TotalPoints = Convert.ToInt32(data[4]);
                        }
                    }

                    //scanner - assign the first scanner in the scanner table
                    AddTest.Name = data[0];
                    // The test number is the key that GetTestByNumberandContestID and
                    // ImportExistsCheck use to find this test again, so a later update line must
                    // carry the same data[1].
                    AddTest.TestNumber = Convert.ToInt32(data[1]);
                    tblScanner thisTblScanner = new tblScanner();
                    // The test is tied to the first scanner GetAllScanners returns; with no
                    // scanners at all, First throws InvalidOperationException and the line goes to
                    // the catch. The empty tblScanner made on the line above is replaced before it
                    // is used.
                    thisTblScanner = businessLayer.GetAllScanners().First();
                    AddTest.ScannerID = thisTblScanner.ScannerID;
                    thisTblScanner = null;
                    // PointsPerQuestion comes from data[3] and is assigned after the type
                    // branches, so the value from the file is the one stored for every type.
                    AddTest.PointsPerQuestion = Convert.ToDecimal(data[3]);
                    // Every test loaded from a file starts with a multiplier of 1.
                    AddTest.Multiplier = Convert.ToDecimal(1);
                    AddTest.Abbreviation = data[0];

                    // The audit fields take the logged-in user from clsVariables.strUsername and
                    // the local clock; CreatedDate is set only on this add path, so updates keep
                    // the stored one.
                    AddTest.ModifiedBy = Classes.clsVariables.strUsername;
                    AddTest.ModifiedDate = DateTime.Now;
                    AddTest.CreatedDate = DateTime.Now;
                    AddTest.Active = true;
                    // EntityState.New marks the row for insert; the update branch below uses
                    // Modified instead.
                    AddTest.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.New;

                    businessLayer.AddTest(AddTest);
                }
                else
                {
                    //we are updating the test.
                    tblTest thisTest = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID);
                    thisTest.ContestID = intContestID;
                    // "Essay New" is tested before "Essay" because Contains("Essay") is also true
                    // for "Essay New"; in the other order every new-style essay would get the old
                    // type.
                    if (data[0].Contains("Essay New"))
                    {
                        thisTest.TestTypeID = businessLayer.GetTestTypeByName("Essay New").TestTypeID;
                        // On update, a question count of "0" falls back to a per-type default: 2
                        // for either essay type, 10 for interview, 11 for speech and 50 for
                        // objective. Any other value is parsed and used, and total points are
                        // reset to 1000 for every type.
                        if (data[2] == "0")
                            thisTest.NumberOfQuestions = 2;
                        else
                            thisTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                        thisTest.TotalPoints = 1000;
                    }
                    else if (data[0].Contains("Essay"))
                    {
                        thisTest.TestTypeID = businessLayer.GetTestTypeByName("Essay").TestTypeID;
                        if (data[2] == "0")
                            thisTest.NumberOfQuestions = 2;
                        else
                            thisTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                        thisTest.TotalPoints = 1000;
                    }
                    else if (data[0].Contains("Interview"))
                    {
                        thisTest.TestTypeID = businessLayer.GetTestTypeByName("Interview").TestTypeID;
                        if (data[2] == "0")
                            thisTest.NumberOfQuestions = 10;
                        else
                            thisTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                        thisTest.TotalPoints = 1000;
                    }
                    else if (data[0].Contains("Speech"))
                    {
                        thisTest.TestTypeID = businessLayer.GetTestTypeByName("Speech").TestTypeID;
                        if (data[2] == "0")
                            thisTest.NumberOfQuestions = 11;
                        else
                            thisTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                        thisTest.TotalPoints = 1000;
                    }
                    else
                    {
                        thisTest.TestTypeID = businessLayer.GetTestTypeByName("Objective").TestTypeID;
                        if (data[2] == "0")
                            thisTest.NumberOfQuestions = 50;
                        else
                            thisTest.NumberOfQuestions = Convert.ToInt32(data[2]);
                        thisTest.TotalPoints = 1000;
                    }

                    // Name, number, scanner, points per question and multiplier are refreshed from
                    // the line just as on the add path, so every update resets the multiplier to
                    // 1.
                    thisTest.Name = data[0];
                    thisTest.TestNumber = Convert.ToInt32(data[1]);
                    tblScanner thisTblScanner = new tblScanner();
                    thisTblScanner = businessLayer.GetAllScanners().First();
                    thisTest.ScannerID = thisTblScanner.ScannerID;
                    thisTblScanner = null;
                    thisTest.PointsPerQuestion = Convert.ToDecimal(data[3]);
                    thisTest.Multiplier = Convert.ToDecimal(1);
                    thisTest.Abbreviation = data[1];

                    thisTest.ModifiedBy = Classes.clsVariables.strUsername;
                    thisTest.ModifiedDate = DateTime.Now;
                    // Modified makes UpdateTest write the changes to the row fetched above;
                    // CreatedDate is left as stored.
                    thisTest.EntityState = clsPRIRATORScannerDomainModel.Model.EntityState.Modified;

                    businessLayer.UpdateTest(thisTest);
                }

            }
            catch (Exception ex)
            {
                // Only the stack trace goes to the log here; ex.Message is not written.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Tests_Upload  error.  Error = " + ex.StackTrace);
                // HttpContext.Current is null outside an ASP.NET request, so this branch is the
                // desktop program. There the user can skip the bad line with Yes or stop the whole
                // import with No.
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading test " + data[0].ToString() + ".  To continue adding test, click on the Yes button.  To stop the import, press the No button.", "Error on Test Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        // No only sets the shared stop flag; this method stops nothing itself, and
                        // the line counter below still advances.
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    // In a web request there is no prompt: the import is flagged to stop and the
                    // error is rethrown, which also skips the line-counter increment.
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception("There was an error downloading test data. " + ex.Message);
                }
            }
            // Reached after a success and after a desktop error prompt, so the counter counts
            // lines handled, whether or not they loaded.
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Loads one line of answers, and data[0] picks the layout. "E", "I" and "S" lines carry
        /// the student in data[1], the judge in data[3] and answers from data[4]. "T" lines carry
        /// the student and a two-digit test number together in data[1] and answers from data[2].
        /// Any other value is a student number, with the test number in data[1] and answers from
        /// data[11]. The first switch checks that the student exists, and the second stores the
        /// answers.
        /// </summary>
        public static void StudentAnswers_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                // Kept from the first switch so the "T" case of the second switch can reuse the
                // student it already looked up.
                tblStudent thisStudent_Objective = null;

                //data[0] is the team number, indicator that we are loading an essay
                switch (data[0].Trim())
                {
                    case "E":
                        // Only the first four characters of data[1] are used for this check, so
                        // "10012" checks student "1001". A data[1] shorter than four characters
                        // makes Substring throw, and the catch reports the line. The storing step
                        // later looks the student up by the whole data[1].
                        if (businessLayer.GetStudentByNumberNoInclude(data[1].ToString().Substring(0, 4), intContestID) == null)
                        {
                            // When the student is missing, the desktop shows a message and returns
                            // without storing anything. In a web request control falls past this
                            // if to the throw after it, which the catch turns into a stop and a
                            // rethrow.
                            if (HttpContext.Current == null)
                            {
                                MessageBox.Show("Student " + data[1].ToString().Substring(0, 4) +
                                                      " needs to be added to contest.  Add this student to contest",
                                                      "Missing student", MessageBoxButtons.OK);
                                return;
                            }
                        }
                        else
                        {
                            // A known student leaves the switch here, so the throw below is
                            // reached only in the missing-student web case.
                            break;
                        }
                        throw new Exception("Student " + data[1].ToString().Substring(0, 4) +
                                                     " needs to be added to contest.  Add this student to contest");
                    // The interview and speech checks repeat the essay check with their own
                    // letter.
                    case "I":
                        if (businessLayer.GetStudentByNumberNoInclude(data[1].ToString().Substring(0, 4), intContestID) == null)
                        {
                            if (HttpContext.Current == null)
                            {
                                MessageBox.Show("Student " + data[1].ToString().Substring(0, 4) +
                                                      " needs to be added to contest.  Add this student to contest",
                                                      "Missing student", MessageBoxButtons.OK);
                                return;
                            }
                        }
                        else
                        {
                            break;
                        }
                        throw new Exception("Student " + data[1].ToString().Substring(0, 4) +
                                                     " needs to be added to contest.  Add this student to contest");
                    case "S":
                        if (businessLayer.GetStudentByNumberNoInclude(data[1].ToString().Substring(0, 4), intContestID) == null)
                        {
                            if (HttpContext.Current == null)
                            {
                                MessageBox.Show("Student " + data[1].ToString().Substring(0, 4) +
                                                      " needs to be added to contest.  Add this student to contest",
                                                      "Missing student", MessageBoxButtons.OK);
                                return;
                            }
                        }
                        else
                        {
                            break;
                        }
                        throw new Exception("Student " + data[1].ToString().Substring(0, 4) +
                                                     " needs to be added to contest.  Add this student to contest");
                    case "T":
                        // For "T" the student number is everything except the last three
                        // characters of data[1]. For "1001 06", of length 7, Substring(0, 4) gives
                        // "1001", and the last three characters hold the separator and the
                        // two-digit test number.
                        thisStudent_Objective = businessLayer.GetStudentByNumberNoInclude(data[1].ToString().Substring(0, data[1].ToString().Length - 3), intContestID);
                        if (thisStudent_Objective == null)
                        {
                            if (HttpContext.Current == null)
                            {
                                MessageBox.Show("Student " + data[1].ToString().Substring(0, data[1].ToString().Length - 3) +
                                                      " needs to be added to contest.  Add this student to contest",
                                                      "Missing student", MessageBoxButtons.OK);
                                return;
                            }
                        }
                        else
                        {
                            break;
                        }
                        throw new Exception("Student " + data[1].ToString().Substring(0, data[1].ToString().Length - 3) +
                                                     " needs to be added to contest.  Add this student to contest");
                    default:
                        // On default lines data[0] is the student number and data[1] the test
                        // number. Each lookup is dereferenced at once, so an unknown student or
                        // test throws, and the catch reports the line.
                        int intStudentID = businessLayer.GetStudentByNumberNoInclude(data[0], intContestID).StudentID;
                        int intTestNumber = Convert.ToInt32(data[1].ToString().Trim());
                        int intTestID = businessLayer.GetTestByNumberandContestID(intTestNumber, intContestID).TestID;
                        // The test's question count decides how many answer columns are read,
                        // starting at data[11]. A line with fewer than 11 plus that count columns
                        // throws IndexOutOfRangeException partway through, after the earlier
                        // questions are already saved.
                        int intTestQuestions = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                        for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                        {
                            // Questions are numbered from 1 while the loop index starts at 0. An
                            // existing answer row for the same student, test and question is
                            // updated in place; otherwise a new one is built, so loading the same
                            // line again updates rather than adds.
                            tblAnswer thisTblAnswer = businessLayer.GetByStudentandTestandQuestion(intStudentID, intTestID, intIndex + 1);
                            if (thisTblAnswer == null)
                            {
                                thisTblAnswer = new tblAnswer();
                                thisTblAnswer.EntityState = EntityState.New;
                                thisTblAnswer.Active = true;
                                thisTblAnswer.CreatedDate = DateTime.Now;
                                thisTblAnswer.StudentID = intStudentID;
                                thisTblAnswer.TestID = intTestID;
                                thisTblAnswer.QuestionNumber = (intIndex + 1);
                            }
                            else
                            {
                                thisTblAnswer.EntityState = EntityState.Modified;
                            }

                            // Answers are trimmed; index 0 reads data[11] and index 9 reads
                            // data[20].
                            thisTblAnswer.Answer = data[11 + intIndex].ToString().Trim();
                            thisTblAnswer.ModifiedBy = Classes.clsVariables.strUsername;
                            thisTblAnswer.ModifiedDate = DateTime.Now;

                            // The state set above picks the call: Modified rows go to UpdateAnswer
                            // and new ones to AddAnswer.
                            if (thisTblAnswer.EntityState == EntityState.Modified)
                                businessLayer.UpdateAnswer(thisTblAnswer);
                            else
                                businessLayer.AddAnswer(thisTblAnswer);
                        }

                        break;
                }
                // This switch has no default section, so default lines were fully handled above;
                // only E, I, S and T lines store answers here.
                switch (data[0].Trim())
                {
                    case "E":
                        //essay
                        tblStudent thisStudent = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID);
                        var essayType = businessLayer.GetTestTypeByName("Essay");
                        int TestTypeID_Essay = essayType != null ? essayType.TestTypeID : 0;
                        // The contest may hold an old "Essay" test or an "Essay New" test. The old
                        // type is used only when it exists and the contest has a test of it;
                        // otherwise the "Essay New" type is taken and checked on the next line.
                        if (essayType == null || businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID_Essay, intContestID) == null)
                        {
                            TestTypeID_Essay = businessLayer.GetTestTypeByName("Essay New").TestTypeID;
                        }
                        // When the contest has no essay test of either type, the desktop shows a
                        // message and returns; a web request throws, and the catch stops the
                        // import.
                        if (businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID_Essay, intContestID) == null)
                        {
                            if (HttpContext.Current == null)
                            {
                                MessageBox.Show("Essay (or essay new) needs to be added to contest.  Add Essay to Contest",
                                                      "Missing Essay", MessageBoxButtons.OK);
                                return;
                            }
                            else
                            {
                                throw new Exception("Essay needs to be added to contest.  Add Essay to contest");
                            }
                        }

                        tblTest thisTest_Essay = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID_Essay, intContestID);
                        // data[3] is the judge number. Each judge has a separate set of answer
                        // rows for the same student and test, so lines from several judges for one
                        // student are stored side by side.
                        int intJudge = Convert.ToInt32(data[3]);
                        int intTestQuestions = businessLayer.GetTestQuestionNumbers(thisTest_Essay.TestID).NumberOfQuestions;
                        // The answer for question n is read from data[3 + n], so a 10-question
                        // essay reads data[4] through data[13].
                        for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                        {
                            // The lookup key includes the judge, so a repeated line for the same
                            // student, test and judge updates that judge's earlier rows instead of
                            // adding new ones.
                            tblAnswerEssay thisAnswerEssay = businessLayer.GetAnsEssayByStudentandTestandQuestionandJudge(thisStudent.StudentID, thisTest_Essay.TestID, intJudge, intIndex + 1);

                            if (thisAnswerEssay == null)
                            {
                                thisAnswerEssay = new tblAnswerEssay();
                                thisAnswerEssay.EntityState = EntityState.New;
                                thisAnswerEssay.Active = true;
                                thisAnswerEssay.CreatedDate = DateTime.Now;
                                thisAnswerEssay.JudgeNumber = intJudge;
                                thisAnswerEssay.StudentID = thisStudent.StudentID;
                                thisAnswerEssay.TestID = thisTest_Essay.TestID;
                                thisAnswerEssay.QuestionNumber = (intIndex + 1);
                            }
                            else
                            {
                                thisAnswerEssay.EntityState = EntityState.Modified;
                            }

                            thisAnswerEssay.Answer = data[4 + intIndex].ToString().Trim();
                            thisAnswerEssay.ModifiedBy = Classes.clsVariables.strUsername;
                            thisAnswerEssay.ModifiedDate = DateTime.Now;

                            if (thisAnswerEssay.EntityState == EntityState.Modified)
                                businessLayer.UpdateAnswerEssay(thisAnswerEssay);
                            else
                                businessLayer.AddAnswerEssay(thisAnswerEssay);
                        }
                        break;
                    case "I":
                        //interview
                        tblStudent thisStudent1 = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID);
                        // The interview and speech cases follow the essay steps without a fallback
                        // type or a missing-test message. A contest without an interview test
                        // fails when TestID is read, and the catch reports the line.
                        int TestTypeID_Interview = businessLayer.GetTestTypeByName("Interview").TestTypeID;
                        tblTest thisTest_Interview = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID_Interview, intContestID);

                        // intJudge and intTestQuestions are the locals declared in the essay case.
                        // C# scopes switch-section locals to the whole switch block, so they are
                        // reused here with new values.
                        intJudge = Convert.ToInt32(data[3]);
                        intTestQuestions = businessLayer.GetTestQuestionNumbers(thisTest_Interview.TestID).NumberOfQuestions;
                        for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                        {
                            tblAnswerInterview thisAnswerInterview = businessLayer.GetAnsInterviewByStudentandTestandQuestionandJudge(thisStudent1.StudentID, thisTest_Interview.TestID, intJudge, intIndex + 1);

                            if (thisAnswerInterview == null)
                            {
                                thisAnswerInterview = new tblAnswerInterview();
                                thisAnswerInterview.EntityState = EntityState.New;
                                thisAnswerInterview.Active = true;
                                thisAnswerInterview.CreatedDate = DateTime.Now;
                                thisAnswerInterview.JudgeNumber = intJudge;
                                thisAnswerInterview.StudentID = thisStudent1.StudentID;
                                thisAnswerInterview.TestID = thisTest_Interview.TestID;
                                thisAnswerInterview.QuestionNumber = (intIndex + 1);
                            }
                            else
                            {
                                thisAnswerInterview.EntityState = EntityState.Modified;
                            }

                            thisAnswerInterview.Answer = data[4 + intIndex].ToString().Trim();
                            thisAnswerInterview.ModifiedBy = Classes.clsVariables.strUsername;
                            thisAnswerInterview.ModifiedDate = DateTime.Now;

                            if (thisAnswerInterview.EntityState == EntityState.Modified)
                                businessLayer.UpdateAnswerInterview(thisAnswerInterview);
                            else
                                businessLayer.AddAnswerInterview(thisAnswerInterview);
                        }
                        break;
                    case "S":
                        //speech
                        tblStudent thisStudent2 = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID);
                        int TestTypeID_Speech = businessLayer.GetTestTypeByName("Speech").TestTypeID;
                        tblTest thisTest_Speech = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID_Speech, intContestID);

                        intJudge = Convert.ToInt32(data[3]);
                        intTestQuestions = businessLayer.GetTestQuestionNumbers(thisTest_Speech.TestID).NumberOfQuestions;
                        for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                        {
                            tblAnswerSpeech thisAnswerSpeech = businessLayer.GetAnsSpeechByStudentandTestandQuestionandJudge(thisStudent2.StudentID, thisTest_Speech.TestID, intJudge, intIndex + 1);

                            if (thisAnswerSpeech == null)
                            {
                                thisAnswerSpeech = new tblAnswerSpeech();
                                thisAnswerSpeech.EntityState = EntityState.New;
                                thisAnswerSpeech.Active = true;
                                thisAnswerSpeech.CreatedDate = DateTime.Now;
                                thisAnswerSpeech.JudgeNumber = intJudge;
                                thisAnswerSpeech.StudentID = thisStudent2.StudentID;
                                thisAnswerSpeech.TestID = thisTest_Speech.TestID;
                                thisAnswerSpeech.QuestionNumber = (intIndex + 1);
                            }
                            else
                            {
                                thisAnswerSpeech.EntityState = EntityState.Modified;
                            }

                            // The speech values are stored trimmed here, without the "0-" rewrite
                            // that AnswerSpeech_Upload applies.
                            thisAnswerSpeech.Answer = data[4 + intIndex].ToString().Trim();
                            thisAnswerSpeech.ModifiedBy = Classes.clsVariables.strUsername;
                            thisAnswerSpeech.ModifiedDate = DateTime.Now;

                            if (thisAnswerSpeech.EntityState == EntityState.Modified)
                                businessLayer.UpdateAnswerSpeech(thisAnswerSpeech);
                            else
                                businessLayer.AddAnswerSpeech(thisAnswerSpeech);
                        }
                        break;
                    case "T":
                        // The first switch leaves the "T" case only through break when the student
                        // exists, so thisStudent_Objective is non-null here.
                        int intStudentID = thisStudent_Objective.StudentID;
                        string strObjectiveAnswer = "";
                        // The test number is the last two characters of data[1], trimmed and
                        // parsed: "1001 06" gives 6, and "1001  7" gives " 7", trimmed to 7.
                        int intTestNumber = Convert.ToInt32(data[1].ToString().Substring(data[1].ToString().Length - 2, 2).Trim());
                        // For an unknown test number the desktop asks whether to go on. No stops
                        // the import, and because this return skips the end of the method, the
                        // line counter is advanced here.
                        if (businessLayer.GetTestByNumberandContestID(intTestNumber, intContestID) == null)
                        {
                            if (HttpContext.Current == null)
                            {
                                if (MessageBox.Show("Test Number " + intTestNumber.ToString() + " does not exits.  To continue adding objective answers, click on the Yes button.  To stop the import, press the No button.", "Error on Student Answers Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                                {
                                    clsVariables.boolUpload_StopDownload = true;
                                    clsVariables.intUpload_Line++;
                                    return;
                                }
                            }
                            else
                            {
                                throw new Exception("Test Number " + intTestNumber.ToString() + " does not exits.");
                            }
                        }
                        int intTestID = businessLayer.GetTestByNumberandContestID(intTestNumber, intContestID).TestID;
                        intTestQuestions = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;
                        strObjectiveAnswer = "";
                        // Builds one comma-separated string with one entry per question, padding
                        // with empty entries when the line has fewer answer columns than
                        // questions. For 3 questions and data = {"T", "1001 06", "A", "B"}, index
                        // 0 gives "A,", index 1 gives "A,B,", and index 2 adds nothing, which
                        // leaves "A,B,".
                        for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                        {
                            if (data.Count() > (2 + intIndex))
                            {
                                strObjectiveAnswer = strObjectiveAnswer + data[2 + intIndex].ToString().Trim();
                                // A comma follows every entry but the last, so n questions give n
                                // - 1 commas whether or not the columns were present.
                                if (intIndex + 1 <= intTestQuestions - 1)
                                { strObjectiveAnswer = strObjectiveAnswer + ","; }
                            }
                            else
                            {
                                //there not enough questions -- it needs to be filled in with some kind of value
                                strObjectiveAnswer = strObjectiveAnswer + "";
                                if (intIndex + 1 <= intTestQuestions - 1)
                                { strObjectiveAnswer = strObjectiveAnswer + ","; }
                            }
                        }
                        // The joined string goes to stp_Insert_Answers_Objective in one call with
                        // the student, the test and the user name; unlike the other cases, no
                        // per-question rows are built in this method.
                        businessLayer.stp_Insert_Answers_Objective(intStudentID, intTestID, Classes.clsVariables.strUsername, strObjectiveAnswer);
                        break;
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "StudentAnswers_Upload  error.  Error = " + ex.StackTrace);
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading student answers: " + data[1].ToString() + ".  To continue adding student answers, click on the Yes button.  To stop the import, press the No button.", "Error on Student Answers Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    // The web path rethrows only ex.Message, so the stack trace is kept only in
                    // the log.
                    throw new Exception(ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Loads one judge's essay scores for one student. data[0] must be "E", data[1] is the
        /// student number, data[3] the judge number, and data[4] onward holds one answer per
        /// question of the contest's essay test. The scores go to the database as one comma-joined
        /// string.
        /// </summary>
        public static void AnswerEssay_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;
                //data[0] is the team number, indicator that we are loading an essay
                if (data[0].Trim() != "E")
                {
                    // A line of the wrong type stops the whole import instead of being skipped.
                    // The desktop shows a message, sets the stop flag and returns without
                    // advancing the line counter; a web request throws, and the catch sets the
                    // flag and rethrows.
                    if (HttpContext.Current == null)
                    {
                        MessageBox.Show("Essay text file is in wrong format.  The first column should contain T.",
                                                       "Invalid format", MessageBoxButtons.OK);
                    }
                    else
                    {
                        throw new Exception("Essay text file is in wrong format.  The first column should contain T.");
                    }
                    clsVariables.boolUpload_StopDownload = true;
                    return;                    
                    
                    
                }

                //get Student
                if (businessLayer.GetStudentByNumberNoInclude(data[1], intContestID) == null)
                { throw new Exception("Student not found"); }

                //get Test Type for Essay
                if (businessLayer.GetTestTypeByName("Essay") == null && businessLayer.GetTestTypeByName("Essay New") == null)
                { throw new Exception("Essay not found"); }


                // The student and essay type were checked above, so these lookups repeat them only
                // to read their IDs; a missing student or type has already thrown a message that
                // the catch reports.
                int intStudentID = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID).StudentID;
                var essayType = businessLayer.GetTestTypeByName("Essay");
                int TestTypeID = essayType != null ? essayType.TestTypeID : 0;
                int intTestID = 0;
                // The old "Essay" type wins when the contest has a test of it; otherwise the
                // contest's "Essay New" test is used.
                if (essayType != null && businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID, intContestID) != null)
                {
                    intTestID = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID, intContestID).TestID;
                }
                else
                {
                    TestTypeID = businessLayer.GetTestTypeByName("Essay New").TestTypeID;
                    intTestID = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID, intContestID).TestID;
                }
                // The judge number must be numeric; Convert.ToInt32 throws on anything else, and
                // the catch reports the line.
                int intJudgeNumber = Convert.ToInt32(data[3]);
                int intTestQuestions = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                string strEssayAnswer = "";
                // Answers are trimmed and joined with commas, one per question, so 10 questions
                // read data[4] through data[13] and give nine commas. A line shorter than 4 plus
                // the question count throws IndexOutOfRangeException before anything is stored.
                for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                {
                    strEssayAnswer = strEssayAnswer + data[4 + intIndex].ToString().Trim();
                    if (intIndex + 1 <= intTestQuestions - 1)
                    { strEssayAnswer = strEssayAnswer + ","; }
                }
                // A single call to stp_Insert_Answers_Essay passes the student, test, judge, user
                // name and joined answers. Nothing is written before this point, so a failing line
                // stores none of its answers.
                businessLayer.stp_Insert_Answers_Essay(intStudentID, intTestID, intJudgeNumber, Classes.clsVariables.strUsername, strEssayAnswer);

                
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading data.  Error = Message: " + ex.Message + " - Stacktrace: " + ex.StackTrace + " - data array: " + data.ToString());
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading essay for student " + data[1].ToString() + ".  To continue adding essay, click on the Yes button.  To stop the import, press the No button.", 
                        "Error on Essay Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    // The web error is prefixed with data[1], so the message names the student of
                    // the failing line.
                    throw new Exception(data[1].ToString() + " - " + ex.Message);
                    
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Follows the AnswerEssay_Upload steps for lines marked "S". It uses the contest's single
        /// "Speech" test type with no fallback, and it rewrites each answer before joining.
        /// </summary>
        public static void AnswerSpeech_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;
                //data[0] is the team number, indicator that we are loading a speech
                if (data[0].Trim() != "S")
                {
                    if (HttpContext.Current == null)
                    {
                        MessageBox.Show("Speech text file is in wrong format.  The first column should contain S.",
                                                       "Invalid format", MessageBoxButtons.OK);
                    }
                    else
                    {
                        throw new Exception("Speech text file is in wrong format.  The first column should contain S.");
                    }
                    clsVariables.boolUpload_StopDownload = true; 
                    return;
                }

                //get Student
                if (businessLayer.GetStudentByNumberNoInclude(data[1], intContestID) == null)
                { throw new Exception("Student not found"); }

                //get Test Type for Speech
                if (businessLayer.GetTestTypeByName("Speech") == null)
                { throw new Exception("Speech not found"); }


                int intStudentID = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID).StudentID;
                int TestTypeID = businessLayer.GetTestTypeByName("Speech").TestTypeID;
                // The contest must hold a speech test; a contest without one fails when TestID is
                // read, and the catch reports the line.
                int intTestID = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID, intContestID).TestID;
                int intJudgeNumber = Convert.ToInt32(data[3]);
                int intTestQuestions = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                string strSpeechAnswer = "";
                for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                {
                    // Every "0-" in an answer is turned into "-0" before trimming, so "10-"
                    // becomes "1-0" and "0-5" becomes "-05"; values without "0-" pass unchanged.
                    strSpeechAnswer = strSpeechAnswer + data[4 + intIndex].ToString().Replace("0-", "-0").Trim();
                    if (intIndex + 1 <= intTestQuestions - 1)
                    { strSpeechAnswer = strSpeechAnswer + ","; }
                }
                // All of this judge's speech answers for the student and test go out in one
                // stp_Insert_Answers_Speech call.
                businessLayer.stp_Insert_Answers_Speech(intStudentID, intTestID, intJudgeNumber, Classes.clsVariables.strUsername, strSpeechAnswer);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading data.  Error = Message: " + ex.Message + " - Stacktrace: " + ex.StackTrace + " - data array: " + data.ToString());
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading speech for student " + data[1].ToString() +
                                                  ".  To continue adding speech, click on the Yes button.  To stop the import, press the No button.", 
                                                  "Error on Speech Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception(data[1].ToString() + " - " + ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Interview counterpart of AnswerEssay_Upload: data[0] must be "I", the contest's
        /// "Interview" test supplies the question count, and the joined answers go to
        /// stp_Insert_Answers_Interview.
        /// </summary>
        public static void AnswerInterview_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;
                //data[0] is the team number, indicator that we are loading an interview
                if (data[0].Trim() != "I")
                {
                    // The desktop branch sets the stop flag and returns without advancing the line
                    // counter; the web branch throws into the catch, which sets the flag and
                    // rethrows.
                    if (HttpContext.Current == null)
                    {
                        MessageBox.Show("Interview text file is in wrong format.  The first column should contain I.",
                                                       "Invalid format", MessageBoxButtons.OK);
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                    else
                    {
                        throw new Exception("Interview text file is in wrong format.  The first column should contain I.");
                    }

                    return;
                }

                //get Student
                if (businessLayer.GetStudentByNumberNoInclude(data[1], intContestID) == null)
                { throw new Exception("Student not found"); }

                //get Test Type for Interview
                if (businessLayer.GetTestTypeByName("Interview") == null)
                { throw new Exception("Interview not found"); }


                int intStudentID = businessLayer.GetStudentByNumberNoInclude(data[1], intContestID).StudentID;
                int TestTypeID = businessLayer.GetTestTypeByName("Interview").TestTypeID;
                int intTestID = businessLayer.GetTestIDByTestTypeIDandContestID(TestTypeID, intContestID).TestID;
                int intJudgeNumber = Convert.ToInt32(data[3]);
                int intTestQuestions = businessLayer.GetTestQuestionNumbers(intTestID).NumberOfQuestions;

                string strInterviewAnswer = "";
                for (int intIndex = 0; intIndex <= (intTestQuestions - 1); intIndex++)
                {
                    // Trimmed answers from data[4] onward are joined with one comma between
                    // neighbours, giving as many entries as the test has questions.
                    strInterviewAnswer = strInterviewAnswer + data[4 + intIndex].ToString().Trim();
                    if (intIndex + 1 <= intTestQuestions - 1)
                    { strInterviewAnswer = strInterviewAnswer + ","; }
                }
                businessLayer.stp_Insert_Answers_Interview(intStudentID, intTestID, intJudgeNumber, Classes.clsVariables.strUsername, strInterviewAnswer);
            }
            catch (Exception ex)
            {
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading interview for student " + data[1].ToString() +
                                                  ".  To continue adding interview, click on the Yes button.  To stop the import, press the No button.", 
                                                  "Error on Interview Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception(data[1].ToString() + " - " + ex.Message);
 
                }
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "There was an error loading data.  Error = Message: " + ex.Message + " - Stacktrace: " + ex.StackTrace + " - data array: " + data.ToString());
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Loads the answer key of one objective test from an AnswerKey.csv line. data[1] is the
        /// test number, data[2] to data[4] hold the test's count and points, and data[5] onward
        /// gives the answers to questions 1, 2 and so on. Lines for tests of any other type are
        /// passed over without a message, and the line counter still advances.
        /// </summary>
        public static void TestAnswerKey_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                //make sure the test type is of the correct type
                if (businessLayer.GetTestTypeByID(businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestTypeID).Name == "Objective")
                {
                    // The add path inserts a key row for every question without looking for
                    // existing ones; ImportExistsCheck chose it because no answers were found
                    // under the test's ID.
                    if (clsVariables.boolUpload_AnswerKeyAdd)
                    {
                        //loop through the test question numbers for the test and add the new answer key
                        for (int intIndex = 1; intIndex <= businessLayer.GetTestQuestionNumbers(businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestID).NumberOfQuestions; intIndex++)
                        {
                            tblAnswerKey thisAnswerKey = new tblAnswerKey();
                            thisAnswerKey.TestID = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestID;
                            thisAnswerKey.QuestionNumber = intIndex;
                            // Question intIndex reads data[4 + intIndex], so question 1 is data[5]
                            // and question 50 is data[54]; the value is stored untrimmed.
                            thisAnswerKey.Answer = data[4 + intIndex];
                            thisAnswerKey.Active = true;
                            thisAnswerKey.CreatedDate = DateTime.Now;
                            thisAnswerKey.ModifiedBy = Classes.clsVariables.strUsername;
                            thisAnswerKey.ModifiedDate = DateTime.Now;
                            thisAnswerKey.EntityState = EntityState.New;
                            businessLayer.AddAnswerKey(thisAnswerKey);
                        }
                    }
                    else
                    {
                        //loop through the test question numbers for the test and update existing answer key
                        int intQuestions = businessLayer.GetTestQuestionNumbers(businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestID).NumberOfQuestions;
                        // The update path handles each question on its own: an existing key row is
                        // modified and a missing one is created, so a key that had fewer questions
                        // than the test is filled out.
                        for (int intIndex = 1; intIndex <= intQuestions; intIndex++)
                        {
                            tblAnswerKey thisAnswerKey = businessLayer.GetAnswerKeyByTestIDandQuestion(businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestID, intIndex);
                            if (thisAnswerKey == null)
                            {
                                thisAnswerKey = new tblAnswerKey();
                                thisAnswerKey.TestID = thisAnswerKey.TestID = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(data[1]), intContestID).TestID;
                                thisAnswerKey.EntityState = EntityState.New;
                                thisAnswerKey.CreatedDate = DateTime.Now;
                            }
                            else
                            {
                                thisAnswerKey.EntityState = EntityState.Modified;
                            }
                            thisAnswerKey.QuestionNumber = intIndex;
                            thisAnswerKey.Answer = data[4 + intIndex];
                            thisAnswerKey.Active = true;
                            thisAnswerKey.ModifiedBy = Classes.clsVariables.strUsername;
                            thisAnswerKey.ModifiedDate = DateTime.Now;
                            if (thisAnswerKey.EntityState == EntityState.New)
                                businessLayer.AddAnswerKey(thisAnswerKey);
                            else
                                businessLayer.UpdateAnswerKey(thisAnswerKey);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "TestAnswerKey_Upload  error.  Error = " + ex.StackTrace);
                if (HttpContext.Current == null)
                { 
                    if (MessageBox.Show("There was an error uploading test number " + data[1].ToString() +
                                                  ".  To continue adding answer keys, click on the Yes button.  To stop the import, press the No button.", 
                                                  "Error on Interview Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception(ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }


        /// <summary>
        /// Sets the Add flag of the upload type whose flag the caller has just set: true when the
        /// line's team (data[0]), coach (team data[0] and name), student (data[0]), test (number
        /// data[1]) or answer key is not yet in the contest, so the upload that follows inserts it;
        /// false, so it updates the existing row.
        /// </summary>
        public static void ImportExistsCheck(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                // Each Add flag is computed only when its upload type's switch is on; the flags of
                // other types keep their earlier values.
                if (clsVariables.boolUpload_Teams)
                    clsVariables.boolUpload_TeamAdd = businessLayer.GetTeamByNumber(data[0].Trim(), intContestID) == null;
                // Coaches are keyed by team number plus "first last", built as Coach_Upload builds
                // it, so a line whose name differs from the stored one is treated as a new coach.
                if (clsVariables.boolUpload_Coaches)
                    clsVariables.boolUpload_CoachAdd = businessLayer.GetByCoachNumberandNameandContestID(data[0].Trim(), (data[1].Trim() + " " + data[2].Trim()).Trim(), intContestID) == null;
                // A student is looked up by the trimmed number in data[0], the same key
                // Student_Upload uses on update.
                if (clsVariables.boolUpload_Student)
                    clsVariables.boolUpload_StudentAdd = businessLayer.GetStudentByNumberNoInclude(data[0].Trim(), intContestID) == null;
                // A test number that is not numeric finds no test, so the line goes to the add path,
                // whose own error prompt reports it.
                int intTestNumber = 0;
                if (clsVariables.boolUpload_Tests || clsVariables.boolUpload_AnswerKey)
                    int.TryParse(data[1], out intTestNumber);
                if (clsVariables.boolUpload_Tests)
                    clsVariables.boolUpload_TestAdd = businessLayer.GetTestByNumberandContestID(intTestNumber, intContestID) == null;
                if (clsVariables.boolUpload_AnswerKey)
                {
                    tblTest thisTest = businessLayer.GetTestByNumberandContestID(intTestNumber, intContestID);
                    // The answer key counts as absent when the test is missing or
                    // GetAnswerByTestID finds nothing for it; the null test is checked first, so
                    // TestID is never read from null.
                    clsVariables.boolUpload_AnswerKeyAdd = thisTest == null || businessLayer.GetAnswerByTestID(thisTest.TestID) == null;
                }
            }
            catch (Exception ex)
            {
                // Unlike the upload methods, there is no prompt or skip here: a lookup failure is
                // logged and surfaces as one fixed message, without ex.Message.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "ImportExistsCheck error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error checking if the import data exists");
            }
        }

        /// <summary>
        /// Each line is one team: data[0] number, data[1] school name, data[2] address 1, data[3]
        /// address 2, data[4] city, data[5] state, data[6] zip code, data[7] division, data[8]
        /// category, data[9] region, data[10] can score and data[11] can bump medal winner (both
        /// optional, True when left out). A division or category the contest lacks is added. The
        /// Add/Update choice comes from clsVariables.boolUpload_TeamAdd.
        /// </summary>
        public static void Team_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                tblTeam thisTeam;
                // New teams get the contest, active flag and creation time; existing teams are
                // fetched by number and keep their stored values for any field not set below.
                if (clsVariables.boolUpload_TeamAdd)
                {
                    thisTeam = new tblTeam();
                    thisTeam.ContestID = intContestID;
                    // New teams are not international: the team form's default country.
                    thisTeam.Country = "US";
                    thisTeam.Active = true;
                    thisTeam.CreatedDate = DateTime.Now;
                    thisTeam.EntityState = EntityState.New;
                }
                else
                {
                    // If the team is not found here, thisTeam is null and setting EntityState
                    // throws into the catch.
                    thisTeam = businessLayer.GetTeamByNumber(data[0].Trim(), intContestID);
                    thisTeam.EntityState = EntityState.Modified;
                }

                thisTeam.TeamNumber = data[0].Trim();
                thisTeam.Name = data[1].Trim();
                thisTeam.Address1 = data[2].Trim();
                thisTeam.Address2 = data[3].Trim();
                thisTeam.City = data[4].Trim();
                // The file's state column is stored in the Providence field.
                thisTeam.Providence = data[5].Trim();
                thisTeam.PostalCode = data[6].Trim();
                // Division and category names are resolved to IDs in this contest, and any that
                // are missing are added, so a new spelling in the file creates a new division
                // instead of failing.
                thisTeam.DivisionID = intImport_DivisionID(data[7].Trim(), intContestID);
                thisTeam.CategoryID = intImport_CategoryID(data[8].Trim(), intContestID);
                thisTeam.Region = data[9].Trim();
                // Both medal flags default to true when the column is absent or blank; otherwise
                // Convert.ToBoolean parses it without regard to case, so "false" gives false and
                // "no" throws FormatException into the catch. The length test comes first, so
                // data[10] is never read past the end.
                thisTeam.CanMedal = data.Length <= 10 || data[10].Trim() == "" || Convert.ToBoolean(data[10].Trim());
                thisTeam.CanBumpMedalWinner = data.Length <= 11 || data[11].Trim() == "" || Convert.ToBoolean(data[11].Trim());
                thisTeam.ModifiedBy = Classes.clsVariables.strUsername;
                thisTeam.ModifiedDate = DateTime.Now;

                if (thisTeam.EntityState == EntityState.New)
                    businessLayer.AddTeam(thisTeam);
                else
                    businessLayer.UpdateTeam(thisTeam);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Team_Upload  error.  Error = " + ex.StackTrace);
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading team " + data[0].ToString() + ".  To continue adding teams, click on the Yes button.  To stop the import, press the No button.", "Error on Team Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception("There was an error downloading team data. " + ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Each line is one coach: data[0] team number, data[1] first name, data[2] last name,
        /// data[3] email, data[4] phone, data[5] extension, data[6] fax and data[7] website, which
        /// has no column to go to. The name is stored as "first last", and the coach number is the
        /// team's number, the number GetByCoachNumberandNameandContestID looks coaches up by. The
        /// Add/Update choice comes from clsVariables.boolUpload_CoachAdd.
        /// </summary>
        public static void Coach_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                // The name is built exactly as ImportExistsCheck builds its lookup key, so the
                // add-or-update choice and the update lookup agree. Because of the outer Trim, a
                // blank last name gives just the first name.
                string strName = (data[1].Trim() + " " + data[2].Trim()).Trim();
                tblCoach thisCoach;
                if (clsVariables.boolUpload_CoachAdd)
                {
                    thisCoach = new tblCoach();
                    // A new coach needs its team already in the contest; a missing team throws
                    // into the catch.
                    thisCoach.TeamID = businessLayer.GetTeamByNumber(data[0].Trim(), intContestID).TeamID;
                    thisCoach.Active = true;
                    thisCoach.CreatedDate = DateTime.Now;
                    thisCoach.EntityState = EntityState.New;
                }
                else
                {
                    thisCoach = businessLayer.GetByCoachNumberandNameandContestID(data[0].Trim(), strName, intContestID);
                    thisCoach.EntityState = EntityState.Modified;
                }

                // CoachNumber is set to the team number on both paths.
                thisCoach.CoachNumber = data[0].Trim();
                thisCoach.Name = strName;
                thisCoach.Email = data[3].Trim();
                thisCoach.PhoneNumber = data[4].Trim();
                thisCoach.Ext = data[5].Trim();
                thisCoach.Fax = data[6].Trim();
                thisCoach.ModifiedBy = Classes.clsVariables.strUsername;
                thisCoach.ModifiedDate = DateTime.Now;

                if (thisCoach.EntityState == EntityState.New)
                    businessLayer.AddtblCoach(thisCoach);
                else
                    businessLayer.UpdatetblCoach(thisCoach);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Coach_Upload  error.  Error = " + ex.StackTrace);
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading coach " + data[1].ToString() + " " + data[2].ToString() + ".  To continue adding coaches, click on the Yes button.  To stop the import, press the No button.", "Error on Coach Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception("There was an error downloading coach data. " + ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        /// <summary>
        /// Each line is one student: data[0] student number, data[1] team number, data[2] first
        /// name, data[3] last name, data[4] speech room, data[5] speech time, data[6] interview
        /// room, data[7] interview time, data[8] testing room, data[9] test seat, data[10] essay
        /// room, data[11] HSV (class), data[12] grade, data[13] transcript, data[14] permission,
        /// data[15] code of conduct, data[16] activity form, which has no column to go to, and
        /// data[17] pronunciation (optional). Rooms are found by room number and test type, the
        /// class by name; missing ones are added, and an empty room or time is left unset. The
        /// Add/Update choice comes from clsVariables.boolUpload_StudentAdd.
        /// </summary>
        public static void Student_Upload(string[] data, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                tblStudent thisStudent;
                if (clsVariables.boolUpload_StudentAdd)
                {
                    // New students start as the student form starts them: active, counted and able
                    // to medal, status 1.
                    thisStudent = new tblStudent();
                    thisStudent.StatusID = 1;
                    thisStudent.IsActive = true;
                    thisStudent.CountScore = true;
                    thisStudent.CanMedal = true;
                    thisStudent.Active = true;
                    thisStudent.CreatedDate = DateTime.Now;
                    thisStudent.EntityState = EntityState.New;
                }
                else
                {
                    // On the update path, fields such as StatusID and CanMedal are not touched, so
                    // an update keeps their stored values.
                    thisStudent = businessLayer.GetStudentByNumberNoInclude(data[0].Trim(), intContestID);
                    thisStudent.EntityState = EntityState.Modified;
                }

                thisStudent.StudentNumber = data[0].Trim();
                // The team must exist in the contest, and the student is moved to that team on
                // every update.
                thisStudent.TeamID = businessLayer.GetTeamByNumber(data[1].Trim(), intContestID).TeamID;
                thisStudent.FirstName = data[2].Trim();
                thisStudent.LastName = data[3].Trim();
                // Each room column is matched by room number within its own test type, so the same
                // number can name different rooms for speech, interview, testing and essay; a
                // blank column gives null.
                thisStudent.SpeechRoomID = intImport_RoomID(data[4].Trim(), "Speech", intContestID);
                // A blank time is stored as null. Convert.ToDateTime on a time-only value such as
                // "17:00:00" fills in today's date.
                thisStudent.SpeechTime = data[5].Trim() == "" ? (DateTime?)null : Convert.ToDateTime(data[5].Trim());
                thisStudent.InterviewRoomID = intImport_RoomID(data[6].Trim(), "Interview", intContestID);
                thisStudent.InterviewTime = data[7].Trim() == "" ? (DateTime?)null : Convert.ToDateTime(data[7].Trim());
                thisStudent.TestingRoomID = intImport_RoomID(data[8].Trim(), "Objective", intContestID);
                // A blank seat or grade is stored as 0 instead of being left empty.
                thisStudent.SeatNumber = data[9].Trim() == "" ? 0 : Convert.ToInt32(data[9].Trim());
                // Essay rooms are kept under the "Essay" type, as the student form lists them.
                thisStudent.EssayRoomID = intImport_RoomID(data[10].Trim(), "Essay", intContestID);
                // The HSV column is the class name, and a class the contest lacks is added.
                thisStudent.ClassID = intImport_ClassID(data[11].Trim(), intContestID);
                thisStudent.GradeLevel = data[12].Trim() == "" ? 0 : Convert.ToInt32(data[12].Trim());
                // Convert.ToBoolean accepts only true or false text in any case; anything else, a
                // blank included, throws into the catch. strVerifyStudentData checks these three
                // columns with bool.TryParse first.
                thisStudent.Transcript = Convert.ToBoolean(data[13].Trim());
                thisStudent.Permission = Convert.ToBoolean(data[14].Trim());
                thisStudent.ConductCode = Convert.ToBoolean(data[15].Trim());
                // Pronunciation is read only when an eighteenth column exists, so otherwise the
                // stored value stays; data[16] is never read.
                if (data.Length > 17)
                    thisStudent.Pronunciation = data[17].Trim();
                thisStudent.ModifiedBy = Classes.clsVariables.strUsername;
                thisStudent.ModifiedDate = DateTime.Now;

                if (thisStudent.EntityState == EntityState.New)
                    businessLayer.AddStudent(thisStudent);
                else
                    businessLayer.UpdateStudent(thisStudent);
            }
            catch (Exception ex)
            {
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Student_Upload  error.  Error = " + ex.StackTrace);
                if (HttpContext.Current == null)
                {
                    if (MessageBox.Show("There was an error uploading student " + data[0].ToString() + ".  To continue adding students, click on the Yes button.  To stop the import, press the No button.", "Error on Student Upload", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Classes.clsVariables.boolUpload_StopDownload = true;
                    }
                }
                else
                {
                    Classes.clsVariables.boolUpload_StopDownload = true;
                    throw new Exception("There was an error downloading student data. " + ex.Message);
                }
            }
            Classes.clsVariables.intUpload_Line++;
        }

        // The lookups below find a division, category, class or room of the contest by name (a
        // room by room number and test type) and add it when the contest has none.
        private static int intImport_DivisionID(string strName, int intContestID)
        {
            // Looks the name up in this contest. When nothing matches, a new active division is
            // added with that name, and the returned ID is read from the same object after the
            // add.
            tblDivision thisDivision = businessLayer.GetDivisionIDByName(strName, intContestID);
            if (thisDivision == null)
            {
                thisDivision = new tblDivision { ContestID = intContestID, Name = strName, Active = true, CreatedDate = DateTime.Now,
                    ModifiedBy = clsVariables.strUsername, ModifiedDate = DateTime.Now, EntityState = EntityState.New };
                businessLayer.AddtblDivision(thisDivision);
            }
            return thisDivision.DivisionID;
        }

        private static int intImport_CategoryID(string strName, int intContestID)
        {
            tblCategory thisCategory = businessLayer.GetCategoryIDByName(strName, intContestID);
            if (thisCategory == null)
            {
                thisCategory = new tblCategory { ContestID = intContestID, Name = strName, Active = true, CreatedDate = DateTime.Now,
                    ModifiedBy = clsVariables.strUsername, ModifiedDate = DateTime.Now, EntityState = EntityState.New };
                businessLayer.AddtblCategory(thisCategory);
            }
            return thisCategory.CategoryID;
        }

        private static int intImport_ClassID(string strName, int intContestID)
        {
            tblClass thisClass = businessLayer.GetClassIDByNameandContestID(strName, intContestID);
            if (thisClass == null)
            {
                thisClass = new tblClass { ContestID = intContestID, Name = strName, Active = true, CreatedDate = DateTime.Now,
                    ModifiedBy = clsVariables.strUsername, ModifiedDate = DateTime.Now, EntityState = EntityState.New };
                businessLayer.AddtblClass(thisClass);
            }
            return thisClass.ClassID;
        }

        private static int? intImport_RoomID(string strRoomNumber, string strTestType, int intContestID)
        {
            // An empty room number means no room, so the caller's room field becomes null and no
            // lookup or insert happens.
            if (strRoomNumber == "")
                return null;
            // The test type must exist under that exact name; a missing type throws, and
            // Student_Upload's catch reports the line.
            int intTestTypeID = businessLayer.GetTestTypeByName(strTestType).TestTypeID;
            tblRoom thisRoom = businessLayer.GetRoomByContestAndNameAndTestType(intContestID, strRoomNumber, intTestTypeID);
            if (thisRoom == null)
            {
                // New rooms use the room number as both RoomNumber and Name and record the test
                // type they serve.
                thisRoom = new tblRoom { ContestID = intContestID, TestTypeID = intTestTypeID, RoomNumber = strRoomNumber, Name = strRoomNumber,
                    Active = true, CreatedDate = DateTime.Now, ModifiedBy = clsVariables.strUsername, ModifiedDate = DateTime.Now, EntityState = EntityState.New };
                businessLayer.AddRoom(thisRoom);
            }
            return thisRoom.RoomID;
        }

        #endregion

        #region Verify Import Methods

        // Each check returns "" for a line the matching upload can take, otherwise the reason,
        // prefixed with the line number, for the import screen to show before it stops.

        public static string strVerifyTeamData(string[] data, int intLine)
        {
            // The first ten columns are required and the two medal columns may be left out;
            // checking the length first keeps the index reads below in range.
            if (data.Length < 10)
                return "Line " + intLine + ": a team needs 10 columns, Number through Region; this line has " + data.Length;
            // The value is trimmed, as Team_Upload trims before storing; IsNumeric is the
            // project's own string check.
            if (!data[0].Trim().IsNumeric())
                return "Line " + intLine + ": Team number must be numeric";
            if (data[1].Trim() == "")
                return "Line " + intLine + ": School name is required";
            if (data[7].Trim() == "")
                return "Line " + intLine + ": Division is required";
            if (data[8].Trim() == "")
                return "Line " + intLine + ": Category is required";
            bool boolValue;
            // bool.TryParse accepts True or False in any case, the same text Convert.ToBoolean
            // takes in Team_Upload, so a value that passes here also parses there.
            if (data.Length > 10 && data[10].Trim() != "" && !bool.TryParse(data[10].Trim(), out boolValue))
                return "Line " + intLine + ": Can Score must be True or False";
            if (data.Length > 11 && data[11].Trim() != "" && !bool.TryParse(data[11].Trim(), out boolValue))
                return "Line " + intLine + ": Can Bump Medal Winner must be True or False";
            return "";
        }

        public static string strVerifyCoachData(string[] data, int intLine)
        {
            // Seven columns, team number to fax, are required; the website column may be missing
            // because Coach_Upload does not read it.
            if (data.Length < 7)
                return "Line " + intLine + ": a coach needs 7 columns, Team # through Fax; this line has " + data.Length;
            // This method takes no contest ID, so it always checks the current contest in
            // clsVariables.intContestID.
            if (businessLayer.GetTeamByNumber(data[0].Trim(), clsVariables.intContestID) == null)
                return "Line " + intLine + ": Team " + data[0].Trim() + " is not in this contest.  Import or add the team first";
            if (data[1].Trim() == "")
                return "Line " + intLine + ": Coach first name is required";
            if (data[2].Trim() == "")
                return "Line " + intLine + ": Coach last name is required";
            return "";
        }

        public static string strVerifyStudentData(string[] data, int intLine)
        {
            // 17 columns cover data[0] to data[16]; data[17], the pronunciation, is optional.
            if (data.Length < 17)
                return "Line " + intLine + ": a student needs 17 columns, Student Number through Activity Form; this line has " + data.Length;
            // The name and number rules are the student form's.
            string strReturn = new clsFunctions().strVerifyStudent(new tblStudent { StudentNumber = data[0], FirstName = data[2], LastName = data[3] });
            // A message from strVerifyStudent is passed on with the line prefix added.
            if (strReturn != "")
                return "Line " + intLine + ": " + strReturn;
            // The team must already exist because Student_Upload reads its TeamID when it stores
            // the student.
            if (businessLayer.GetTeamByNumber(data[1].Trim(), clsVariables.intContestID) == null)
                return "Line " + intLine + ": Team " + data[1].Trim() + " is not in this contest.  Import or add the team first";
            // HSV is required because Student_Upload turns it into a class of the contest.
            if (data[11].Trim() == "")
                return "Line " + intLine + ": HSV is required";
            // Blank seat and grade values pass, matching Student_Upload, which stores them as 0.
            if (data[9].Trim() != "" && !data[9].Trim().IsNumeric())
                return "Line " + intLine + ": Test seat must be numeric";
            if (data[12].Trim() != "" && !data[12].Trim().IsNumeric())
                return "Line " + intLine + ": Grade must be numeric";
            DateTime dtValue;
            // The times use DateTime.TryParse, the same parser behind Convert.ToDateTime in
            // Student_Upload, so a value that passes here also converts there.
            if (data[5].Trim() != "" && !DateTime.TryParse(data[5].Trim(), out dtValue))
                return "Line " + intLine + ": Speech time must be a time, as in 17:00:00";
            if (data[7].Trim() != "" && !DateTime.TryParse(data[7].Trim(), out dtValue))
                return "Line " + intLine + ": Interview time must be a time, as in 17:30:00";
            bool boolValue;
            // These three are required, so a blank fails here, as it would in Convert.ToBoolean.
            if (!bool.TryParse(data[13].Trim(), out boolValue) || !bool.TryParse(data[14].Trim(), out boolValue) || !bool.TryParse(data[15].Trim(), out boolValue))
                return "Line " + intLine + ": Transcript, Permission and Code of Conduct must be True or False";
            return "";
        }

        /// <summary>
        /// Checks the student/test field StudentAnswers_Upload cuts up: for "T" the student number,
        /// a separator and a two-digit test number ("1001 06"); for "E", "I" and "S" a student
        /// number of at least four characters; otherwise data[0] is the student and data[1] the
        /// test number.
        /// </summary>
        public static string strVerifyStudentAnswerData(string[] data, int intLine)
        {
            // Three columns is the least any type can have: the type, the student or test, and one
            // answer.
            if (data.Length < 3)
                return "Line " + intLine + ": student answers need the type, the student and test, and the answers";
            string strType = data[0].Trim();
            string strStudentTest = data[1].Trim();
            // For "T" the second column must be at least four characters and end in two characters
            // that are numeric once trimmed, the part StudentAnswers_Upload parses as the test
            // number; "1001 06" passes and "1001 AB" fails.
            if (strType == "T" && (strStudentTest.Length < 4 || !strStudentTest.Substring(strStudentTest.Length - 2).Trim().IsNumeric()))
                return "Line " + intLine + ": the second column must hold the student number and a two-digit test number, as in 1001 06";
            // This checks the untrimmed data[1], the same value whose first four characters
            // StudentAnswers_Upload takes.
            if ((strType == "E" || strType == "I" || strType == "S") && data[1].Length < 4)
                return "Line " + intLine + ": the student number must have at least four characters";
            // Any other type value marks a default line, whose data[1] is converted to the test
            // number.
            if (strType != "T" && strType != "E" && strType != "I" && strType != "S" && !strStudentTest.IsNumeric())
                return "Line " + intLine + ": the test number must be numeric";
            return "";
        }

        #endregion

        #region Download Methods

        /// <summary>
        /// Writes the contest's teams, coaches, students, tests with answer keys and answers into
        /// strFolder, one file for each import type, named and laid out as the Upload methods read
        /// them, so Setup > Import can load them into another contest. Commas inside a value are
        /// left out, because the import splits lines on every comma.
        /// </summary>
        public static void Contest_Download(string strFolder, int ContestID = 0)
        {
            try
            {
                int intContestID = 0;
                if (ContestID == 0)
                    intContestID = clsVariables.intContestID;
                else
                    intContestID = ContestID;

                // teams is kept for the coach loop below, so the coach file covers the same teams
                // as the team file.
                IList<tblTeam> teams = businessLayer.GetTeamByContestID(intContestID);
                // TeamImportData.csv gets the twelve columns Team_Upload reads, in its order. The
                // division and category are written by name so the import can find or add them
                // again.
                File.WriteAllLines(Path.Combine(strFolder, "TeamImportData.csv"), teams.Select(t => strCsvLine(t.TeamNumber, t.Name, t.Address1, t.Address2,
                    t.City, t.Providence, t.PostalCode, t.DivisionName, t.tblCategory == null ? "" : t.tblCategory.Name, t.Region, t.CanMedal, t.CanBumpMedalWinner)));

                // Coach lines are gathered team by team, so coaches appear grouped under their
                // team.
                List<string> lines = new List<string>();
                foreach (tblTeam thisTeam in teams)
                {
                    foreach (tblCoach thisCoach in businessLayer.GetCoachByTeam(thisTeam.TeamID))
                    {
                        // The import joins first and last name with a space; the name is split at its
                        // first space.
                        string strName = thisCoach.Name ?? "";
                        // "Ana Maria Lopez" is written with first name "Ana" and last name "Maria
                        // Lopez", which Coach_Upload joins back to the same name; a one-word name
                        // goes out with an empty last name.
                        int intSpace = strName.IndexOf(' ');
                        // The trailing empty value fills the website column, giving the eight
                        // columns of the import layout.
                        lines.Add(strCsvLine(thisTeam.TeamNumber, intSpace < 0 ? strName : strName.Substring(0, intSpace), intSpace < 0 ? "" : strName.Substring(intSpace + 1),
                            thisCoach.Email, thisCoach.PhoneNumber, thisCoach.Ext, thisCoach.Fax, ""));
                    }
                }
                File.WriteAllLines(Path.Combine(strFolder, "CoachImport.csv"), lines);

                IList<tblStudent> students = businessLayer.GetAllStudentsByContest(intContestID);
                // StudentRooms.csv follows Student_Upload's column order, 18 columns in all. Rooms
                // are written by room number and times as HH:mm:ss, the forms the import parses. A
                // student without a room or time gets an empty column, which the import reads as
                // none, and the empty value before the pronunciation fills the activity-form
                // column.
                File.WriteAllLines(Path.Combine(strFolder, "StudentRooms.csv"), students.Select(s => strCsvLine(s.StudentNumber, s.TeamNumber, s.FirstName, s.LastName,
                    s.tblRoom1?.RoomNumber, s.SpeechTime?.ToString("HH:mm:ss"), s.tblRoom4?.RoomNumber, s.InterviewTime?.ToString("HH:mm:ss"), s.tblRoom?.RoomNumber,
                    s.SeatNumber, s.tblRoom3?.RoomNumber, s.ClassName, s.GradeLevel, s.Transcript, s.Permission, s.ConductCode, "", s.Pronunciation)));

                // AnswerKey.csv has one line per test, in test-number order: name, number,
                // question count, points per question and total points, then that test's key
                // answers. Tests_Upload and TestAnswerKey_Upload both read this layout.
                IList<tblTest> tests = businessLayer.GetTestByContestID(intContestID);
                // All key answers of the contest are fetched once and filtered per test below, in
                // the order this call returns them.
                IList<stp_Select_AnswersKey_Download_Result> keys = businessLayer.GetAnswerKeyDownload(intContestID);
                File.WriteAllLines(Path.Combine(strFolder, "AnswerKey.csv"), tests.OrderBy(t => t.TestNumber).Select(t => strCsvLine(
                    new object[] { t.Name, t.TestNumber, t.NumberOfQuestions, t.PointsPerQuestion, t.TotalPoints }
                    .Concat(keys.Where(k => k.TestID == t.TestID).Select(k => (object)k.Answer)).ToArray())));

                // Answers of students or tests that are no longer active are left out.
                Dictionary<int, string> studentNumbers = students.ToDictionary(s => s.StudentID, s => s.StudentNumber);
                // The maps turn IDs back into the numbers the import looks up by, and they also
                // act as a filter: an answer whose student or test is not among those fetched
                // above is dropped.
                Dictionary<int, int> testNumbers = tests.ToDictionary(t => t.TestID, t => t.TestNumber);
                // Objectiv.csv gets one "T" line per student and test. The second column is the
                // student number, a space, and the test number padded to two digits, so student
                // 1001 and test 6 give "1001 06", which StudentAnswers_Upload splits back into
                // "1001" and 6.
                File.WriteAllLines(Path.Combine(strFolder, "Objectiv.csv"), businessLayer.GetObjectiveDownload(intContestID)
                    .Where(a => studentNumbers.ContainsKey(a.StudentID) && testNumbers.ContainsKey(a.TestID))
                    .GroupBy(a => new { a.StudentID, a.TestID })
                    .Select(g => strCsvLine(new object[] { "T", studentNumbers[g.Key.StudentID] + " " + testNumbers[g.Key.TestID].ToString("00") }
                        .Concat(g.Select(a => (object)a.Answer)).ToArray())));

                // Essay, interview and speech answers share one writer; only the type letter and
                // the source differ, and each source is first reduced to student, test, judge and
                // answer tuples.
                File.WriteAllLines(Path.Combine(strFolder, "Essay.csv"), strJudgedLines("E", businessLayer.GetEssayDownload(intContestID)
                    .Select(a => Tuple.Create(a.StudentID, a.TestID, a.JudgeNumber, a.Answer)), studentNumbers));
                File.WriteAllLines(Path.Combine(strFolder, "Intrview.csv"), strJudgedLines("I", businessLayer.GetInterviewDownload(intContestID)
                    .Select(a => Tuple.Create(a.StudentID, a.TestID, a.JudgeNumber, a.Answer)), studentNumbers));
                File.WriteAllLines(Path.Combine(strFolder, "Speech.csv"), strJudgedLines("S", businessLayer.GetSpeechDownload(intContestID)
                    .Select(a => Tuple.Create(a.StudentID, a.TestID, a.JudgeNumber, a.Answer)), studentNumbers));
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged, and the caller gets a fixed message; files
                // written before the failure stay in strFolder.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "Contest_Download error.  Error = " + ex.StackTrace);
                throw new System.Exception("There was an error exporting the contest data");
            }
        }

        /// <summary>
        /// One line for each student, test and judge (student, test, judge, answer rows in question
        /// order): the type letter, the student number, an empty filler column, the judge and the
        /// answers.
        /// </summary>
        private static IEnumerable<string> strJudgedLines(string strType, IEnumerable<Tuple<int, int, int, string>> answers, Dictionary<int, string> studentNumbers)
        {
            // Answers of students not in the map are dropped. The test is part of the group key
            // but is not written, because the upload finds the contest's test of that type itself.
            // Type "E", student 1001, judge 2 and answers 20 and 25 give "E,1001,,2,20,25". ToList
            // builds the lines here, once.
            return answers.Where(a => studentNumbers.ContainsKey(a.Item1))
                .GroupBy(a => new { Student = a.Item1, Test = a.Item2, Judge = a.Item3 })
                .Select(g => strCsvLine(new object[] { strType, studentNumbers[g.Key.Student], "", g.Key.Judge }.Concat(g.Select(a => (object)a.Item4)).ToArray()))
                .ToList();
        }

        private static string strCsvLine(params object[] values)
        {
            // A null becomes an empty column, and commas inside a value are removed, so "Smith,
            // Jr." is written as "Smith Jr."; other values use their default ToString, so booleans
            // come out as True or False.
            return string.Join(",", values.Select(v => v == null ? "" : v.ToString().Replace(",", "")));
        }

        #endregion

    }
}
