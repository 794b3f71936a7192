/*
 * Probes each serial port name, found once at load time, to see which one answers like a scanner.
 * Hits are recorded in the shared COMport flags and in clsVariables.strScanner_HotCOMPort.
 * Port_Check picks the probe from clsVariables.intScanner_scannerID: 1 runs Renvivik_Check, 2 or 3
 * runs Apperson_check, and any other value does nothing. Each probe configures and opens
 * clsVariables._serialPort for one port, sends a query, reads the reply and closes the port before
 * the next name. Both probes finish with Port_Parse, which counts the set flags into
 * connectedComs. frmpageloading must be assigned before a probe runs, because every probe calls
 * Refresh on it.
 */
using System;
using System.IO.Ports;
using System.Linq;
using winPRIRATORScannerDesktopApplication.Forms;

namespace winPRIRATORScannerDesktopApplication.Core
{
    class ComPortStatus
    {
        /// <summary>
        /// Filled once, when the class is first used, so ports attached after that are not probed
        /// unless this array is reassigned.
        /// </summary>
        public static string[] Ports = SerialPort.GetPortNames();
        /// <summary>
        /// Static, so between ports it keeps the value from the previous probe until the current
        /// name is parsed.
        /// </summary>
        public static int portnumber = 0;
        /// <summary>
        /// Written only by Port_Parse, as the number of true entries in COMport.
        /// </summary>
        public static int connectedComs;
        public static frmPageLoading frmpageloading;

        /// <summary>
        /// Indexed by the single digit taken from a port name, so only indices 0 to 9 are used.
        /// Nothing here clears the array, and a port that does not reply leaves its entry as it
        /// was.
        /// </summary>
        public static bool[] COMport = new bool[10];

        public static void Port_Check()
        {
            if(clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_scannerID == 1)
            {
                clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog(" - ", "calling Renvivik_Check");
                Renvivik_Check();
            }
            else if (clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_scannerID == 2 || clsPRIRATORScannerBLL.Classes.clsVariables.intScanner_scannerID == 3)
            {
                clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog(" - ", "calling Apperson_Check");
                Apperson_check();
            }
        }

        public static void Renvivik_Check()
        {
          
            clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "calling Renvivik_Check");
            // Distinct drops repeated names, so each port is opened at most once per run.
            foreach (string Port in Ports.Distinct())
            {
                // Refresh repaints the loading form between the blocking Open, Sleep and read
                // calls.
                frmpageloading.Refresh();


                // The same SerialPort object is reused for every port. Its name can only be
                // changed while it is closed, which is why both the try and the catch close it.
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.PortName = Port;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.BaudRate = 9600;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Parity = Parity.None;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.DataBits = 8;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.StopBits = StopBits.Two;
                // RtsEnable can be set only while no RequestToSend handshaking is on (the .NET
                // Framework throws), and the previous port's probe left it on.
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Handshake = Handshake.None;
                // DTR is raised and RTS is set while handshaking is off. Request-to-send
                // handshaking is then switched on for the probe.
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.DtrEnable = true;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.RtsEnable = false;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Handshake = Handshake.RequestToSend;
                // ReadExisting returns at once with whatever is buffered, so this timeout does not
                // pace the probe; the two Sleep calls do.
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.ReadTimeout = 5000;
                clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.WriteTimeout = 600;
                clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "Set variables of scanner");
                // Mono's SerialPort does not implement ParityReplace; with Parity.None it changes nothing.
                if (Type.GetType("Mono.Runtime") == null)
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.ParityReplace = (byte)0;
                frmpageloading.Refresh();



                try
                {

                    frmpageloading.Refresh();
                    // The last character of the name becomes the index: "COM4" gives 4, and
                    // "COM12" gives 2, sharing a flag with COM2. A name ending in a non-digit
                    // throws FormatException, which the catch handles.
                    portnumber = Convert.ToInt32(Port.Substring(Port.Length - 1, 1));
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "port number " + portnumber.ToString());
                    frmpageloading.Refresh();


                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Open();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "Is Port Open??? " + clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.IsOpen.ToString());
                    frmpageloading.Refresh();



