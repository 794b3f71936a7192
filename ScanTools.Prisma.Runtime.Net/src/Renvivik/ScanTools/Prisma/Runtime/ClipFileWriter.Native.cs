using System;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The native half of ClipFileWriter: the imaging library's clip file. Unless the caller takes over
    /// commit and rollback, a sheet's clips are committed when the sheet completes and dropped when it is
    /// canceled, and a canceled document drops all of its clips.
    /// </summary>
    public sealed partial class ClipFileWriter
    {
        ClippingLightSource _ClippingLightSource;

        unsafe ClipFileWriter OpenWriteClipFile(string clipFile, int openMode, int serialNumber, ClippingLightSource clippingLightSource)
        {
            EnsureCanOpen();
            if (string.IsNullOrWhiteSpace(clipFile))
                throw new ArgumentNullException("clipFile");
            Ensure(impl != null && impl->Open(clipFile, openMode, serialNumber), "ClipFileWriter could not open " + clipFile);
            _IsOpen = true;
            _ClippingLightSource = clippingLightSource;
            if (!_EnableCommitAndRollbackOperations)
                AddEventHandlers();
            return this;
        }

        unsafe bool AddClipToFile(Clip clip)
        {
            EnsureIsOpen();
            if (clip == null)
                throw new ArgumentNullException("clip");
            bool added = impl->AddClip(clip.m_pImg);
            GC.KeepAlive(clip);
            return added;
        }

        unsafe bool RollbackSheet()
        {
            EnsureIsOpen();
            EnsureCanTransact();
            return impl->Rollback(false);
        }

        unsafe void OnSheetComplete(object sender, SheetCompleteEventArgs e) { if (_IsOpen) impl->Commit(false); }

        unsafe void OnSheetCanceled(object sender, SheetCanceledEventArgs e) { if (_IsOpen) impl->Rollback(false); }

        unsafe void OnDocComplete(object sender, DocCompleteEventArgs e) { if (_IsOpen) impl->Commit(true); }

        unsafe void OnDocCanceled(object sender, DocCanceledEventArgs e) { if (_IsOpen) impl->Rollback(true); }

        /// <summary>Commits what was added and closes the file; the writer can't be opened again.</summary>
        public unsafe void Close()
        {
            RemoveEventHandlers();
            if (_IsOpen && impl != null)
            {
                impl->Commit(true);
                impl->Close();
            }
            _IsOpen = false;
        }

        unsafe void DeleteImpl()
        {
            Close();
            NativeClipFile.Release(impl);
            impl = null;
        }
    }
}
