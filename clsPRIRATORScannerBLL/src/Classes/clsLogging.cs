/*
 * Appends one timestamped, tab-separated line to a daily log file, creating the log folder if
 * needed and deleting *.log files in it that have not been accessed within the retention window.
 * Each call first builds the file name from the base name and today's date, then prunes old files,
 * then possibly switches to a numbered file when today's file passes the size limit. Errors
 * anywhere are caught and dropped, so logging never throws to the caller. The two shorter
 * overloads supply default settings or prefix an elapsed time.
 */
using System;
using System.Linq;
using System.IO;

namespace clsPRIRATORScannerBLL.Classes
{
    public class clsLogging
    {
    
        public static void WriteLog(string ParentMethodName, string strMsg, string strLogDir, string strLogName, int intDaysToKeep)
        {
            int intLogCounter = 1;
            try
            {
                DateTime dt = System.DateTime.Today;

                // For base "LogFile" on a day formatted 20240105 this yields
                // "LogFile20240105.log", so each calendar day gets its own file.
                strLogName = strLogName + dt.ToString("yyyyMMdd") + ".log";

                // create dir if not found
                if (!Directory.Exists(strLogDir))
                {
                    DirectoryInfo pth = Directory.CreateDirectory(@strLogDir);
                }

                if (intDaysToKeep > 0)
                {
                    // A positive count becomes negative so AddDays below looks back in time; 5
                    // becomes -5.
                    intDaysToKeep = intDaysToKeep * (-1);
                }

                // only delete *.log files - complete overwrite destructive logging!
                foreach (string strFile01 in Directory.GetFiles(@strLogDir, "*.log", SearchOption.TopDirectoryOnly))
                {
                    // Uses last access time, not creation time, to judge age.
                    if (File.GetLastAccessTime(strFile01) < DateTime.Now.AddDays(intDaysToKeep))
                    {
                        File.Delete(strFile01);
                    }
                }

                //Add log file increments if file is larger than specified size
                try
                {
                    string strTempCounter = "";
                    int intNumTest = 1;
                    if (System.IO.File.Exists(@strLogDir + strLogName))
                    {
                        // 20971520 bytes is 20 × 1024 × 1024.
                        if (new System.IO.FileInfo(@strLogDir + strLogName).Length > 20971520)   //current file is over 20MB
                        {
                            foreach (string strFile01 in Directory.GetFiles(@strLogDir, System.DateTime.Now.ToString("yyyyMMdd") + "*.log", SearchOption.TopDirectoryOnly))    //get a list of log files
                            {
                                // Takes the text between the last underscore and the last dot of
                                // each path, so a path ending "_3.log" gives "3".
                                strTempCounter = strFile01.Substring((strFile01.LastIndexOf("_") + 1), ((strFile01.LastIndexOf(".")) - (strFile01.LastIndexOf("_") + 1)));
                                // A failed parse sets intNumTest to 0, which never raises the
                                // counter above its start of 1.
                                int.TryParse(strTempCounter, out intNumTest);
                                if (intNumTest > intLogCounter)      //get the highest number of log files
                                {
                                    intLogCounter = intNumTest;
                                }
                            }                            
                            strLogName = strLogName + "_" + intLogCounter + ".log";
                            if (new System.IO.FileInfo(@strLogDir + strLogName).Length > 20971520)       //check for the material file
                            {
                                intLogCounter = intLogCounter + 1;
                                strLogName = strLogName + "_" + intLogCounter + ".log";
                            }

                        }

                    }

                }
                catch (Exception exc)
                {
                }

                // log procedures
                FileStream fs = new FileStream(@strLogDir + strLogName, FileMode.Append);
                StreamWriter s = new StreamWriter(fs);
                // Time format includes ten-thousandths of a second and the UTC offset.
                s.WriteLine(System.DateTime.Now.ToString("yyyyMMdd HH:mm:ss.ffffzzz") + "\t" + ParentMethodName + "\t" + strMsg);
                s.Close();
            }
            catch (Exception exc)
            {
                // won't do much here as we are logging here
                // just to make sure no other errors get thrown
            }
        }




        public static void WriteLog(string ParentMethodName, string strMsg)
        {
            // Logs to a Logging folder under the current working directory, base name "LogFile",
            // keeping five days.
            WriteLog(ParentMethodName, strMsg, @System.Environment.CurrentDirectory + "\\Logging\\", "LogFile", 5);
        }


        public static void WriteLog(string ParentMethodName, string strMsg, DateTime dtIn, DateTime dtOut)
        {
            // Positive when dtIn is later than dtOut.
            TimeSpan ts = dtIn - dtOut;
            WriteLog(ParentMethodName, "Time Difference: " + ts.ToString() + " - " + strMsg);
        }
         
    }
}
