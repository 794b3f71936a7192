using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// This object hooks into AppVisualizer to show a graphical image of form layout.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class AppVisualizer
    {
        private bool RefreshApp;
        internal IntPtr ServerMainWindowHandle;

        /// <summary>
        /// Returns the 32-bit Program Files folder. A 64-bit process (pointer size 8) or a 32-bit
        /// process under WOW64 (PROCESSOR_ARCHITEW6432 is set) must use ProgramFiles(x86).
        /// Otherwise plain ProgramFiles already is that folder.
        /// </summary>
        static string ProgramFilesx86()
        {
            if (8 == IntPtr.Size || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
            {
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
            }

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        // hack: once you call App.Save, the appFile will have a temp file name; however,
        //       if the user opens then builds the same app without closing AppVisualizer,
        //       then a refresh will not happen because Application App.Save generated a
        //       randomize temp file name.
        string AppFile = string.Empty;

        /// <summary>
        /// An object hooking into AppVisualizer to show a graphical image of form layout.
        /// </summary>
        /// <param name="refreshApp">default=false; true each build you want to see a new image.</param>
        public AppVisualizer(bool refreshApp = false)
        {
            // When refreshApp is false, Show resends a file only when its path differs from the
            // last one sent.
            RefreshApp = refreshApp;

            var path = Path.Combine(ProgramFilesx86(), "Renvivik");
            path = Path.Combine(path, $@"ScanTools Prisma\AppVisualizer.exe");

            // If the default install path is missing, the registry LeadPath is used instead. If
            // neither path exists, Init is never called, the handle stays zero, and Show and Close
            // then do nothing useful.
            if (!File.Exists(path))
            {
                var regkey = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\Renvivik\\ScanTools Prisma 2");
                if (regkey != null)
                {
                    path = regkey.GetValue("LeadPath") as string;
                    if (path != null)
                    {
                        path = Path.Combine(path, "AppVisualizer.exe");
                    }
                }
            }

            if (File.Exists(path))
            {
                Init(path, "/REMOTE");
            }
        }

        /// <summary>
        /// Attaches to an already running instance by process name, or starts one. Throws if no
        /// main window handle can be obtained.
        /// </summary>
        internal void Init(string processName, string cmdParams)
        {
            var procs = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(processName));
            var proc = procs.Length > 0 ? procs[0] : null;
            if (proc == null)
            {
                proc = new Process();
                proc.StartInfo.FileName = processName;
                proc.StartInfo.Arguments = cmdParams;
                proc.StartInfo.UseShellExecute = true;
                proc.Start();
                // A new instance is given a fixed 3 seconds to start, then a 1 ms idle check. If
                // the window is not ready by then, the handle stays zero and the exception below
                // is raised.
                Task.Delay(3000).Wait();
                if (proc.WaitForInputIdle(1))
                {
                    ServerMainWindowHandle = proc.MainWindowHandle;
                }
            }
            else
            {
                ServerMainWindowHandle = proc.MainWindowHandle;
            }

            if (ServerMainWindowHandle == IntPtr.Zero)
            {
                throw new Exception("Handle to the Application Visualizer not available.");
            }

            try
            {
                // Exited is raised only when EnableRaisingEvents is set. Setting it can throw when
                // the process runs at a different elevation. The error is rethrown with advice to
                // close the tool.
                proc.EnableRaisingEvents = true;
            }
            catch (Exception ex)
            {
                // hack: caught from within the unit test, we closed AppVizualizer from a previous test, properties.save calls app.show which opens AppVis
                //       that means Native Interop is still connected and still open
                // UnauthorizedAccessException: The requested operation requires elevation.
                // this exception is thrown from this line. Ignore this line but throw a new exception
                Console.WriteLine($"UnauthorizedAccessException: {ex.Message}");
                throw new Exception(ex.Message + ". Close AppVisualizer and try again.");
            }

            // When the tool exits, the handle and the remembered file are cleared, so later Show
            // calls return early.
            proc.Exited += (_, e) =>
            {
                AppFile = string.Empty;
                ServerMainWindowHandle = IntPtr.Zero;
                Console.WriteLine("AppVisualizer exited");
            };

        }

        /// <summary>
        /// Check latest build edit image being visualized.
        /// </summary>
        /// <param name="file">full path name to the launched application from the previous build</param>
        /// <param name="fieldIndex">If valid, the field index showed blinking evalulation regions for a border form element</param>
        /// <param name="gridIndex">If valid, the grid index showed blinking evalulation regions for a multi-performance grid</param>
        public void Show(string file, int fieldIndex = 0, int gridIndex = 0, int docIndex = 0)
        {
            // Returns without doing anything when no preview window is attached, or after it has
            // exited.
            if (ServerMainWindowHandle == IntPtr.Zero)
            {
                return;
            }

            if (!RefreshApp)
            {
                if (string.IsNullOrWhiteSpace(AppFile))
                {
                    AppFile = file;
                }
                else if (AppFile == file)
                {
                    // this means never re-loads the file
                    // if the user opens then builds their next app being both same path
                    // AppVisualizer will show the wrong application layout / design
                    file = string.Empty;
                }
                else
                {
                    AppFile = file;
                }
            }

            COMMANDSTRUCT cmd = new COMMANDSTRUCT
            {
                DocumentIndex = docIndex,
                SheetIndex = 0,
                FieldIndex = fieldIndex,
                GridIndex = gridIndex
            };

            SendMessageClass.SendMessageWithDataUsingHGlobal(ServerMainWindowHandle, file, cmd);
        }

        /// <summary>
        /// Send WM_CLOSE to AppVisualizer test harness. Mostly used when the AppFile is not valid, like a non-COA document
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void Close()
        {
            // 0x10 is WM_CLOSE. If the handle is zero, no specific window is targeted.
            SendMessageClass.SendMessageGeneric(ServerMainWindowHandle, 0x10, IntPtr.Zero, IntPtr.Zero);
        }
    }
}
