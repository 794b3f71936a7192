using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Dispatch-only event interface: callers bind each method by its DispId, not by its position,
    /// so the DispId values must stay exactly as they are even though they are not consecutive.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Guid("8E31E988-CE4A-4689-B996-A49BB7BBE4FC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITransformEvents
    {
        /// <summary>
        /// PreserveSig with InternalCall leaves the call to the runtime's COM interop layer; the
        /// method has no managed body, and failure HRESULTs come back unchanged instead of being
        /// thrown as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void _SessionInit([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void _SessionComplete([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void _SessionEnding([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        void _DocEntry([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void _DocExit([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(12)]
        void _DocScore([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(35)]
        void _DocCorrect([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(36)]
        void _DocConvertingHeader([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(37)]
        void _DocConvertedHeader([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(38)]
        void _DocConverting([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(39)]
        void _DocConverted([MarshalAs(UnmanagedType.Interface), In] object args);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        void _ServerMessageBox([MarshalAs(UnmanagedType.Interface), In] object args);
    }

    /// <summary>
    /// Light and Dark are single bits and Both is their union (1 | 2 = 3), so a test for Both must
    /// check both bits rather than compare equality. Digitization (4) is a separate bit and can be
    /// combined with the others.
    /// </summary>
    [Flags]
    public enum ImageQualityCheck : int
    {
        [Description("No failed check")] OK = 0,
        [Description("Light Check")] Light = 1,
        [Description("Dark Check")] Dark = 2,
        [Description("Both")] Both = 3,
        [Description("Digitization Check")] Digitization = 4,
        [Description("Skew Check")] Skew = 8,
        [Description("Contrast Check")] Contrast = 16,
        [Description("White/Black Check")] WhiteBlack = 32
    }

    /// <seealso cref="ScanError" />
    public sealed class ImageQualityError : ScanError
    {
        /// <summary>
        /// Readonly fields can be set only during construction, so an error's details stay fixed
        /// once it is reported.
        /// </summary>
        public readonly Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet SideOfSheet;
        public readonly ImageQualityCheck ImageQualityCheck;

        internal ImageQualityError(ScanErrorCode code, Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet sideOfSheet, ImageQualityCheck imageQualityCheck, string message, string recoveryInstructions, string kernelMessage)
            : base(code, message, recoveryInstructions, kernelMessage)
        {
            SideOfSheet = sideOfSheet;
            ImageQualityCheck = imageQualityCheck;
        }
    }


    /// <seealso cref="ScanError" />
    public sealed class JamError : ScanError
    {
        public readonly JamLocation JamLocation;
        public readonly JamEvent JamEvent;

        internal JamError(ScanErrorCode code, JamLocation jamLocation, JamEvent jamEvent, string message, string recoveryInstructions, string kernelMessage)
            : base(code, message, recoveryInstructions, kernelMessage)
        {
            JamLocation = jamLocation;
            JamEvent = jamEvent;
        }
    }

    /// <summary>
    /// The kind of event that caused a jam.
    /// </summary>
    public enum JamEvent
    {
        /// <summary>
        /// The numbers are part of the reported jam data, so existing values must not be
        /// renumbered.
        /// </summary>
        FailedToReach = 0,      // The sheet never reached the jam sensor (pre and post).
        FailedToLeave = 1,      // The sheet never cleared the jam sensor (pre and post).
        UnexpectedSheet = 2     // A sheet was present at the jam sensor when one was not expected.
    }

    /// <summary>
    /// The actual location that a jam occurred.  The naming of of the Pick through the Thickness sensors are dependent on a
    /// horizontal paper path. These are used within the jam descriptions (a.k.a. data map).
    /// </summary>
    public enum JamLocation
    {
        /// <summary>
        /// The values are used in the jam descriptions, so adding a location means adding a new
        /// number, not shifting the existing ones.
        /// </summary>
        Pick = 0,           // The jam sensor of the Margarita Pick Module
        Thickness = 1,      // The jam sensor of the Margarita Thickness Module
        Skew = 2,           // The jam sensor of the Skew Module (front or back)
        DoubleSheet = 3,    // There is no jam sensor here unless a double feed sensor is added.
        PreHead = 4,        // The jam sensor is always checked.
        PostHead = 5,       // The post jam sensor is checked along with the PreHead
        PrePrint = 6,       // The expected sensors before that STI print head.
        Select = 7,         // The sensor before the Select module
        Output = 8,         // The sensor before the output module
        Alternate = 9,      // Sent when the alternate thickness is chosen.
        StackGate = 10,     // Sent when a stack gate jam is detected.
        Hopper1 = 11,       // Sent when a jam occurred after hopper 1.
        Hopper2 = 12,       // Sent when a jam occurred after hopper 2.
        Hopper3 = 13,       // Sent when a jam occurred after hopper 3.
        Hopper4 = 14,       // Sent when a jam occurred after hopper 4.
        PicturePerfect = 15 // Sent when a jam occurs with the image capture unit
    }

    /// <summary>
    /// Values 0 to 15 give one darkness level per hex digit, and the Description holds that digit.
    /// NotBuilt lies well outside this range so it can never be mistaken for a darkness level; code
    /// that compares levels numerically has to exclude it first.
    /// </summary>
    public enum MarkLevel
    {
        [Description("0")] Zero = 0,
        [Description("1")] One = 1,
        [Description("2")] Two = 2,
        [Description("3")] Three = 3,
        [Description("4")] Four = 4,
        [Description("5")] Five = 5,
        [Description("6")] Six = 6,
        [Description("7")] Seven = 7,
        [Description("8")] Eight = 8,
        [Description("9")] Nine = 9,
        [Description("A")] A = 10,
        [Description("B")] B = 11,
        [Description("C")] C = 12,
        [Description("D")] D = 13,
        [Description("E")] E = 14,
        [Description("F")] F = 15,
        [Description("NotBuilt")] NotBuilt = 205 // For bubbles that not drawn on a particular form
    }

    /// <summary>
    /// Default is set far from the 0 to 5 range so that keeping the captured format never collides
    /// with an explicit format, including any that may be added after BlackWhite.
    /// </summary>
    public enum PixelFormat
    {
        [Description("24-bit Color (non-drop)")] Rgb24 = 0,
        [Description("8-bit/256 colors")] Indexed8 = 1,
        [Description("8-bit grayscale ")] Gray8 = 2,
        [Description("4-bit/16 colors")] Indexed4 = 3,
        [Description("4-bit/16 levels of grayscale ")] Gray4 = 4,
        [Description("1-bit (bitonal or monochrome)")] BlackWhite = 5,
        [Description("Captured Pixel format")] Default = 999
    }

    /// <summary>
    /// The numeric order does not follow release order, since Production is 1 and Beta is 2, so
    /// maturity must be compared by name and never by value.
    /// </summary>
    public enum ProductMaturity
    {
        [Description("Use for internal QA.")] Development = 0,
        [Description("Use for production versions of your custom software.")] Production = 1,
        [Description("Use for providing feedback on suitability for your application scenarios.")] Beta = 2,
        [Description("Use for early feedback on product features.")] Prerelease = 3
    }

    public struct RGB
    {
        /// <summary>
        /// Field order follows the in-memory layout Blue, Green, Red, then a reserved byte, so four
        /// bytes per colour; reordering these fields changes the layout that marshalled colour data
        /// is read with.
        /// </summary>
        public readonly byte Blue;
        public readonly byte Green;
        public readonly byte Red;
        internal readonly byte Reserved;
    }
    public delegate void ScanErrorEventDelegate(object sender, ScanErrorEventArgs e);
    public delegate void ScanErrorPreviewEventDelegate(object sender, ScanErrorPreviewEventArgs e);
}