                    System.Threading.Thread.Sleep(600);
                    frmpageloading.Refresh();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "write line");
                    // WriteLine adds SerialPort.NewLine after the text, which already ends in a
                    // carriage return.
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.WriteLine("\u001BFRM=LS\r");
                    frmpageloading.Refresh();

                    // The device gets 600 ms to answer. Anything that arrives later is not read.
                    System.Threading.Thread.Sleep(600);
                    frmpageloading.Refresh();

                    string strRecievedData = clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.ReadExisting();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "answer = " + strRecievedData);
                    // Only this exact two-character reply counts. If several ports match,
                    // strScanner_HotCOMPort ends up with the last one in the loop.
                    if (strRecievedData == "\u0007\r")
                    {
                        clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "port1 = " + Port.ToString());
                        clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_HotCOMPort = Port;
                        COMport[portnumber] = true;
                    }
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Close()");
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Close();
                    frmpageloading.Refresh();

                }
                catch (Exception error)
                {

                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "ERROR " + error.StackTrace);
                    // portnumber holds this port's digit only if the failure came after it was
                    // parsed. Otherwise it still holds the previous port's digit.
                    COMport[portnumber] = false;
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Close();

                }
            }
            clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Renvivik_Check", "call port parse");
            // Recounts the flags so connectedComs reflects this pass.
            Port_Parse();
        }

     
        /// <summary>
        /// Treats any reply byte to a single "V" at 38400 baud, 8 data bits, no parity and one stop
        /// bit as a scanner on that port.
        /// </summary>
        public static void Apperson_check()
        {
            clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "BEFORE FOREACH");
            try
            {
               // Logs how many distinct ports will be tried. A failure here is only logged.
               clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", Ports.Distinct().Count().ToString());
            }catch(Exception error)
            {
                clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", error.StackTrace);
            }
          
            foreach (string CurrentPortName in Ports.Distinct())
            {
                try
                {



                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Setting up variables");
                    // A new SerialPort replaces the shared one for each port, so handshake, DTR
                    // and timeout settings from an earlier probe do not carry over.
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort = new SerialPort();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "port = " + CurrentPortName.ToString());
                    // COM names longer than five characters are cut to the first five. For example,
                    // "COM3x" becomes "COM3x" while "COM12" stays "COM12". Mono's device paths such as
                    // "/dev/ttyUSB9" are used whole.
                    if (CurrentPortName.StartsWith("COM") && CurrentPortName.Length > 5)
                    {
                      
                          clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "custom port = " + CurrentPortName.Substring(0, 5));
                          // For example, "COM12A" is opened as "COM12".
                          clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.PortName = CurrentPortName.Substring(0, 5);
                    }
                    else
                    {
                        
                            clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.PortName = CurrentPortName;
                    }
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.BaudRate = 38400;
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Parity = Parity.None;
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.DataBits = 8;
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.StopBits = StopBits.One;
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "FINISHED Setting up variables");



                    int totalBytesToRead;
                    // For cut names, the first character after "COM" is the index: "COM12A"
                    // becomes "12A", which gives 1. Other names use their last character: "COM7"
                    // gives 7, and "/dev/ttyUSB9" gives 9.
                    if (CurrentPortName.StartsWith("COM") && CurrentPortName.Length > 5)
                    {
                        clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Port Number " + CurrentPortName.Replace("COM", "").Substring(0, 1));
                        string strSubPort = CurrentPortName.Replace("COM", "").Substring(0, 1);
                        portnumber = Convert.ToInt32(strSubPort);
                    }
                    else
                    {
                        portnumber = Convert.ToInt32(CurrentPortName.Substring(CurrentPortName.Length - 1, 1));
                    }



                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Open();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Is Port Open??? " + clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.IsOpen.ToString());
                    
                    frmpageloading.Refresh();

                    // Write sends the text without a line ending.
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Write("V");
                    frmpageloading.Refresh();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "SerialPort write V");
                    // Only 25 ms pass before the buffer is checked, so a slower reply is missed.
                    System.Threading.Thread.Sleep(25);
                    frmpageloading.Refresh();
                    // The encoding is set after the write. It affects later string reads and
                    // writes, not the byte count read next.
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Encoding = System.Text.Encoding.GetEncoding("iso-8859-1");
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Getting encoding");
                    frmpageloading.Refresh();

                    totalBytesToRead = clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.BytesToRead;
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Counting bytes to read" + totalBytesToRead.ToString());


                    // The content of the reply is not checked; one byte is enough.
                    if (totalBytesToRead > 0)
                    {

                        if (CurrentPortName.StartsWith("COM") && CurrentPortName.Length > 5)
                        {
                            clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "custom porta = " + CurrentPortName.Substring(0, 5));
                            clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_HotCOMPort = CurrentPortName.Substring(0, 5);
                        }
                        else
                        {

                            clsPRIRATORScannerBLL.Classes.clsVariables.strScanner_HotCOMPort = CurrentPortName;
                        }
                        // Flags the digit worked out above, not necessarily the whole port number.
                        COMport[portnumber] = true;
                        clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Count > 0");
                    }
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Close();
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Port Closed");





                }
                catch (Exception)
                {
                    clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "Port Failed to work" + CurrentPortName.ToString() + portnumber.ToString());

                    // As in Renvivik_Check, portnumber may be stale when the failure happened
                    // before it was set.
                    COMport[portnumber] = false;
                    clsPRIRATORScannerBLL.Classes.clsVariables._serialPort.Close();

                }
                // Runs after both success and failure, so the form is repainted once per port.
                frmpageloading.Refresh();
            }
            clsPRIRATORScannerBLL.Classes.clsLogging.WriteLog("Apperson_Check", "END FOREACH");
            // Recounts the flags so connectedComs reflects this pass.
            Port_Parse();
        }

        /// <summary>
        /// Counts true flags, including any left from earlier runs. For example, flags at 3 and 5
        /// give connectedComs = 2.
        /// </summary>
        public static void Port_Parse()
        {
            
            frmpageloading.Refresh();
            int i = 0;
            connectedComs  = 0;
            while (i < COMport.Length)
            {
                if (COMport[i])
                {
                    connectedComs += 1;
                }
                i++;
            }
            frmpageloading.Refresh();
        }
    }
}
