using System;
using System.Linq;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.IO;
using System.Reflection;


namespace clsPRIRATORScannerBLL.Classes
{
    /// <summary>
    /// Process-wide mutable state shared by every screen. No locking is shown, so values written on
    /// one thread or screen are seen as is by all others.
    /// </summary>
    public static class clsVariables
    {
        public static int intContestID = 0;
        public static bool boolLockEvent = false;
        public static bool boolThreeDigitTeams = false;
        public static string IP;
        #region MAIN FORM VARIABLES

        //*** CURRENT TESTING IF USING _* PORT SCANNING
        public static string strTestType;

        #endregion MAIN FORM VARIABLES

        #region SCANNING VARIABLES

        //variable to hold scanner id for various processing
        public static int intScanner_scannerID = 0;

        //variable to hold scanner test id from database
        public static int intScanner_testID = 0;

        //variable to hold scanner test question count from database
        public static int intScanner_testQuestions = 0;

        //variable to hold scanner student id from database
        public static int intScanner_studentID = 0;

        //variable to hold scanner test number
        public static string strScanner_testNumber;

        //variable to hold student number
        public static string strScanner_studentNumber;

        //variable to hold answer string
        public static string strScanner_answerString;

        //variable to hold form number
        public static int intScanner_FormNumber = 0;

        //variable to manipulate scanning
        public static bool DoneScanning = false;

        //variable to hold test type
        public static int intScanner_TestTypeID = 0;

        //variable to hold judge number
        public static int intScanner_JudgeNumber = 0;

        //set variable to add answer
        public static bool boolScanner_Add = false;

        //set variable to start scanning
        public static bool boolScanner_StartScanning = false;

        //array to hold list of answers
        public static string[] strArrScanner_Answers;

        //set variable to stop scanning (due to errors)
        public static bool boolScanner_Stop = false;

        //set variable to stop scanning when renvivik ends
        public static bool boolScanner_RenvivikEnd = false;
       
        /// <summary>
        /// An empty string here is the default before any port is chosen.
        /// </summary>
        public static string strScanner_HotCOMPort = "";

        // create serial port instance
        public static SerialPort _serialPort = new SerialPort();

        //set defaut threshold????
        public static string strThreshold;
        //set default difference
        public static string strDifference;
        //set default delay
        public static string strDelay;
        //set variable to track errors for scanner
        public static string strScannerErrors;

        #endregion SCANNING VARIABLES

        #region TEAM VARIABLES

        //set variable to add team
        public static bool boolTeam_TeamAdd = false;
        //set variable for teamID
        public static int intTeam_TeamID = 0;
       

        #endregion TEAM VARIABLES

        #region STUDENT VARIABLES

        //set variable to add students
        public static bool boolStudent_StudentAdd = false;
        //set variable for the team of the student
        public static int intStudent_TeamID = 0;
        //set variable for the student id
        public static int intStudent_StudentID = 0;

        #endregion STUDENT VARIABLES

        #region TEST VARIABLES

        //set variable to add test
        public static bool boolTest_TestAdd = false;
        //set variable for testID
        public static int intTest_TestID = 0;
      
        #endregion TEST VARIABLES
        #region TEST VARIABLES

        //set variable to add test
        public static bool boolTestAnswerKey_KeyAdd = false;
        #endregion TEST VARIABLES

        #region UPLOAD VARIABLES

        /// <summary>
        /// Captured once when the class initializes, not on each read.
        /// </summary>
        public static DateTime dtStoredDate = System.DateTime.Now;
        public static String strUsername = "";

        /// <summary>
        /// Line counter for the upload file being processed; it starts at 0.
        /// </summary>
        public static int intUpload_Line = 0;  //set variable to handle what line of upload file being processed

        /// <summary>
        /// Both bad-data arrays stay null until some code assigns them, so readers must check for
        /// null.
        /// </summary>
        public static string[,] strArrUpload_BadData;
        public static string[,] strArrUpload_BadDataRefined;

        //upload variables

