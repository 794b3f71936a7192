/*
 * Tests runtime classes directly, with no scanner: ScanErrorFactory's texts for every error code,
 * EditErrorFactory's message for a rule with a single bound, and ScanEngine sending the current
 * sheet to a stacker. The stacker test sets the engine's scanner and event-data fields itself. It
 * then reads the result from both the sheet and the event-data object it passed in.
 */
using System;
using System.Linq;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime;
using Xunit;
using Sheet = Renvivik.ScanTools.Prisma.Runtime.Sheet;
using Builder = Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder;

namespace PRIRATORScanner.Tests
{
    /// <summary>
    /// Rules of the scanning runtime (008) that a scan session rests on: how a scan error is built with
    /// its resource texts, and how the engine sends the sheet in the transport to a stacker. The engine
    /// is the runtime's own ScanEngine, given the scanner and event data that a session gives it.
    /// </summary>
    public class ScanRuntimeTests
    {
        [Fact]
        public void ScanError_OfEachCode_CarriesItsMessage_AndRecoveryWhereTheCodeHasOne()
        {
            var factory = new ScanErrorFactory();
            // Every ScanErrorCode value is tried, so a code without resource texts fails here.
            foreach (ScanErrorCode code in Enum.GetValues(typeof(ScanErrorCode)))
            {
                ScanError error = factory.MakeScanError(code, "kernel");
                Assert.Equal(code, error.Code);
                Assert.DoesNotContain("ScanToolsLink", error.Message);
                Assert.Equal("kernel", error.KernelMessage);
                // Recovery text is checked only for codes the factory says need it. Where it is
                // checked, it must not be blank or contain ScanToolsLink.
                if (ScanErrorFactory.IsRecoveryStringRequired(code))
                    Assert.False(string.IsNullOrWhiteSpace(error.RecoveryInstructions) || error.RecoveryInstructions.Contains("ScanToolsLink"), code.ToString());
            }

            // With 3 sheets and the primary select stacker, the recovery text is the jam text
            // followed by a sentence that names that count and stacker.
            ScanError jam = factory.MakeScanError(ScanErrorCode.Jam, "", 3, Stacker.PrimarySelect);
            Assert.Equal("The sheet jammed.", jam.Message);
            Assert.Equal("Clear the jam, return the sheet to the input hopper and resume. Return 3 sheet(s) from the primary select stacker to the input hopper.", jam.RecoveryInstructions);
            Assert.Equal("Wrong number of timing marks on the back: 7.", factory.MakeTimingMarkCountError(SideOfSheet.Back, 7, "").Message);
        }

        [Fact]
        public void EditError_OfARuleWithOneBound_NamesThatBound()
        {
            Application app = null;
            Builder.Application.WithSingleOMRForm("Essay", 48, data: fields => fields.Numeric("Score", 2)).VisitDetails(details => app = details);
            var document = app.Documents.Single();
            var rule = app.NewEditProfile().NewEditRule(document, document.Record.Fields["Score"]);
            var factory = new EditErrorFactory();

            // Only the lower bound is set, so the message names 10. Next the lower bound is
            // cleared and only the upper bound, 90, is set.
            rule.ValueRangeFrom = "10";
            Assert.Contains("The value must be at least 10.", factory.MakeEditError(rule, 1, EditErrorCode.LowerBound, "", "05", 0, 0).Messages);
            rule.ValueRangeFrom = "";
            rule.ValueRangeTo = "90";
            Assert.Contains("The value must be at most 90.", factory.MakeEditError(rule, 1, EditErrorCode.UpperBound, "", "95", 0, 0).Messages);
        }

        /// <summary>The engine's event data as the COM engine hands it over: it records the stacker asked for.</summary>
        public sealed class EngineArgs
        {
            /// <summary>
            /// The value stays -1 until SetStacker is called, so the assert on it shows the engine
            /// passed the stacker through.
            /// </summary>
            public int Stacker = -1;

            public void SetStacker(int stacker) { Stacker = stacker; }
        }

        [Fact]
        public void SheetInTheTransport_GoesToTheStackerAsked_UnlessTheScannerHasItDisabled()
        {
            var args = new EngineArgs();
            using (var engine = new ScanEngine())
            {
                engine._ActiveScanner = new Scanner(ScannerModel.iNSIGHT4ES, null, true, true, false, false);
                // These fields are set directly, so no scanner search or scan runs. The sheet is
                // where the engine records the chosen stacker.
                engine._ScanEventArgs = new ScanEventArgs(args, engine) { Sheet = new Sheet() };

                // The scanner as built has its select stacker disabled, so both select stackers
                // are refused with InvalidOperationException.
                var disabled = Assert.Throws<InvalidOperationException>(() => engine.SendSheetToPrimarySelectStacker());
                Assert.Equal("The select stacker is disabled.", disabled.Message);
                Assert.Throws<InvalidOperationException>(() => engine.SendSheetToSecondarySelectStacker());

                engine.ActiveScanner.SelectStacker.Disabled = false;
                engine.SendSheetToPrimarySelectStacker();
                Assert.Equal(Stacker.PrimarySelect, engine._ScanEventArgs.Sheet.Stacker);
                // The engine also passes the stacker to the event data as an int, here the value
                // of Stacker.PrimarySelect.
                Assert.Equal((int)Stacker.PrimarySelect, args.Stacker);

                engine.SendSheetToOutputStacker();
                Assert.Equal(Stacker.Output, engine._ScanEventArgs.Sheet.Stacker);
            }
        }
    }
}
