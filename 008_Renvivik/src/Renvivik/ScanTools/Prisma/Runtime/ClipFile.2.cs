using System;
using ADAPP = Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>The native half of ClipFile: opening the imaging library's renderer on a clip file, and wrapping its clips.</summary>
    public sealed unsafe partial class ClipFile
    {
        /// <summary>Opens a clip file written for the application (which the caller keeps).</summary>
        internal void Open(ADAPP.Application application, string clipFile)
        {
            if (application == null) throw new ArgumentNullException("application");
            if (string.IsNullOrWhiteSpace(clipFile)) throw new ArgumentNullException("clipFile");
            Close();
            m_pSidif = CCaldeviaImageRenderer.Open(clipFile);
            m_pSharedRenderer = (RenderHelper*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(RenderHelper));
            *m_pSharedRenderer = default(RenderHelper);
            _Application = application;
            _AppDefFile = application.File;
            _MasterClipFile = clipFile;
        }

        /// <summary>A clip over a native image (null for none); the clip owns the image.</summary>
        Clip Wrap(CCaldeviaImage* image, ClipRenderOptions options)
        {
            if (image == null)
                return null;
            Clip clip = new Clip(null, image, m_pSharedRenderer);
            clip.RenderOptions = options;
            return clip;
        }
    }
}

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>The grid lookup ClipFile makes on a document (the native module's helper).</summary>
    internal static class DocumentGrids
    {
        /// <summary>
        /// The resolved grid bound to this very field with the lowest StartPositionInField over all
        /// sheets, the first found on a tie; null when the field has none.
        /// </summary>
        internal static ADAPP.ResolvedGrid GetFirstOrOnlyGridForField(this ADAPP.Document document, ADAPP.Field field)
        {
            if (field is null) throw new ArgumentNullException("field");
            if (document is null) throw new ArgumentNullException("document");
            ADAPP.ResolvedGrid first = null;
            foreach (ADAPP.Sheet sheet in document.Sheets)
                foreach (ADAPP.Grid grid in sheet.Grids)
                    if (ReferenceEquals(grid.Field, field) && grid is ADAPP.ResolvedGrid resolved
                        && (first is null || grid.StartPositionInField < first.StartPositionInField))
                        first = resolved;
            return first;
        }
    }
}
