/*
 * Writes clips to a clip file through a native clip-file object that this class holds by pointer,
 * for use during a scan engine session. Opening picks append, replace or replace-at-serial mode,
 * either from the engine's current scan context or from an explicit call, and passes the mode code
 * and a serial number to OpenWriteClipFile. The writer can subscribe to the engine's document,
 * sheet and session events, and it closes itself when the session completes.
 * EnableCommitAndRollback drops those subscriptions and sets the flag that EnsureCanTransact
 * checks.
 */
using System;

#region Custom Additional Using Statements
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;
#endregion

namespace Renvivik.ScanTools.Prisma.Runtime
{
  //------------------------------------------------------------------------
  [EditorBrowsableAttribute(EditorBrowsableState.Never)]
  public sealed partial class ClipFileWriter : IDisposable
  {
    /// <summary>
    /// Mode codes passed to OpenWriteClipFile; only the replace-at mode is paired with a
    /// caller-chosen serial number, and the other two always get 1.
    /// </summary>
    const int OpenModeAppend = 0;
    const int OpenModeReplace = 1;
    const int OpenModeReplaceAt = 2;

    /// <summary>
    /// Open state read by EnsureCanOpen and EnsureIsOpen, so a second Open on an already open
    /// writer throws.
    /// </summary>
    bool _IsOpen = false;
    ScanEngine _ScanEngine = null;
    /// <summary>
    /// Set once by EnableCommitAndRollback; there is no method here that clears it again.
    /// </summary>
    bool _EnableCommitAndRollbackOperations = false;
    /// <summary>
    /// Guards the subscribe and unsubscribe paths so the five engine handlers are added at most
    /// once and removed only if they were added.
    /// </summary>
    bool _HasEventHandlers = false;
    eSIDIFCompressionFactor SidifCompression;
    /// <summary>
    /// Pointer to the native clip file, created in the constructor and released through DeleteImpl
    /// when Dispose runs.
    /// </summary>
    unsafe NativeClipFile* impl;

    //--------------------------------------------------------------
    internal unsafe ClipFileWriter(ScanEngine scanEngine)
    {
      _ScanEngine = scanEngine;
      impl = NativeClipFile.CreateInstance();

      if (scanEngine == null)
        throw new ArgumentNullException("scanEngine");

      GC.KeepAlive(this);
    }

    //------------------------------------------------------------------------
    public ClipFileWriter Open(string clipFile, ClippingLightSource clippingLightSource)
    {
      // The check runs before anything else, so an already open writer throws even if the engine
      // or context is missing.
      EnsureCanOpen();

      ScanEngine scanEngine = _ScanEngine;
      if (scanEngine == null)
        throw new InternalException("ClipFileWriter::OpenWriteClipFile - _ScanEngine is a null reference.");

      ScanEventArgs scanEventArgs = scanEngine._ScanEventArgs;
      if (scanEventArgs == null)
        throw new InternalException("ClipFileWriter::OpenWriteClipFile - _ScanEngine->_ScanEventArgs is a null reference.");

      ScanContext context = scanEventArgs.Context;
      if (context == null)
        throw new InternalException("ClipFileWriter::OpenWriteClipFile - _ScanEngine->_ScanEventArgs->Context is a null reference.");

      // Both values come from the current scan context, but the serial number is used only by the
      // ReplaceAtSerialNumber case.
      var dataFileOption = context.DataFileOption;
      int startingSerialNumber = context.StartingSerialNumber;

      switch (dataFileOption)
      {
        case DataFileOption.Replace:
          // Replace starts from serial number 1.
          return OpenWriteClipFile(clipFile, OpenModeReplace, 1, clippingLightSource );

        case DataFileOption.ReplaceAtSerialNumber:
          // For example, a StartingSerialNumber of 42 becomes OpenWriteClipFile(clipFile, 2, 42,
          // clippingLightSource).
          return OpenWriteClipFile(clipFile, OpenModeReplaceAt, startingSerialNumber, clippingLightSource );

        case DataFileOption.Append:
          return OpenWriteClipFile(clipFile, OpenModeAppend, 1, clippingLightSource );

        // Any DataFileOption value outside the three handled cases is reported as an internal
        // error rather than being opened in some default mode.
        default: throw new InternalException(String.Format("ClipFileWriter::Open: encountered unsupported data file option {0}",dataFileOption));
      }//switch
    }

    //------------------------------------------------------------------------
    public ClipFileWriter OpenForAppend(string clipFile, ClippingLightSource clippingLightSource )
    {
      return OpenWriteClipFile(clipFile, OpenModeAppend, 1, clippingLightSource );
    }

