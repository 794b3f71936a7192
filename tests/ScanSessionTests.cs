using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;
using Xunit;
using HostedScanEngine = Renvivik.ScanTools.Prisma.Runtime.Hosting.ScanEngine;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// A scan session from 004's Host.Scan: the SDK's licence check that ScanHost runs on its caller, and,
    /// behind it, a session on the essay definition the SDK example writes, replayed by the COM scan
    /// engine stand-in into 004's handlers.
    /// </summary>
    public class ScanSessionTests
    {
        [Fact]
        public void LicenceCheck_RefusesACallerWithNoKey_AndACallerWithAKey()
        {
            var noKey = Assert.Throws<InvalidOperationException>(() => new ScanHost());
            Assert.Equal("The assembly carries no SDK licence key (SdkLicenseKeyAttribute).", noKey.Message);

            // an assembly that carries a key and creates a ScanHost, as a licensed extension would
            var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("KeyedCaller"), AssemblyBuilderAccess.Run);
            assembly.SetCustomAttribute(new CustomAttributeBuilder(typeof(SdkLicenseKeyAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "ABCDEFGHJKLMNP" }));
            var type = assembly.DefineDynamicModule("KeyedCaller").DefineType("Caller", TypeAttributes.Public);
            var il = type.DefineMethod("Start", MethodAttributes.Public | MethodAttributes.Static).GetILGenerator();
            il.Emit(OpCodes.Newobj, typeof(ScanHost).GetConstructor(Type.EmptyTypes));
            il.Emit(OpCodes.Callvirt, typeof(IDisposable).GetMethod("Dispose"));
            il.Emit(OpCodes.Ret);
            var keyed = Assert.Throws<TargetInvocationException>(() => type.CreateType().GetMethod("Start").Invoke(null, null));
            Assert.Equal("The SDK licence key 'ABCDEFGHJKLMNP' is not valid.", keyed.InnerException.Message);
            Assert.False(Engine.IsStandAlone);
        }

        private static readonly string[] Events =
        {
            "SessionInit", "SheetInit", "SheetAcquired", "SheetIdentified", "DocInit", "SheetResolved", "SheetPrintAndStack",
            "SheetStacked", "SheetComplete", "SheetCanceled", "DocComplete", "DocCanceled", "ScanError", "SessionComplete"
        };

        /// <summary>Notes the name of each event it is subscribed to, as it is raised.</summary>
        private sealed class EventRecorder
        {
            private readonly List<string> _Names;
            private readonly string _Name;

            public EventRecorder(List<string> names, string name)
            {
                _Names = names;
                _Name = name;
            }

            public void Add(object sender, EventArgs e) { _Names.Add(_Name); }
        }

        [Fact]
        public void Session_DeliversEachSheetsEventsInOrderTo004_AndASheetOfAnotherTypeCancelsTheDocumentAndEndsIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "PRIRATOR Essay.CaldeviaAppDef"), sheets = Path.Combine(folder, "sheets.txt");
            Assembly.Load("ScanSdkExample").EntryPoint.Invoke(null, new object[] { new[] { "appdef", file } });
            // a second form type beside the essay form
            using (var app = Application.LoadApplication(file))
            {
                app.NewDocument("Objective", app.NewRecord("Objective")).NewSheet();
                app.SaveToFile(file);
            }
            File.WriteAllLines(sheets, new[] { "objective 1001 07 - A,B,C,D", "objective 1002 07 - B,C", "essay 1001 - 2 4,3,2,4", "objective 1003 07 - D" });
            Environment.SetEnvironmentVariable("SCANNER_SHEETS", sheets);
            var recorder = new List<string>();
            var images = new List<bool>();
            string endMessage = null;
            // as ScanHost.Initialize leaves it once the licence check has passed
            Engine._IsStandAlone = true;
            try
            {
                using (var engine = HostedScanEngine.Create())
                {
                    engine.FindAndConfigureScanner(ScannerSearchHints.DefaultSearchSettings, ScannerModel.Default);
                    engine.WaitAsyncTaskForScanEngine();
                    foreach (string name in Events)
                    {
                        EventInfo e = typeof(HostedScanEngine).GetEvent(name);
                        e.AddEventHandler(engine, Delegate.CreateDelegate(e.EventHandlerType, new EventRecorder(recorder, name), typeof(EventRecorder).GetMethod("Add")));
                    }
                    new Sample_User_Extension.Scan(engine);
                    // each sheet comes with its image and read levels from the driver
                    engine.SheetAcquired += (sender, e) => images.Add(e.Sheet.HasImage && e.Sheet.Front.ReadLevels != null);
                    // the message the session ends with, as the engine hands it to the host
                    engine.SessionComplete += (sender, e) => endMessage = engine._ScanEventArgs.GetScanResultForServerMessage().Message;

                    engine.Scan(file);
                }
            }
            finally
            {
                Engine._IsStandAlone = false;
                Environment.SetEnvironmentVariable("SCANNER_SHEETS", null);
                Directory.Delete(folder, true);
            }
            string[] sheet = { "SheetInit", "SheetAcquired", "SheetIdentified", "DocInit", "SheetResolved", "SheetPrintAndStack" };
            string[] stacked = sheet.Concat(new[] { "SheetStacked", "SheetComplete", "DocComplete" }).ToArray();
            Assert.Equal(new[] { "SessionInit" }.Concat(stacked).Concat(stacked).Concat(sheet)
                .Concat(new[] { "SheetCanceled", "DocCanceled", "SessionComplete" }), recorder);
            Assert.Equal("All documents in the batch must be of the same type.", endMessage);
            Assert.Equal(new[] { true, true, true }, images);
        }
    }
}
