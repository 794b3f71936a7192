/*
 * Reads, sets, clears and rebuilds the marks of one Sheet by passing each call to that Sheet or to
 * its image source. It also hands out MarkLocator objects for timing-track work on either side. It
 * keeps no state beyond the Sheet reference, so every mark read or written lives on the Sheet.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed class MarkBuilder : IDisposable
    {
        private Sheet _Sheet;

        internal MarkBuilder(Sheet sheet)
        {
            this._Sheet = sheet;
        }

        private void Cleanup()
        {
        }

        public Mark GetMark(SideOfSheet sos, int track, int cell)
        {
            return this._Sheet.GetMark(sos, track, cell);
        }

        public Mark SetMark(SideOfSheet sos, int track, int cell, Mark mark)
        {
            return this._Sheet.SetMark(sos, track, cell, mark);
        }

        public void BuildMarks(MarkStyle markStyle)
        {
            this._Sheet.BuildMarks(markStyle);
        }

        public void Clear()
        {
            this._Sheet.ClearMarks();
        }

        public void RebuildMarks(MarkStyle markStyle)
        {
            this._Sheet.RebuildMarks(markStyle);
        }

        public MarkLocator GetMarkLocator(SideOfSheet side)
        {
            Sheet sheet = this._Sheet;
            // With no image there is nothing to find marks in, so null is returned instead of a
            // locator.
            if (sheet._HasImage)
            {
                Side sheetSide;
                // Any value other than Front selects the back side.
                if (side == SideOfSheet.Front)
                {
                    sheetSide = sheet._Front;
                }
                else
                {
                    sheetSide = sheet._Back;
                }
                Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet sheetDefinition = sheet._SheetDefinition;
                // The locator gets the application from the sheet definition, and copies its
                // scanner settings into the locator's acquisition options.
                return new MarkLocator(sheetSide, sheetDefinition.Application);
            }
            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mark BuildMark(SideOfSheet side, Position position, MarkStyle markStyle, [MarshalAs(UnmanagedType.U1)] bool trace)
        {
            // Goes straight to the sheet's image source, skipping the Sheet's own mark methods
            // used above.
            return this._Sheet._Slk.BuildMark(side, position, markStyle, trace);
        }

        #region Dispose

        /// <summary>
        /// Disposing only runs Cleanup; the Sheet itself is not disposed.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
