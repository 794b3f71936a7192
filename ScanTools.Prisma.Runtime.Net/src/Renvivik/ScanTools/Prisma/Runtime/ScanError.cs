using System.Collections.Generic;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// A scan error as the operator sees it: the code, its resolved message and recovery text, and the
    /// scanner's own message. ScanErrorFactory builds them from the ScanToolsLink resources.
    /// </summary>
    public class ScanError
    {
        public readonly ScanErrorCode Code;
        public readonly string Message;
        public readonly string RecoveryInstructions;
        public readonly string KernelMessage;

        internal ScanError(ScanErrorCode code, string message, string recoveryInstructions, string kernelMessage)
        {
            Code = code;
            Message = message;
            RecoveryInstructions = recoveryInstructions;
            KernelMessage = kernelMessage;
        }

        public override string ToString() { return Message; }
    }

    /// <seealso cref="ScanError" />
    public sealed class LithoMismatchError : ScanError
    {
        public readonly string ExpectedLithoCode;
        public readonly string ActualLithoCode;

        internal LithoMismatchError(string expectedLithoCode, string actualLithoCode, string message, string recoveryInstructions, string kernelMessage)
            : base(ScanErrorCode.LithoCodeMismatch, message, recoveryInstructions, kernelMessage)
        {
            ExpectedLithoCode = expectedLithoCode;
            ActualLithoCode = actualLithoCode;
        }
    }

    /// <seealso cref="ScanError" />
    public sealed class TimingMarkCountError : ScanError
    {
        public readonly SideOfSheet SideOfSheet;
        public readonly int Count;

        internal TimingMarkCountError(ScanErrorCode code, SideOfSheet sideOfSheet, int count, string message, string recoveryInstructions, string kernelMessage)
            : base(code, message, recoveryInstructions, kernelMessage)
        {
            SideOfSheet = sideOfSheet;
            Count = count;
        }
    }

    /// <seealso cref="ScanError" />
    public sealed class SkewError : ScanError
    {
        internal SkewError(string message, string recoveryInstructions, string kernelMessage)
            : base(ScanErrorCode.SheetSkewed, message, recoveryInstructions, kernelMessage)
        {
        }
    }

    /// <seealso cref="ScanError" />
    public sealed class TimingTrackSkewError : ScanError
    {
        public readonly int FrontSkew;
        public readonly int BackSkew;

        internal TimingTrackSkewError(int frontSkew, int backSkew, string message, string recoveryInstructions, string kernelMessage)
            : base(ScanErrorCode.TimingTrackSkew, message, recoveryInstructions, kernelMessage)
        {
            FrontSkew = frontSkew;
            BackSkew = backSkew;
        }
    }

    /// <seealso cref="ScanError" />
    public sealed class SheetEdgeError : ScanError
    {
        internal SheetEdgeError(ScanErrorCode code, string message, string recoveryInstructions, string kernelMessage)
            : base(code, message, recoveryInstructions, kernelMessage)
        {
        }
    }

    /// <seealso cref="ScanError" />
    public sealed class ThicknessRangeError : ScanError
    {
        public readonly int Mils;
        public readonly int ScannerCounts;
        public readonly int MaxAllowedScannerCounts;

        internal ThicknessRangeError(ScanErrorCode code, int mils, int scannerCounts, int maxAllowedScannerCounts, string message, string recoveryInstructions, string kernelMessage)
            : base(code, message, recoveryInstructions, kernelMessage)
        {
            Mils = mils;
            ScannerCounts = scannerCounts;
            MaxAllowedScannerCounts = maxAllowedScannerCounts;
        }
    }

    /// <summary>The document failed its edit profile; EditErrors lists each field's failure.</summary>
    public sealed class EditFailure : ScanError
    {
        public readonly IList<EditError> EditErrors;

        internal EditFailure(IList<EditError> editErrors, string message, string kernelMessage)
            : base(ScanErrorCode.EditFailure, message, string.Empty, kernelMessage)
        {
            EditErrors = editErrors;
        }
    }

    /// <summary>An error a user extension raised, with its own message and recovery text.</summary>
    public sealed class UserError : ScanError
    {
        internal UserError(string message, string recoveryInstructions)
            : base(ScanErrorCode.UserError, message, recoveryInstructions, string.Empty)
        {
        }
    }

    /// <summary>
    /// One way out of a scan error, as the error dialog offers it: its name, what it does, and the
    /// label and tooltip from the ScanErrorActionUI resources.
    /// </summary>
    public sealed class ScanErrorAction
    {
        public readonly string Name;
        public readonly System.Action Action;
        public readonly string Text;
        public readonly string ToolTip;

        internal ScanErrorAction(string name, System.Action action, string text, string toolTip)
        {
            Name = name;
            Action = action;
            Text = text;
            ToolTip = toolTip;
        }
    }
}
