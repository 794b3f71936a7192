/*
 * Gives callers one sheet's scanned image and passes barcode reads, region evaluation and clip
 * extraction on to the Sheet it was built for. The sheet constructor picks either the
 * alternate-stream buffer or the gray-scale buffer. It also stores the stream choice, so every
 * GetClip and GetClipRegion call asks the Sheet for that same stream. Each operation except the
 * ImageBuffer getter first checks that a Sheet is attached and throws InvalidOperationException if
 * none is. A clipper built from a bare buffer, or with no arguments, can therefore only expose
 * that buffer.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public partial class ImageClipper : IDisposable
    {
        /// <summary>
        /// Buffer returned by ImageBuffer. It is null when built for the primary stream of a sheet
        /// with no image, and null from the parameterless constructor.
        /// </summary>
        internal ImageBuffer _ImageBuffer;

        /// <summary>
        /// Sheet that every operation is passed to. It is null for the buffer-only and
        /// parameterless constructors, so on those instances the operations throw "No Sheet
        /// Context".
        /// </summary>
        internal Sheet _Sheet;

        /// <summary>
        /// Passed to the Sheet's GetClip and GetClipRegion overloads to pick the stream a clip is
        /// cut from. ResolveBarcode and EvaluateRegion do not pass it.
        /// </summary>
        internal bool _AlternateStream;

        /// <summary>
        /// When alternateStream is true, the buffer is the sheet's AlternateStreamBuffer whatever
        /// _HasImage says. When it is false, the buffer is the gray-scale buffer only if _HasImage
        /// is set, and null otherwise.
        /// </summary>
        internal ImageClipper(Sheet sheet, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            this._Sheet = sheet;
            this._AlternateStream = alternateStream;
            ImageBuffer imageBuffer;
            if (alternateStream)
            {
                imageBuffer = sheet.AlternateStreamBuffer;
            }
            else
            {
                imageBuffer = (sheet._HasImage ? sheet._GrayScaleBuffer : null);
            }
            this._ImageBuffer = imageBuffer;
        }

        /// <summary>
        /// Leaves _Sheet null, so only the ImageBuffer getter works on this instance.
        /// </summary>
        internal ImageClipper(ImageBuffer imageBuffer)
        {
            this._ImageBuffer = imageBuffer;
        }

        internal ImageClipper()
        {
        }

        private void Cleanup()
        {
        }

        public ImageBuffer ImageBuffer
        {
            get
            {
                return this._ImageBuffer;
            }
        }

        /// <summary>
        /// The sheet's image source (_Slk) decodes the barcode, not this clipper's buffer. The
        /// sheet context is checked before the region.
        /// </summary>
        public string ResolveBarcode(Region region, BarcodeTypes barcodeTypes, int length, BarcodeOrientations orientations, SkewDegree allowedSkew)
        {
            Sheet sheet = this._Sheet;
            if (sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            return sheet._Slk.ResolveBarcode(region, barcodeTypes, length, orientations, allowedSkew);
        }

        /// <summary>
        /// Same as the full overload, with orientations set to VerticalAndHorizontal and no allowed
        /// skew.
        /// </summary>
        [Obsolete]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string ResolveBarcode(Region region, BarcodeTypes barcodeTypes, int length)
        {
            return this.ResolveBarcode(region, barcodeTypes, length, BarcodeOrientations.VerticalAndHorizontal, SkewDegree.none);
        }

        public MarkLevel EvaluateRegion(Region evaluateRegion, GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff)
        {
            Sheet sheet = this._Sheet;
            if (sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            if (evaluateRegion == null)
            {
                throw new ArgumentNullException("evaluateRegion");
            }
            // The Sheet evaluates the region directly, and _AlternateStream has no part in it.
            return sheet.EvaluateRegion(evaluateRegion, grayboxSubtype, grayboxCutoff);
        }

        public Clip GetClip(ResolvedGrid resolvedGrid)
        {
            Sheet sheet = this._Sheet;
            if (sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            if (resolvedGrid == null)
            {
                throw new ArgumentNullException("resolvedGrid");
            }
            return sheet.GetClip(resolvedGrid, this._AlternateStream);
        }

        public Clip GetClip(string clipName)
        {
            if (this._Sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            // Whitespace-only names are rejected just like null or empty ones, so "  " throws
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(clipName))
            {
                throw new ArgumentException("Cannot be null or empty", "clipName");
            }
            return this._Sheet.GetClip(clipName, this._AlternateStream);
        }

        public Clip GetClip(Region region, Region evaluateRegion, GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff)
        {
            if (this._Sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            if (evaluateRegion == null)
            {
                throw new ArgumentNullException("evaluateRegion");
            }
            // The clip region goes through ConvertToSheetPixels before the Sheet sees it, while
            // evaluateRegion is passed unchanged.
            return this._Sheet.GetClip(this.ConvertToSheetPixels(region), evaluateRegion, grayboxSubtype, grayboxCutoff, this._AlternateStream);
        }

        public Clip GetClip(Region region)
        {
            if (this._Sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            // As in the overload above, the region is converted with ConvertToSheetPixels before
            // it reaches the Sheet.
            return this._Sheet.GetClip(this.ConvertToSheetPixels(region), this._AlternateStream);
        }

        public Region GetClipRegion(Region region, UnitOfMeasure unitOfMeasure)
        {
            if (this._Sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            // An empty region is rejected before the Sheet is asked to express it in
            // unitOfMeasure.
            if (region.IsEmpty())
            {
                throw new ArgumentException("Cannot be empty.", "region");
            }
            return this._Sheet.GetClipRegion(region, unitOfMeasure, this._AlternateStream);
        }

        public Region GetClipRegion(string clipName, UnitOfMeasure unitOfMeasure)
        {
            if (this._Sheet == null)
            {
                throw new InvalidOperationException("No Sheet Context");
            }
            if (string.IsNullOrWhiteSpace(clipName))
            {
                throw new ArgumentException("Cannot be null or empty", "clipName");
            }
            return this._Sheet.GetClipRegion(clipName, unitOfMeasure, this._AlternateStream);
        }

        #region Dispose [definition]

        /// <summary>
        /// Virtual, so a derived clipper can add its own cleanup. Disposing runs Cleanup and does
        /// not dispose the Sheet or the buffer.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
