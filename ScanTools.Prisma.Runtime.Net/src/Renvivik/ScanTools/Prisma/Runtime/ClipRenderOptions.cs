using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ComponentModel.Design;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed partial class ClipRenderOptions : IDisposable
    {
        #region Implementation
        /// <summary>
        /// Native options block read and written by most properties below. It is null after
        /// ReleaseOptions; every accessor checks for that, so getters then return false or 0 and
        /// setters do nothing.
        /// </summary>
        internal unsafe CClipRenderOptions* pOpts;
        /// <summary>
        /// These are managed-only colour settings. PixelFormat is derived from _BitDepth and
        /// _Grayscale, not from the native block.
        /// </summary>
        internal int _BitDepth;
        internal bool _Grayscale;
        private int _ResultingBitsPerPixel;

        #region Destructors



        /// <summary>
        /// Frees the native block at most once. pOpts is set to null after the delete, so a second
        /// call finds null and does nothing.
        /// </summary>
        private unsafe void ReleaseOptions()
        {
            if (pOpts != null)
            {
                // The size passed here must match the native struct that pOpts points to.
                Module1.delete(pOpts, (UInt32)sizeof(CClipRenderOptions));
            }
            pOpts = null;
            // Keeps this object reachable until the native delete has returned.
            System.GC.KeepAlive(this);
        }

        #endregion
        #endregion

        #region Parameters
        #region FileType
        private ApplicationDefinition.ImageFileType _FileType;
        /// <summary>
        /// The type of image file to Render a page or clip to.
        /// </summary>
        public ApplicationDefinition.ImageFileType FileType
        {
            get
            {
                return _FileType;
            }
            set
            {
                _FileType = value;
            }
        }
        #endregion
        #region MultiPageFile
        private bool _MultiPageFile;
        /// <summary>
        /// True to render several sheets to one image file.
        /// </summary>
        public bool MultiPageFile
        {
            get
            {
                return _MultiPageFile;
            }
            set
            {
                _MultiPageFile = value;
            }
        }
        #endregion
        #region CompressionType
        private ApplicationDefinition.ImageCompression _CompressionType;
        /// <summary>
        /// Tiff image compression type. Not used with other file types.
        /// </summary>
        public ApplicationDefinition.ImageCompression CompressionType
        {
            get
            {
                return _CompressionType;
            }
        }
        #endregion
        #region QualityFactor
        private int _QualityFactor;
        /// <summary>
        /// Jpeg image compression quality factor. Not used with other image file types.
        /// </summary>
        public int QualityFactor
        {
            get
            {
                return _QualityFactor;
            }
            set
            {
                _QualityFactor = value;
            }
        }
        #endregion
        #region Conversion to and from ColorDepth
        private unsafe ColorDepth Convert(int* desiredAndFinalDepth, Int32 bitDepth)
        {
            return LeadtoolsInterop.Convert(this, desiredAndFinalDepth, bitDepth);
        }




        internal void Validate() { LeadtoolsInterop.Validate(this); }

        #endregion

        #region Dpi
        /// <summary>
        /// The Dpi to resample the clip or page.
        /// </summary>
        public unsafe int Dpi
        {
            get
            {
                // Reads 0 when no native block exists, which is the same value the setter stores
                // for out-of-range input.
                return pOpts == null ? 0 : pOpts->ResultingDpi;
            }
            set
            {
                // Only 0 to 600 inclusive are kept, and anything else becomes 0. For example 600
                // stays 600, while 900 or -1 are stored as 0.
                if (value < 0 || 600 < value)
                    value = 0;

                if (pOpts != null)
                    pOpts->ResultingDpi = value;
            }
        }
        #endregion
        #region PixelFormat

        /// <summary>
        /// The color bit depth to render a clip or page.
        /// </summary>
        public PixelFormat PixelFormat
        {
            get
            {
                // The 1-bit and 24-bit cases ignore _Grayscale. The 4-bit and 8-bit cases pick the
                // gray or indexed variant from it, so 8 with _Grayscale true gives Gray8 and with
                // false gives Indexed8.
                switch (_BitDepth)
                {
                    case 0:

                        return PixelFormat.Default;

                    // 1 Bit

                    case 1:

                        return PixelFormat.BlackWhite;

                    // 4 bit

                    case 4:

                        return _Grayscale ? PixelFormat.Gray4 : PixelFormat.Indexed4;

                    // 8 bit

                    case 8:

                        return _Grayscale ? PixelFormat.Gray8 : PixelFormat.Indexed8;

                    // 24 bit

                    case 24:

                        return PixelFormat.Rgb24;
                }
                // Any other bit depth, such as 2 or 16, fails the assertion in debug builds and
                // falls back to Rgb24 in release builds.
                Debug.Assert(false);
                return PixelFormat.Rgb24;
            }
            set
            {
                // The inverse of the getter: the bit depth and, for 4 and 8 bits, gray or indexed.
                _BitDepth = value == PixelFormat.Default ? 0 : value == PixelFormat.BlackWhite ? 1
                    : value == PixelFormat.Gray4 || value == PixelFormat.Indexed4 ? 4
                    : value == PixelFormat.Gray8 || value == PixelFormat.Indexed8 ? 8 : 24;
                _Grayscale = value == PixelFormat.Gray4 || value == PixelFormat.Gray8;
            }
        }


        internal int BitDepth
        {
            get
            {
                return _BitDepth;
            }
            set
            {
                _BitDepth = value;
            }
        }
        internal bool Grayscale
        {
            get
            {
                return _Grayscale;
            }
            set
            {
                _Grayscale = value;
            }
        }
        internal int ResultingBitsPerPixel
        {
            get
            {
                return _ResultingBitsPerPixel;
            }
            set
            {
                _ResultingBitsPerPixel = value;
            }
        }

        #endregion

        #region ColorDepth
        /// <summary>
        /// Controls the number of colors in the rendered clip or page image.
        /// </summary>
        internal unsafe ColorDepth ColorDepth
        {
            get
            {
                // With no native block this reads as ColorDepth value 0.
                return pOpts == null ? 0 : (ColorDepth)pOpts->ResultingColorDepth;
            }
            set
            {
                if (pOpts != null)
                {
                    pOpts->ResultingColorDepth = (int)value;
                }
            }
        }

        #endregion

        #region AllowDithering

        /// <summary>
        /// True to allow dithering, which may improve the quality of the result. 
        /// CAUTION! Dithering occurs when colors are reduced and there are not enough unique colors
        /// for the algorithm to do a direct color to color conversion. It is not always possible
        ///  to know that dithering is needed. The only way to identify when dithering is happening 
        /// is by comparing timing results. If you do not measure your execution times, 
        /// the default value should be unconditionally acceptable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool AllowDithering
        {
            get
            {
                // Stored as an int flag. Any nonzero value reads as true, and the setter writes
                // only 1 or 0.
                return pOpts == null ? false : pOpts->ForceDither == 0 ? false : true;
            }
            set
            {
                if (pOpts != null)
                    pOpts->ForceDither = value ? 1 : 0;

            }
        }
        #endregion

        #region RenderFullPageImage

        /// <summary>
        /// True to have the entire scanned page rendered, instead of just the clip image.
        /// The error clip is also rendered on the image after the clip rotation, if any.
        /// The clip image is normally centered in the image, adjusting offset values by the sheet clip image offset.
        /// This may seem wrong, but we found that the clip image is not always in the correct spot on the scanned image.
        /// The full size of the rendered clip image is max(clip.width, clip.height) * 1.5.
        /// The clip image canvas chande. The original image is centered. The original position of the clip image will change.
        /// CAUTION - This is mostly a debugging tool.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool RenderFullPageImage
        {
            get
            {
                return pOpts == null ? false : pOpts->RenderFullPageImage;
            }
            set
            {
                if (pOpts != null)
                    pOpts->RenderFullPageImage = value;
            }
        }
        #endregion

        #region RenderParentGrid

        /// <summary>
        ///  True to have the parent grids rendered onto the image.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool RenderParentGrid
        {
            get
            {
                return pOpts == null ? false : pOpts->RenderParentGrid;
            }
            set
            {
                if (pOpts != null)
                    pOpts->RenderParentGrid = value;
            }
        }
        #endregion

        #region DimNonResponseArea
        /// <summary>
        /// True to dim the areas of the image that are not part of the clip response area. The result is
        /// similar to the Whiteout Non-Response Areas commonly used while reading images, except that it's
        /// non-destructive. For obvious reasons DimNonResponseArea and BoxAroundResponseArea are mutually exclusive.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool DimNonResponseArea
        {
            get
            {
                return pOpts == null ? false : pOpts->DimNonResponseArea;
            }
            set
            {
                if (pOpts != null)
                    pOpts->DimNonResponseArea = value;
            }
        }
        #endregion

        #region BoxAroundResponseArea
        /// <summary>
        /// True to set the response area apart using a thin, non-destructive, gray box.
        /// For obvious reasons DimNonResponseArea and BoxAroundResponseArea are mutually exclusive.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool BoxAroundResponseArea
        {
            get
            {
                return pOpts == null ? false : pOpts->BoxAroundResponseArea;
            }
            set
            {
                if (pOpts != null)
                    pOpts->BoxAroundResponseArea = value;
            }
        }
        #endregion

        #region AdditionalRotationDegrees
        /// <summary>
        /// Raw degrees, written without any range check or multiple-of-90 check.
        /// </summary>
        internal unsafe int AdditionalRotationDegrees
        {
            get
            {
                return pOpts == null ? 0 : pOpts->AdditionalRotationDegrees;
            }
            set
            {
                if (pOpts != null)
                {
                    pOpts->AdditionalRotationDegrees = value;
                }
            }
        }
        /// <summary>
        /// Amount to additionally rotate the clip in 90 degree increments (0-90-180-270) relative to its normal orientation.
        /// This can be used to rotate landscape clips to portrait, or to rotation clips to be upside down.
        /// </summary>
        public unsafe ApplicationDefinition.ClipRotation AdditionalRotation
        {
            get
            {
                // Integer division by 90 maps 0, 90, 180 and 270 to 0 through 3. A raw value that
                // is not a multiple of 90 truncates, so 135 reads back as 1, the same as 90.
                return (ApplicationDefinition.ClipRotation)((pOpts == null ? 0 : pOpts->AdditionalRotationDegrees) / 90);
            }
            set
            {
                if (pOpts != null)
                {
                    // The enum value times 90, so value 3 stores 270.
                    pOpts->AdditionalRotationDegrees = (((int)value) * 90);
                }
            }
        }
        #endregion


        #region ScanFlex
        /// <summary>
        /// True to ScanFlex when rendering the image. If the page was
        /// scanned at 900 DPI, 600 will be used for timing mark detection
        /// to adjust for short pages.  600 will also be used as the temporary
        /// maximum DPI if the top orientation timing marks cannot be found.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool ScanFlex
        {
            get
            {
                return pOpts == null ? false : pOpts->ScanFlex;
            }
            set
            {
                if (pOpts != null)
                    pOpts->ScanFlex = value;
            }
        }
        #endregion

        #region FormIdHorizontalAdjustFirstTimingMark
        /// <summary>
        /// True to enable horizontal adjustment based on the position
        /// of the first AND third (and fourth) timing marks detected.
        /// (Should be used with general purpose scanners only.)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool FormIdHorizontalAdjustFirstTimingMark
        {
            get
            {
                return pOpts == null ? false : pOpts->UseFormIdHorizAdjust1;
            }
            set
            {
                if (pOpts != null)
                    pOpts->UseFormIdHorizAdjust1 = value;
            }
        }
        #endregion

        #region FormIdHorizontalAdjustLastTimingMark
        /// <summary>
        /// True to enable horizontal adjustment based on the position
        /// of the second timing marks detected.
        /// (Should be used with general purpose scanners only.)
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool FormIdHorizontalAdjustLastTimingMark
        {
            get
            {
                return pOpts == null ? false : pOpts->UseFormIdHorizAdjust2;
            }
            set
            {
                if (pOpts != null)
                    pOpts->UseFormIdHorizAdjust2 = value;
            }
        }
        #endregion

        #region MergeWithBackgroundFormImage
        /// <summary>
        /// True to merge this background form image with the scanned page when rendering the page/clip.
        /// </summary>
        public unsafe bool MergeWithBackgroundFormImage
        {
            get
            {
                return pOpts == null ? false : pOpts->MergeWithBackgroundFormImage;
            }
            set
            {
                if (pOpts != null)
                    pOpts->MergeWithBackgroundFormImage = value;
            }
        }
        #endregion

        #region RemoveBlackFromBackgroundFormImage
        /// <summary>
        /// True to remove the dark pixels from this background form image while merging with the image.
        /// </summary>
        public unsafe bool RemoveBlackFromBackgroundFormImage
        {
            get
            {
                return pOpts == null ? false : pOpts->RemoveBlackFromBackgroundFormImage;
            }
            set
            {
                if (pOpts != null)
                    pOpts->RemoveBlackFromBackgroundFormImage = value;
            }
        }
        #endregion

        #region BestQualityDisplay

        /// <summary>
        /// True to use the best quality display option. Recommended unless rendering speed is critical.
        /// </summary>
        public unsafe bool BestQualityDisplay
        {
            get
            {
                return pOpts == null ? false : pOpts->BestQualityDisplay;
            }
            set
            {
                if (pOpts != null)
                    pOpts->BestQualityDisplay = value;
            }
        }
        #endregion
        #region DisableAllImageProcessing

        /// <summary>
        /// True to completely disable all image processing.
        /// DisableAllImageProcessing takes priority over all other screen options.
        /// The result is the original scanned image converted to the desired bit depth and resolution.
        /// CAUTION - The only real use for this is for the Renvivik Clip Creator.
        /// </summary>

        [EditorBrowsable(EditorBrowsableState.Never)]
        public unsafe bool DisableAllImageProcessing
        {
            get
            {
                return pOpts == null ? false : pOpts->DisableAllImageProcessing;
            }
            set
            {
                if (pOpts != null)
                    pOpts->DisableAllImageProcessing = value;
            }
        }
        #endregion

        #region Bitonal stuff
        #region HapiMapType
        /// <summary>
        /// The type of Intensity-to+color compression mapping algorithm to use when
        /// reducing rendering a 24-bit true color scan to 256 colors. With or without
        /// grayscale.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal unsafe ApplicationDefinition.HapiMapType HapiMapType
        {
            get
            {
                return pOpts == null ? 0 : (ApplicationDefinition.HapiMapType)pOpts->HapiMapType;
            }
            set
            {
                if (pOpts != null)
                {
                    pOpts->HapiMapType = (int)value;
                }
            }
        }
        #endregion

        #region BinaryEdgeContrastEnhancement
        /// <summary>
        /// True to attempt to sharpen the edges of images with light regions (like text).
        /// Should be set true for an application, 99+% of the time.
        /// </summary>
        public unsafe bool BitoneEdgeContrastEnhancement
        {
            get
            {
                return pOpts == null ? false : pOpts->BitoneEdgeContrastEnhancement;
            }
            set
            {
                if (pOpts != null)
                    pOpts->BitoneEdgeContrastEnhancement = value;
            }
        }
        #endregion

        #region BinaryThreshold
        /// <summary>
        /// The threshold value to use when the BitoneThresholdMethod is BinaryThreshold
        /// </summary>
        public unsafe int BitoneThreshold
        {
            get
            {
                // The native field is a signed 8-bit value, and casting through byte restores the
                // range 0 to 255. A stored -56 reads back as 200.
                return pOpts == null ? (int)0 : (int)(byte)pOpts->BitoneThreshold;
            }
            set
            {
                // In an unchecked context only the low 8 bits are kept. So 200 round-trips through
                // -56, while 256 reads back as 0 and 300 as 44.
                if (pOpts != null)
                    pOpts->BitoneThreshold = (sbyte)value;
            }
        }
        #endregion
        #region BinaryThresholdMethod
        /// <summary>
        /// The way black or white pixels are determined when when reading from scanned, grayscale,
        /// grayscale with background offset, or 24-bit true color scans. MinThresh and AutoThresh values
        /// are calculated per clip, direction in the requested portion of the image.
        /// </summary>
        public unsafe ApplicationDefinition.BitoneThresholdMethod BitoneThresholdMethod
        {
            get
            {
                return pOpts == null ? 0 : (ApplicationDefinition.BitoneThresholdMethod)pOpts->BitoneThresholdMethod;
            }
            set
            {
                if (pOpts != null)
                {
                    pOpts->BitoneThresholdMethod = (int)value;
                }
            }
        }
        #endregion

        #region GrayscaleBackgroundOffset
        /// <summary>
        /// When the bit depth of the scanned page is continuous grayscale (8 bit),
        /// this value is added to each pixel to make light regions whiter and dark regions darker.
        ///  Or you can use it to reduce the effect under methods like MinThresh or AutoThresh.
        /// </summary>
        public unsafe int GrayscaleBackgroundOffset
        {
            get
            {
                return pOpts == null ? 0 : pOpts->GrayscaleBackgroundOffset;
            }
            set
            {
                if (pOpts != null)
                {
                    pOpts->GrayscaleBackgroundOffset = value;
                }
            }
        }
        #endregion
        #endregion
        #endregion

        #region Constructors

        #region From
        /// <summary>
        /// Create a ClipRenderOptions from an ArchiveSet.
        /// </summary>
        /// <param name="archiveSet"></param>
        /// <param name="sheet"></param>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static unsafe ClipRenderOptions From(Renvivik.ScanTools.Prisma.ApplicationDefinition.ArchiveSet archiveSet, Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet sheet)
        {
            // archiveSet is required. sheet may be null, in which case
            // RemoveBlackFromBackgroundFormImage keeps whatever the new instance holds.
            if (archiveSet == null)
            {
                throw new ArgumentNullException("archiveSet");
            }
            
            CClipRenderOptions* pOut;
            ClipRenderOptions clipRenderOptions;

            Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application = archiveSet.Application;

            // Every native write below re-reads pOpts and is skipped if it is null. In that case
            // only the managed fields set here take effect.
            clipRenderOptions = new ClipRenderOptions();
            clipRenderOptions._FileType = archiveSet.ArchiveType;
            clipRenderOptions._MultiPageFile = archiveSet.CombineToMultiPage;
            // CompressionType has no setter, so it can only be filled through the field, as here.
            clipRenderOptions._CompressionType = archiveSet.TiffCompression;
            clipRenderOptions._QualityFactor = archiveSet.JpegCompression;

            // Archive renders always allow dithering, whatever the archive set holds.
            clipRenderOptions.AllowDithering = true;


            ApplicationDefinition.BitoneThresholdMethod bitoneThresholdMethod;
            bitoneThresholdMethod = archiveSet.BitoneThresholdMethod;
            pOut = clipRenderOptions.pOpts;
            // The threshold method is written before the branch below, so it is stored even when
            // it is None.
            if (pOut != null)
                pOut->BitoneThresholdMethod = ((Int32)(bitoneThresholdMethod));

            // Bitonal output with a threshold method gets edge enhancement, the threshold value
            // and the Intensity map type. Any other combination, including bitonal with None, gets
            // the background offset and the Red map type instead. The settings of the branch not
            // taken keep whatever the new instance holds.
            if ((archiveSet.ImageBitDepth == Renvivik.ScanTools.Prisma.ApplicationDefinition.ImageBitDepth.Bitonal)
                && archiveSet.BitoneThresholdMethod != ApplicationDefinition.BitoneThresholdMethod.None)
            {
                var bitoneEdgeContrastEnhancement = archiveSet.UseBitoneEdgeEnhancement;
                pOut = clipRenderOptions.pOpts;
                if (pOut != null)
                    pOut->BitoneEdgeContrastEnhancement = (bitoneEdgeContrastEnhancement);

                Int32 bitoneThreshold = archiveSet.BitoneThresholdValue;
                pOut = clipRenderOptions.pOpts;
                // Truncated to 8 bits, exactly as the BitoneThreshold setter does.
                if (pOut != null)
                    pOut->BitoneThreshold = ((SByte)((SByte)(bitoneThreshold)));

                pOut = clipRenderOptions.pOpts;
                if (pOut != null)
                    pOut->HapiMapType = ((Int32)ApplicationDefinition.HapiMapType.Intensity);
            }
            else
            {
                Int32 grayscaleBackgroundOffset;

                // The offset is written as 0 when disabled, so a stored offset value has no effect
                // unless UseGrayscaleBackgroundOffset is true.
                if (archiveSet.UseGrayscaleBackgroundOffset)
                {
                    grayscaleBackgroundOffset = archiveSet.GrayscaleBackgroundOffset;
                }
                else
                {
                    grayscaleBackgroundOffset = 0;
                }
                pOut = clipRenderOptions.pOpts;
                if (pOut != null)
                    pOut->GrayscaleBackgroundOffset = (grayscaleBackgroundOffset);

                pOut = clipRenderOptions.pOpts;
                if (pOut != null)
                    pOut->HapiMapType = ((Int32)ApplicationDefinition.HapiMapType.Red);
            }

            clipRenderOptions.PixelFormat = ArchiveHelpers.From(archiveSet.ImageBitDepth);

            pOut = clipRenderOptions.pOpts;
            // Archive renders never add rotation.
            if (pOut != null)
                pOut->AdditionalRotationDegrees = 0;

            Int32 dpi;
            dpi = ArchiveHelpers.From(archiveSet.ImageScaling);

            // Same 0 to 600 rule as the Dpi setter. An ImageScaling that maps to a larger value is
            // stored as 0.
            if (dpi < 0 || 600 < dpi)
                dpi = 0;

            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->ResultingDpi = (dpi);

            Boolean boolValue;

            // The scan-flex and timing-mark adjustment settings come from the application's
            // scanner settings, not from the archive set.
            boolValue = application.ImageScannerSettings.EnableScanFlex;
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->ScanFlex = (boolValue);

            boolValue = application.ImageScannerSettings.EnableFormIdHorizontalAdjustOnFirstTimingMark;
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->UseFormIdHorizAdjust1 = (boolValue);

            boolValue = application.ImageScannerSettings.EnableFormIdHorizontalAdjustOnLastTimingMark;
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->UseFormIdHorizAdjust2 = (boolValue);

            boolValue = archiveSet.MergeBackgroundFormImage;
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->MergeWithBackgroundFormImage = (boolValue);
            if (null != sheet)
            {
                boolValue = sheet.RemoveDarkFromBackgroundImages;
                pOut = clipRenderOptions.pOpts;
                if (pOut != null)
                    pOut->RemoveBlackFromBackgroundFormImage = (boolValue);
            }
            // The remaining display options are fixed for archives. Best quality is on, the
            // response-area box and dimming are both off because the two are mutually exclusive,
            // and full-page and parent-grid rendering are off.
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->BestQualityDisplay = (true);

            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->BoxAroundResponseArea = (false);

            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->DimNonResponseArea = (false);

            // When true, this takes priority over the other processing options set above.
            boolValue = archiveSet.DisableImageEnhancement;
            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->DisableAllImageProcessing = (boolValue);

            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->RenderFullPageImage = (false);

            pOut = clipRenderOptions.pOpts;
            if (pOut != null)
                pOut->RenderParentGrid = (false);

            return clipRenderOptions;

        }
        #endregion

        #region Dispose

        /// <summary>
        /// The native block is freed only on the disposing path; a call with false does nothing.
        /// </summary>
        protected void Dispose(Boolean disposing)
        {
            if (disposing)
            {
                ReleaseOptions();
            }
        }

        /// <summary>
        /// Release the resources called.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime that no finalization is needed after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }
        #endregion
        #endregion
    }
}
