/*
 * Opens the imaging library's renderer on a clip file, allocates one zeroed render helper for the
 * file, and records the application and file paths. Wrap then builds managed clips over native
 * images, each pointing at that one helper. DocumentGrids walks every sheet of a document to find,
 * among the resolved grids tied to a field, the one that starts earliest in the field.
 */
using System;
using System.Collections.Generic;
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
            // Close runs before any new native handle or helper is assigned, so a second Open does
            // not simply overwrite the earlier state.
            Close();
            m_pSidif = CCaldeviaImageRenderer.Open(clipFile);
            // AllocHGlobal returns uninitialised memory, so the helper is zeroed on the next line
            // before any clip renders with it.
            m_pSharedRenderer = (RenderHelper*)System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(RenderHelper));
            *m_pSharedRenderer = default(RenderHelper);
            _Application = application;
            _AppDefFile = application.File;
            _MasterClipFile = clipFile;
        }

        /// <summary>A clip over a native image (null for none); the clip owns the image.</summary>
        Clip Wrap(CCaldeviaImage* image, ClipRenderOptions options)
        {
            // A null image gives a null clip, not an empty one, so callers can treat it as a
            // not-found result.
            if (image == null)
                return null;
            // The clip gets no region and keeps the file's shared helper pointer rather than its
            // own.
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
        /// Returns the resolved grid of the field with the lowest StartPositionInField, or null if
        /// there is none. For example, grids starting at 5 on sheet 1 and at 2 on sheet 2 give the
        /// one at 2.
        /// </summary>
        internal static Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid GetFirstOrOnlyGridForField(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document, Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field)
        {
            if (field is null)
            {
                throw new ArgumentNullException("field");
            }
            if (document is null)
            {
                throw new ArgumentNullException("document");
            }
            // The enumerators are disposed by hand in finally blocks, as foreach would do.
            IEnumerator<Renvivik.ScanTools.Prisma.ApplicationDefinition.Grid> grids;
            IEnumerator<Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet> sheets;
            Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid firstGrid = null;
            sheets = document.Sheets.GetEnumerator();
            try
            {
                while (sheets.MoveNext())
                {
                    grids = sheets.Current.Grids.GetEnumerator();
                    try
                    {
                        while (grids.MoveNext())
                        {
                            Renvivik.ScanTools.Prisma.ApplicationDefinition.Grid grid = grids.Current;
                            if (ReferenceEquals(grid.Field, field))
                            {
                                // Grids that are not ResolvedGrid are skipped, even when they
                                // belong to the field.
                                Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid resolvedGrid = grid as Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid;
                                if (!(resolvedGrid is null))
                                {
                                    // With strict less-than, a tie keeps the grid met first in
                                    // sheet and grid order.
                                    if (firstGrid is null || resolvedGrid.StartPositionInField < firstGrid.StartPositionInField)
                                    {
                                        firstGrid = resolvedGrid;
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (grids != null)
                        {
                            grids.Dispose();
                        }
                    }
                }
            }
            finally
            {
                if (sheets != null)
                {
                    sheets.Dispose();
                }
            }
            return firstGrid;
        }
    }
}