    //------------------------------------------------------------------------
    public ClipFileWriter OpenForReplace(string clipFile, ClippingLightSource clippingLightSource )
    {
      return OpenWriteClipFile(clipFile, OpenModeReplace, 1, clippingLightSource );
    }


    //------------------------------------------------------------------------
    public ClipFileWriter OpenForReplaceAt(string clipFile, int serialNumber, ClippingLightSource clippingLightSource )
    {
      return OpenWriteClipFile(clipFile, OpenModeReplaceAt, serialNumber, clippingLightSource );
    }

    //------------------------------------------------------------------------
    [return: MarshalAs( UnmanagedType.U1 )]
    public bool AppendClip( Clip clip )
    {
      return AddClipToFile( clip );
    }

    //------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsOpen()
    {
      return (bool)_IsOpen;
    }

    //------------------------------------------------------------------------
    public ClipFileWriter EnableCommitAndRollback()
    {
      // The flag is set before the handlers are removed, so EnsureCanTransact already passes once
      // this method returns.
      _EnableCommitAndRollbackOperations = true;
      // Without the engine event subscriptions, document, sheet and session events no longer reach
      // this writer, including the automatic Close on session completion.
      RemoveEventHandlers();
      return this;
    }

    //------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool RollbackCurrentSheet()
    {
      return RollbackSheet();
    }

    //------------------------------------------------------------------------
    void AddEventHandlers()
    {
      // Repeated calls add no duplicate subscriptions, because a delegate added twice would fire
      // twice.
      if (!_HasEventHandlers)
      {
        _HasEventHandlers = true;
        _ScanEngine.DocComplete     += OnDocComplete;
        _ScanEngine.DocCanceled     += OnDocCanceled;
        _ScanEngine.SheetComplete   += OnSheetComplete;
        _ScanEngine.SheetCanceled   += OnSheetCanceled;
        _ScanEngine.SessionComplete += OnSessionComplete;
      }
    }

    //------------------------------------------------------------------------
    void RemoveEventHandlers()
    {
      if (_HasEventHandlers)
      {
        _ScanEngine.DocComplete     -= OnDocComplete;
        _ScanEngine.DocCanceled     -= OnDocCanceled;
        _ScanEngine.SheetComplete   -= OnSheetComplete;
        _ScanEngine.SheetCanceled   -= OnSheetCanceled;
        _ScanEngine.SessionComplete -= OnSessionComplete;
        // The flag is cleared only after all five handlers are detached, so a later
        // AddEventHandlers call subscribes them again.
        _HasEventHandlers = false;
      }
    }

    //------------------------------------------------------------------------
    void OnSessionComplete(object sender, SessionCompleteEventArgs e)
    {
      // The end of the engine session closes the writer, but only while the event subscriptions
      // are active.
      Close();
    }

    //----------------------------------------------------------------------
    void Ensure([MarshalAs(UnmanagedType.U1)] bool result, string message)
    {
      // Turns a false status from a native call into an InvalidOperationException that carries the
      // given message.
      if (!result)
        throw new InvalidOperationException(message);
    }

    //------------------------------------------------------------------------
    void EnsureCanOpen()
    {
      // The field is copied to a local and then tested.
      bool isOpen = _IsOpen;
      if (isOpen)
        throw new InvalidOperationException("ClipFileWriter Object is already open.");
    }

    //------------------------------------------------------------------------
    void EnsureIsOpen()
    {
      bool isOpen = _IsOpen;
      if (!isOpen)
        throw new InvalidOperationException("ClipFileWriter Object is not open.");
    }

    //------------------------------------------------------------------------
    void EnsureCanTransact()
    {
      // Until EnableCommitAndRollback is called, commit and rollback are left to the coordination
      // with the master .sidif file that the message names.
      if (!_EnableCommitAndRollbackOperations)
        throw new InvalidOperationException(
            "Commit and Rollback operations are implicitly coordinated with the master clip file "
            + "(<data-file-name>.sidif).");
    }

    #region IDisposable members
    //------------------------------------------------------------------------
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The native object is released only on the explicit Dispose path; a false argument does
      // nothing here.
      if (disposing)
        DeleteImpl();
    }

    //------------------------------------------------------------------------
    public void Dispose()
    {
      Dispose( true );
      // No finalizer is declared in this class, so the call only carries out the usual dispose
      // pattern.
      GC.SuppressFinalize( this );
    }
    #endregion
  }//class
}//namespace
