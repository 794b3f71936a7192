/*
 * Turns a comma-delimited feed line from the scanner into shared clsVariables fields, with rules
 * chosen by the test type name looked up through businessLayer.
 * Apperson_ParseDataStudentIDTestIDJudgeNumber reads the student, judge and test numbers from the
 * start of the feed. Apperson_ParseDataAnswers then uses strScanner_testNumber and intContestID to
 * find the test and its question count, so it relies on the values the first method sets. Answers
 * are cut from the feed and remapped. Speech and interview marks become numeric scores. Essay
 * values are offset by 128.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Sample_User_Extension;

namespace winPRIRATORScannerDesktopApplication
{
    partial class clsScan
    {
        /// <summary>
        /// Has no try/catch, so a failed lookup or conversion propagates to the caller.
        /// </summary>
        public static void Apperson_ParseDataAnswers(string appersonFeed)
        {
            int i = 0;
            string Part1 = "";
            // strScanner_testNumber must parse as an integer, or Convert throws FormatException.
            clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testID = businessLayer.GetTestByNumberandContestID(Convert.ToInt32(clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_testNumber), clsPRIRATORScannerBLL.Classes.clsVariables.intContestID).TestID;
            // The array is sized to the question count only so its length can be copied next. The
            // count then limits how many fields are taken.
            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers = new string[businessLayer.GetTestQuestionNumbers(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testID).NumberOfQuestions];
            clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testQuestions = clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers.Length;
            if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech")
            {
                int commaPosition = 0;
                int commaCount = 0;
                int characterNumber = 0;

                string strFeed2 = appersonFeed.Remove(0, 15);
                foreach (char strCharacter in strFeed2)
                {
                    if (strCharacter == ',')
                    {
                        if (commaCount == 7)  // the Part 1 answers can be anything you want but we need to gather the number of questions.
                        {
                            Part1 = appersonFeed.Remove(0, 15).Remove(characterNumber, 1);
                            break;
                        }
                        commaCount += 1;
                    }
                    characterNumber += 1;
                }
            }
            if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay")
            {
                MessageBox.Show(appersonFeed);
                MessageBox.Show(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testQuestions.ToString());
                // Answers are the comma fields from the sixteenth onward. For example, with 3
                // questions, fields at indices 15, 16 and 17 are kept.
                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers = appersonFeed.Split(',').Skip(15).Take(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testQuestions).ToArray();
            }
            else
            {
                int commaPosition = 0;
                int commaCount = 0;
                int characterNumber = 0;

                // Remove drops 15 characters, not 15 fields, and throws if the feed is shorter
                // than that.
                string strFeed2 = appersonFeed.Remove(0, 15);
                // commaCount is checked before it is incremented, so the test is true at the
                // eighth comma, and characterNumber is that comma's index in strFeed2.
                foreach (char strCharacter in strFeed2)
                {
                    if (strCharacter == ',')
                    {
                        if (commaCount == 7)  // the Part 1 answers can be anything you want but we need to gather the number of questions.
                        {
                            // A removal count of zero leaves the string as it is. Part1 therefore
                            // holds all of the feed after its first 15 characters, commas
                            // included.
                            Part1 = appersonFeed.Remove(0, 15).Remove(characterNumber, 0);
                            break;
                        }
                        commaCount += 1;
                    }
                    characterNumber += 1;
                }
                // If no eighth comma was found, Part1 is "" and the result is one empty answer. A
                // feed with fewer fields than questions gives a shorter array.
                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers = Part1.Split(',').Take(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_testQuestions).ToArray();
            }
            // The marks act as bit weights: A=1, B=2, C=4, D=8, and combinations add up. For
            // example, "AB" is 1+2=3 and "BD" is 2+8=10. A blank becomes "0", and unlisted marks
            // such as "CD" stay as letters.
            if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech" || businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "interview")
            {
                while (i < clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers.Length)
                {
                    // Index 10, the eleventh answer, is handled separately.
                    if (i != 10)
                    {
                        if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "A")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "1";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "B")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "2";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "AB")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "3";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "C")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "4";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "AC")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "5";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "BC")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "6";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "ABC")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "7";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "D")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "8";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "AD")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "9";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "BD")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "10";
                        }
                        else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "")
                        {
                            clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "0";
                        }
                    }
                    else
                    {
                        // For speech, the eleventh answer gets the same weights made negative, so
                        // "BD" becomes "-10". For interview it is left unchanged.
                        if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "speech")
                        {
                            if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "BD")
                            {
                                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "-10";
                            }
                            else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "AB")
                            {
                                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "-3";
                            }
                            else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "ABC")
                            {
                                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "-7";
                            }
                            else if (clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] == "")
                            {
                                clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[i] = "0";
                            }
                        }
                    }
                    i = i + 1;
                }
            }
            else if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay")
            {
                // count supplies the index. Assigning elements of an array while iterating it with
                // foreach is allowed.
                int count = 0;
                foreach (string Answer in clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers)
                {
                    // For example, "133" becomes "5". A non-numeric field throws FormatException.
                    clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[count] = (Convert.ToInt32(clsPRIRATORScannerBLL.Classes.clsVariables.strArrScanner_Answers[count]) - 128).ToString();
                    count++;
                }
            }


        }


        /// <summary>
        /// Any exception is caught below. Fields assigned before the failure keep their new values.
        /// </summary>
        public static void Apperson_ParseDataStudentIDTestIDJudgeNumber(string appersonFeed)
        {
            try
            {
                if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() == "essay")
                {
                    string[] studentNumber = new string[4];
                    // The first four fields are character codes, and subtracting 48 gives the
                    // digit. For example, "49" gives 1.
                    studentNumber = appersonFeed.Split(',').Take(4).ToArray();
                    foreach (string student in studentNumber)
                    {
                        // Each digit is appended as text, and the field is not cleared first. For
                        // example, "49","50","51","52" appends "1234" to whatever it already held.
                        clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_studentNumber += Convert.ToInt32(student) - 48;
                    }
                    string[] jNumber;
                    // The tenth field (index 9) carries the judge code, converted the same way:
                    // "51" gives 3.
                    jNumber = appersonFeed.Split(',').Skip(9).Take(1).ToArray();
                    clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_JudgeNumber = Convert.ToInt32(jNumber[0]) - 48;
                    // Here the test number comes from the test type and contest, not from the
                    // feed.
                    clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_testNumber = businessLayer.GetTestIDByTestTypeIDandContestID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID, clsPRIRATORScannerBLL.Classes.clsVariables.intContestID).TestNumber.ToString();
                }
                else
                {
                    // Other test types use fixed character positions: characters 0 to 3 hold the
                    // student number.
                    clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_studentNumber = appersonFeed.Substring(0, 4);
                    if (businessLayer.GetTestTypeByID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID).Name.ToLower() != "objective")
                    {
                        // The character at index 9 must be a digit, or Convert throws.
                        clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_JudgeNumber = Convert.ToInt32(appersonFeed.Substring(9, 1));
                        clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_testNumber = businessLayer.GetTestIDByTestTypeIDandContestID(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_TestTypeID, clsPRIRATORScannerBLL.Classes.clsVariables.intContestID).TestNumber.ToString();
                    }
                    else
                    {
                        // Only objective tests take the test number from the feed, from characters
                        // 5 and 6.
                        clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_testNumber = appersonFeed.Substring(5, 2);
                    }
                }

            }
            catch (Exception error)
            {
                // Logs the stack trace, then blocks with a message box until the user closes it.
                clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().ToString(), "There was an error loading Add Team page.  Error = " + error.StackTrace);
                MessageBox.Show("There was an error loading Add Team page.  Contact support.", "Error  Adding Team page", MessageBoxButtons.OK);
            }

        }

       
    }
}
