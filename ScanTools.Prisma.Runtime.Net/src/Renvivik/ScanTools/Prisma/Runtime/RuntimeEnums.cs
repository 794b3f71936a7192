namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>The scanner models the runtime can drive (see Scanner.EnumerateSupportedScanners).</summary>
    public enum ScannerModel
    {
        Default = 0,
        EzData,
        Opscan4,
        Opscan6,
        Opscan8,
        Opscan16,
        iNSIGHT4,
        iNSIGHT4ES,
        iNSIGHT4ES_OMR,
        iNSIGHT20,
        iNSIGHT70,
        iNSIGHT150,
        iNSIGHT700c,
        iNSIGHT1500c,
        iNSIGHT1900
    }

    /// <summary>The scan event being raised; NotInEvent between events.</summary>
    public enum ScanEventId
    {
        NotInEvent = 0,
        SessionInit,
        SessionEnding,
        SessionComplete,
        SheetInit,
        SheetAcquired,
        SheetIdentified,
        SheetResolved,
        SheetPrintAndStack,
        SheetStacked,
        SheetComplete,
        SheetCanceled,
        DocInit,
        DocScore,
        DocStacked,
        DocComplete,
        DocCanceled,
        DocRejected,
        ScanErrorPreview,
        ScanError,
        ScanErrorResolved,
        Wait
    }

    /// <summary>The score event being raised; NotInEvent between events.</summary>
    public enum ScoreEventId
    {
        NotInEvent = 0,
        SessionInit,
        SessionComplete,
        DocEntry,
        DocExit,
        ServerMessageBox
    }

    /// <summary>The transform event being raised; NotInEvent between events.</summary>
    public enum TransformEventId
    {
        NotInEvent = 0
    }

    /// <summary>The scanner search event being raised; NotInEvent between events.</summary>
    public enum ScannerSearchEventId
    {
        NotInEvent = 0,
        ScannerSearch,
        ScannerFound,
        ScannerSearchComplete
    }

    /// <summary>
    /// Scan error codes; ScanErrorFactory enumerates the named codes from 2000 on, and each name is the
    /// key of its message (ScanErrors) and recovery text (RecoveryInstructions).
    /// </summary>
    public enum ScanErrorCode
    {
        UserError = 2000,
        Communications = 2001,
        EditFailure = 2002,
        LithoCodeMismatch = 2003,
        SheetSkewed = 2004,
        TimingTrackSkew = 2005,
        InvalidLeadingTimingMarkCount = 2006,
        InvalidTrailingTimingMarkCount = 2007,
        FrontImageQualityCheck = 2008,
        BackImageQualityCheck = 2009,
        ScannerOffline = 2010,
        ScannerNotReady = 2011,
        ScannerCoverOpen = 2012,
        HardwareBarCodeReaderError = 2013,
        ImageCapture = 2014,
        Jam = 2015,
        PicturePerfectSensorJam = 2016,
        JamPicturePerfectSensor = 2017,
        JamFrontPicturePerfectSensor = 2018,
        JamBackPicturePerfectSensor = 2019,
        ReturnSheetsToInputHopper = 2020
    }

    /// <summary>How a sheet left the transport.</summary>
    public enum SheetState
    {
        InProcess = 0,
        Completed,
        Canceled
    }

    /// <summary>Colour depth of a rendered clip, in bits per pixel.</summary>
    public enum ColorDepth
    {
        Default = 0,
        BlackWhite = 1,
        Gray4 = 4,
        Gray8 = 8,
        Rgb24 = 24
    }

    /// <summary>How a clip is written to a stream.</summary>
    public enum WriteMode
    {
        Overwrite = 0,
        Append
    }

    /// <summary>The direction the timing track is searched in.</summary>
    public enum SearchDirection
    {
        LeftToRight = 0,
        RightToLeft
    }
}