        //set to true if user has opted to download students from .csv file
        public static bool boolUpload_Student = false;
        //set to true if user has opted to download teams from .csv file
        public static bool boolUpload_Teams = false;
        //set to true if user has opted to download student answers from .csv file
        public static bool boolUpload_StudentAnswers = false;
        //set to true if user has opted to download answer keys from .csv file
        public static bool boolUpload_StudentAnswersAdd = false;
        //set to true if user has opted to download coaches from .csv file
        public static bool boolUpload_Coaches = false;
        //set to true if user has opted to download rooms and seats from .csv file
        public static bool boolUpload_RoomandSeat = false;
        //set to true if user has opted to download students add from .csv file
        public static bool boolUpload_StudentAdd = false;
        //set to true if user has opted to download teams add from .csv file
        public static bool boolUpload_TeamAdd = false;
        //set to true if user has opted to download coaches add from .csv file
        public static bool boolUpload_CoachAdd = false;
        //set to true if user has opted to download credintials from .csv file
        public static bool boolUpload_Credintial = false;
        //set to true if user has opted to download credintials add from .csv file
        public static bool boolUpload_CredintialAdd = false;
        //set to true if user has opted to download tests from .csv file
        public static bool boolUpload_Tests = false;
        //set to true if user has opted to download tests add from .csv file
        public static bool boolUpload_TestAdd = false;
        //set to true if user has opted to download answer key from .csv file
        public static bool boolUpload_AnswerKey = false;
        //set to true if user has opted to download answer key add from .csv file
        public static bool boolUpload_AnswerKeyAdd = false;

        //set to true if there was bad data
        public static bool boolUpload_BadDataDeclared = false;

        //set variable to stop download if there is bad data
        public static bool boolUpload_StopDownload = false;

        //set variable to hold upload errors
        public static string strUploadError;

        #endregion UPLOAD VARIABLES

        //set variable to add room
        public static bool boolRoom_AddRoom = false;

        #region EDIT SCORE VARIABLES
        //set variable to view objective scores
        public static bool boolEditScore_ObjectiveView = false;
        //set variable to view interview scores
        public static bool boolEditScore_InterviewView = false;
        //set variable to view essay scores
        public static bool boolEditScore_EssayView = false;
        //set variable to view speech scores
        public static bool boolEditScore_SpeechView = false;

       

        #endregion EDIT SCORE VARIABLES

        #region COACH VARIABLES
        //set variable to add teamId from coach settings
        public static int intCoach_TeamID = 0;
        //set variable to add coach from coach settings
        public static int intCoach_CoachID = 0;

        #endregion COACH VARIABLES
        #region ANSWERKEY VARIABLES
        public static int intAnswerKey_AnswerKeyID = 0;
        #endregion ANSWERKEY VARIABLES

        #region Image
        /// <summary>
        /// Always encodes as GIF, whatever the source format, so images with more than 256 colours
        /// are reduced to a palette.
        /// </summary>
        public static byte[] ImageToByte(Image img)
        {
            using (var stream = new MemoryStream())
            {
                try
                {
                    img.Save(stream, ImageFormat.Gif);
                    return stream.ToArray();
                }
                catch (Exception exc)
                {
                    // Only the stack trace is logged, not the exception message.
                    clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "ImageToByte error.  Error = " + exc.StackTrace);
                    // The original exception is not passed on. Callers get only this generic
                    // message, so the log is the only record of the cause.
                    throw new Exception("There was an error converting image to byte.");
                }
                
            }
        }
        #endregion Image

        #region ReadFully
        /// <summary>
        /// Copies the rest of a stream into a new array in 16 KB chunks. It starts at the stream's
        /// current position and does not close or rewind the input.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            try
            {
                byte[] buffer = new byte[16 * 1024];
                using (MemoryStream ms = new MemoryStream())
                {
                    int read;
                    // A Read returning 0 marks the end of the stream. A short read is normal and
                    // just means another pass through the loop.
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        ms.Write(buffer, 0, read);
                    }
                    return ms.ToArray();
                }
            }
            catch (Exception exc)
            {
                // As in ImageToByte, only the stack trace is logged.
                clsLogging.WriteLog(MethodBase.GetCurrentMethod().ToString(), "ReadFully error.  Error = " + exc.StackTrace);
                // This message mentions an image, but the method accepts any stream.
                throw new Exception("There was an error reading image.");
            }
        }
        #endregion ReadFully




    }
}
