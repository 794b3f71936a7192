using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;
using Renvivik.ScanTools.Prisma.UIHelper;
using Xunit;
using ScanEngine = Renvivik.ScanTools.Prisma.Runtime.Hosting.ScanEngine;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// A scan error in a session: the scan engine stand-in jams a sheet, the standard scan error dialog
    /// (009, which the hosted engine chains by name) shows it, and the operator's choice resolves it. The
    /// engine is made as ScanHost makes it once the licence check has passed (the check itself always refuses here).
    /// </summary>
    public class ScanErrorDialogTests
    {
        [Fact]
        public void JammedSheet_ShowsTheScanErrorDialog_AndResumingLetsTheSessionFinish()
        {
            string sheets = Path.GetTempFileName();
            File.WriteAllLines(sheets, new[] { "jam", "essay 1001 - 2 4,3,2,4" });
            Environment.SetEnvironmentVariable("SCANNER_SHEETS", sheets);
            Engine._IsStandAlone = true;
            ScanErrorDialogViewModel shown = null;
            int sheetsCompleted = 0;
            // the dialog is modal: once it is up, the operator's click on Resume
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                var dialog = Application.OpenForms.OfType<ScanErrorDialog>().FirstOrDefault();
                if (dialog == null)
                    return;
                timer.Stop();
                shown = dialog.ViewModel;
                dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>()
                    .Single(button => ((ErrorAction)button.Tag).Name == "ResumeScanning").PerformClick();
            };
            try
            {
                using (var engine = ScanEngine.Create())
                {
                    engine.FindAndConfigureScanner(ScannerSearchHints.DefaultSearchSettings, ScannerModel.Default);
                    engine.WaitAsyncTaskForScanEngine();
                    engine.SheetComplete += delegate { sheetsCompleted++; };
                    timer.Start();
                    ScanResult result = engine.Scan();

                    Assert.NotNull(shown);
                    Assert.Contains("The sheet jammed.", shown.Info);
                    Assert.Contains("Clear the jam, return the sheet to the input hopper and resume.", shown.Info);
                    Assert.Equal(new[] { "ResumeScanning", "RescanSheet", "CancelDocument", "EndSession" }, shown.Actions.Select(a => a.Name));
                    Assert.Equal(new[] { "Resume", "Rescan", "Cancel document", "End session" }, shown.Actions.Select(a => a.Text));
                    Assert.True(engine.WasScanErrorResolved());
                    Assert.Equal(1, sheetsCompleted);
                    Assert.Equal(string.Empty, result.Message);
                }
            }
            finally
            {
                timer.Dispose();
                Engine._IsStandAlone = false;
                Environment.SetEnvironmentVariable("SCANNER_SHEETS", null);
                File.Delete(sheets);
            }
        }
    }
}
