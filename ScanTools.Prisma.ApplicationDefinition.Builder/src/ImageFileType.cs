/*
 * Fluent image-format options for an archive set. Each nested class sets ArchiveType on the shared
 * underlying ArchiveSet in its constructor. It then republishes only the protected bit-depth
 * setters its format allows, and adds the compression methods the format allows. All setters write
 * straight into the same Underlying object, so when calls conflict, the last one wins. Compression
 * methods return the instance for chaining. Bit-depth methods return void, so they must end a
 * chain.
 */
using System;
using ApplicationDefinitionImageFileType = Renvivik.ScanTools.Prisma.ApplicationDefinition.ImageFileType;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public class ImageFileType
    {
        /// <summary>
        /// The builder-level archive set this object was created for. Its Underlying is captured
        /// once in the constructor.
        /// </summary>
        protected ArchiveSet ArchiveSet;
        /// <summary>
        /// The application-definition object that every setter in this class and its subclasses
        /// mutates directly.
        /// </summary>
        protected Renvivik.ScanTools.Prisma.ApplicationDefinition.ArchiveSet Underlying;

        /// <summary>
        /// The valid manual Bitone threshold range is 0 to 254 inclusive. The default is repeated
        /// as the literal 180 in the Bitone signatures.
        /// </summary>
        public static readonly int ManualThresholdMin = 0;
        public static readonly int ManualThresholdMax = 254;
        public static readonly int ManualThresholdDefault = 180;

        /// <summary>
        /// Inclusive range, 0 to 100, for the grayscale background offset. Checked only by
        /// Grayscale256WithBackgroundOffset.
        /// </summary>
        public static readonly int GrayscaleBackgroundOffsetMin = 0;
        public static readonly int GrayscaleBackgroundOffsetMax = 100;
        public static readonly int GrayscaleBackgroundOffsetDefault = 40;

        /// <summary>
        /// Inclusive JPEG quality range, 1 to 100, checked by Jpeg.Compression and by every Jpeg422
        /// and Jpeg444 method.
        /// </summary>
        public static readonly int JpegCompressionMin = 1;
        public static readonly int JpegCompressionMax = 100;
        public static readonly int JpegCompressionDefault = 75;

        /// <summary>
        /// Writes the bit depth and the threshold method before validating. If the check throws,
        /// those two fields are already changed. The threshold is checked and stored only for the
        /// Manual method; for other methods the earlier BitoneThresholdValue is kept. For example,
        /// Manual with 255 throws, and Manual with 0 is stored. Edge enhancement is written on
        /// every successful call.
        /// </summary>
        protected void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
        {
            Underlying.ImageBitDepth = ImageBitDepth.Bitone;
            Underlying.BitoneThresholdMethod = thresholdMethod;
            if (thresholdMethod == BitoneThresholdMethod.Manual)
            {
                if (manualThreshold < ManualThresholdMin || manualThreshold > ManualThresholdMax)
                {
                    throw new ArgumentOutOfRangeException("manualThreshold", manualThreshold,
                                                     String.Format("Must be between {0} and {1}. Default is {2}.",
                                                                   ManualThresholdMin, ManualThresholdMax,
                                                                   ManualThresholdDefault));
                }

                Underlying.BitoneThresholdValue = manualThreshold;
            }
            Underlying.UseBitoneEdgeEnhancement = edgeEnhancement;
        }

        /// <summary>
        /// Clears the background-offset flag so an earlier Grayscale256WithBackgroundOffset does
        /// not carry over into the 4-bit depth.
        /// </summary>
        protected void Grayscale16()
        {
            Underlying.UseGrayscaleBackgroundOffset = false;
            Underlying.ImageBitDepth = ImageBitDepth.Gray4Bit;
        }

        protected void Grayscale256()
        {
            Underlying.UseGrayscaleBackgroundOffset = false;
            Underlying.ImageBitDepth = ImageBitDepth.Gray8Bit;
        }

        /// <summary>
        /// Sets Gray8Bit before the range check, so a rejected value such as 101 still leaves the
        /// depth at Gray8Bit. The offset flag and value are unchanged in that case. A value of 100
        /// is accepted and turns the flag on.
        /// </summary>
        protected void Grayscale256WithBackgroundOffset(int value = 40)
        {
            Underlying.ImageBitDepth = ImageBitDepth.Gray8Bit;
            if (value < GrayscaleBackgroundOffsetMin || value > GrayscaleBackgroundOffsetMax)
            {
                throw new ArgumentOutOfRangeException("value", value,
                                                 String.Format("Must be between {0} and {1}.",
                                                               GrayscaleBackgroundOffsetMin,
                                                               GrayscaleBackgroundOffsetMax));
            }
            Underlying.UseGrayscaleBackgroundOffset = true;
            Underlying.GrayscaleBackgroundOffset = value;
        }

        /// <summary>
        /// Only the bit depth is written here. The background-offset flag keeps whatever an earlier
        /// call set.
        /// </summary>
        protected void FullColor()
        {
            Underlying.ImageBitDepth = ImageBitDepth.Color24Bit;
        }

        protected void Color16()
        {
            Underlying.UseGrayscaleBackgroundOffset = false;
            Underlying.ImageBitDepth = ImageBitDepth.Color4Bit;
        }

        protected void Color256()
        {
            Underlying.UseGrayscaleBackgroundOffset = false;
            Underlying.ImageBitDepth = ImageBitDepth.Color8Bit;
        }

        /// <summary>
        /// Runs before each subclass constructor body, so Underlying is already set when the
        /// subclass assigns ArchiveType.
        /// </summary>
        internal ImageFileType(ArchiveSet archiveSet)
        {
            ArchiveSet = archiveSet;
            Underlying = ArchiveSet.Underlying;
        }

        /// <summary>
        /// TIFF accepts every bit depth and five compressions. The public methods share names with
        /// the protected base methods and forward through base, which makes them callable from
        /// outside.
        /// </summary>
        public class Tiff : ImageFileType
        {
            internal Tiff(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Tiff;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            /// <summary>
            /// Each compression method replaces ImageCompression and returns this. Several can be
            /// chained, but only the last one takes effect.
            /// </summary>
            public Tiff G3()
            {
                Underlying.ImageCompression = ImageCompression.G3;
                return this;
            }

            public Tiff G4()
            {
                Underlying.ImageCompression = ImageCompression.G4;
                return this;
            }

            public Tiff LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }

            public Tiff Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }

            public Tiff Packbits()
            {
                Underlying.ImageCompression = ImageCompression.PACKBITS;
                return this;
            }

            public void Grayscale16()
            {
                base.Grayscale16();
            }

            public void Grayscale256()
            {
                base.Grayscale256();
            }

            public void Grayscale256WithBackgroundOffset(int value = 40)
            {
                base.Grayscale256WithBackgroundOffset(value);
            }

            public void FullColor()
            {
                base.FullColor();
            }

            public void Color16()
            {
                base.Color16();
            }

            public void Color256()
            {
                base.Color256();
            }
        }

        /// <summary>
        /// PDF limited to Bitone depth, with four compression choices. It writes the same Pdf
        /// archive type as the other PDF classes.
        /// </summary>
        public class PdfBitone : ImageFileType
        {
            internal PdfBitone(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Pdf;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            public PdfBitone G3()
            {
                Underlying.ImageCompression = ImageCompression.G3;
                return this;
            }

            public PdfBitone G4()
            {
                Underlying.ImageCompression = ImageCompression.G4;
                return this;
            }

            public PdfBitone LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }

            public PdfBitone Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }
        }

        /// <summary>
        /// The archive type comes from the caller rather than being fixed, so one class can serve
        /// more than one file type. It writes through archiveSet.Underlying, which is the same
        /// object as the Underlying field.
        /// </summary>
        public class Jpeg : ImageFileType
        {
            internal Jpeg(ArchiveSet archiveSet, ApplicationDefinitionImageFileType fileType) : base(archiveSet)
            {
                archiveSet.Underlying.ArchiveType = fileType;
            }

            /// <summary>
            /// Validates before writing, so an out-of-range value such as 0 or 101 leaves
            /// JpegQuality unchanged. Only the quality is set; ImageCompression is not changed.
            /// </summary>
            public Jpeg Compression(int compression = 75)
            {
                if (compression < JpegCompressionMin || compression > JpegCompressionMax)
                {
                    throw new ArgumentOutOfRangeException("compression", compression,
                                                     String.Format("Must between {0} and {1}. Default is {2}.",
                                                                   JpegCompressionMin, JpegCompressionMax,
                                                                   JpegCompressionDefault));
                }
                Underlying.JpegQuality = compression;
                return this;
            }

            /// <summary>
            /// Maps to Gray8Bit and clears the background-offset flag.
            /// </summary>
            public void Grayscale()
            {
                Grayscale256();
            }

            /// <summary>
            /// Same as the base method: Gray8Bit is written even when the offset is rejected.
            /// </summary>
            public void GrayscaleWithBackgroundOffset(int value = 40)
            {
                Grayscale256WithBackgroundOffset(value);
            }

            /// <summary>
            /// Maps to Color24Bit through FullColor, so the background-offset flag is not reset.
            /// </summary>
            public void Color()
            {
                FullColor();
            }
        }

        /// <summary>
        /// PDF with only the 4-bit depths and LZW or uncompressed output. Until Grayscale16 or
        /// Color16 is called, the bit depth keeps its previous value.
        /// </summary>
        public class Pdf4Bit : ImageFileType
        {
            internal Pdf4Bit(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Pdf;
            }

            public Pdf4Bit LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }

            public Pdf4Bit Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }

            public void Grayscale16()
            {
                base.Grayscale16();
            }

            public void Color16()
            {
                base.Color16();
            }
        }

        public class Pdf8Bit256LevelsGrayscale : ImageFileType
        {
            /// <summary>
            /// Fixes the depth to Gray8Bit without an offset at construction, so the instance is
            /// valid without a depth call. WithBackgroundOffset can later turn the offset on.
            /// </summary>
            internal Pdf8Bit256LevelsGrayscale(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Pdf;
                Underlying.UseGrayscaleBackgroundOffset = false;
                Underlying.ImageBitDepth = ImageBitDepth.Gray8Bit;
            }
            public Pdf8Bit256LevelsGrayscale LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }
            public Pdf8Bit256LevelsGrayscale Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }
            /// <summary>
            /// Validates the quality before any write, so a rejected value leaves both the
            /// compression and the quality as they were. On success it sets JPEG422 and stores the
            /// quality together.
            /// </summary>
            public Pdf8Bit256LevelsGrayscale Jpeg422(int compression = 75)
            {
                if (compression < JpegCompressionMin || compression > JpegCompressionMax)
                {
                    throw new ArgumentOutOfRangeException("compression", compression,
                                                     String.Format("Must between {0} and {1}. Default is {2}.",
                                                                   JpegCompressionMin, JpegCompressionMax,
                                                                   JpegCompressionDefault));
                }
                Underlying.ImageCompression = ImageCompression.JPEG422;
                Underlying.JpegQuality = compression;
                return this;
            }
            /// <summary>
            /// Same as Jpeg422, except that the compression is set to JPEG444.
            /// </summary>
            public Pdf8Bit256LevelsGrayscale Jpeg444(int compression = 75)
            {
                if (compression < JpegCompressionMin || compression > JpegCompressionMax)
                {
                    throw new ArgumentOutOfRangeException("compression", compression,
                                                     String.Format("Must between {0} and {1}. Default is {2}.",
                                                                   JpegCompressionMin, JpegCompressionMax,
                                                                   JpegCompressionDefault));
                }
                Underlying.ImageCompression = ImageCompression.JPEG444;
                Underlying.JpegQuality = compression;
                return this;
            }
            /// <summary>
            /// Turns the offset on while keeping Gray8Bit. A value outside 0 to 100 throws and
            /// leaves the flag off.
            /// </summary>
            public void WithBackgroundOffset(int value = 40)
            {
                Grayscale256WithBackgroundOffset(value);
            }
        }

        public class Pdf8BitColor : ImageFileType
        {
            /// <summary>
            /// Fixes the depth at Color8Bit with no background offset. This class has no depth
            /// methods, so the depth cannot change afterwards.
            /// </summary>
            internal Pdf8BitColor(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Pdf;
                Underlying.UseGrayscaleBackgroundOffset = false;
                Underlying.ImageBitDepth = ImageBitDepth.Color8Bit;
            }

            public Pdf8BitColor LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }

            public Pdf8BitColor Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }
        }

        public class Pdf24BitFullColor : ImageFileType
        {
            /// <summary>
            /// Fixes the depth at Color24Bit with the offset flag cleared. Compression can be LZW,
            /// uncompressed or one of the two JPEG modes.
            /// </summary>
            internal Pdf24BitFullColor(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Pdf;
                Underlying.UseGrayscaleBackgroundOffset = false;
                Underlying.ImageBitDepth = ImageBitDepth.Color24Bit;
            }

            public Pdf24BitFullColor LZW()
            {
                Underlying.ImageCompression = ImageCompression.LZW;
                return this;
            }

            public Pdf24BitFullColor Uncompressed()
            {
                Underlying.ImageCompression = ImageCompression.UNCOMPRESSED;
                return this;
            }

            /// <summary>
            /// Same validation and write order as the grayscale PDF Jpeg422: the quality is
            /// checked, then the compression and quality are set together.
            /// </summary>
            public Pdf24BitFullColor Jpeg422(int compression = 75)
            {
                if (compression < JpegCompressionMin || compression > JpegCompressionMax)
                {
                    throw new ArgumentOutOfRangeException("compression", compression,
                                                     String.Format("Must between {0} and {1}. Default is {2}.",
                                                                   JpegCompressionMin, JpegCompressionMax,
                                                                   JpegCompressionDefault));
                }
                Underlying.ImageCompression = ImageCompression.JPEG422;
                Underlying.JpegQuality = compression;
                return this;
            }

            /// <summary>
            /// Same as the Jpeg422 method just above, except that the compression is set to
            /// JPEG444.
            /// </summary>
            public Pdf24BitFullColor Jpeg444(int compression = 75)
            {
                if (compression < JpegCompressionMin || compression > JpegCompressionMax)
                {
                    throw new ArgumentOutOfRangeException("compression", compression,
                                                     String.Format("Must between {0} and {1}. Default is {2}.",
                                                                   JpegCompressionMin, JpegCompressionMax,
                                                                   JpegCompressionDefault));
                }
                Underlying.ImageCompression = ImageCompression.JPEG444;
                Underlying.JpegQuality = compression;
                return this;
            }
        }

        /// <summary>
        /// PSD offers Bitone, 256-level grayscale with or without the offset, 24-bit color and 256
        /// colors. It has no 16-level options and no compression methods.
        /// </summary>
        public class Psd : ImageFileType
        {
            internal Psd(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Psd;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            public void Grayscale256()
            {
                base.Grayscale256();
            }

            public void Grayscale256WithBackgroundOffset(int value = 40)
            {
                base.Grayscale256WithBackgroundOffset(value);
            }

            public void FullColor()
            {
                base.FullColor();
            }

            public void Color256()
            {
                base.Color256();
            }
        }

        /// <summary>
        /// GIF allows every depth except FullColor, and it has no compression methods.
        /// </summary>
        public class Gif : ImageFileType
        {
            internal Gif(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Gif;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            public void Grayscale16()
            {
                base.Grayscale16();
            }

            public void Grayscale256()
            {
                base.Grayscale256();
            }

            public void Grayscale256WithBackgroundOffset(int value = 40)
            {
                base.Grayscale256WithBackgroundOffset(value);
            }

            public void Color16()
            {
                base.Color16();
            }

            public void Color256()
            {
                base.Color256();
            }
        }

        public class Png : ImageFileType
        {
            internal Png(ArchiveSet archiveSet) : base(archiveSet)
            {
                // The archive-type enum member for this format is named Ping, not Png.
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Ping;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            public void Grayscale16()
            {
                base.Grayscale16();
            }

            public void Grayscale256()
            {
                base.Grayscale256();
            }

            public void Grayscale256WithBackgroundOffset(int value = 40)
            {
                base.Grayscale256WithBackgroundOffset(value);
            }

            public void FullColor()
            {
                base.FullColor();
            }

            public void Color16()
            {
                base.Color16();
            }

            public void Color256()
            {
                base.Color256();
            }
        }

        /// <summary>
        /// BMP allows every depth the base class provides, and it has no compression methods. The
        /// ImageCompression value therefore stays as it was before.
        /// </summary>
        public class Bmp : ImageFileType
        {
            internal Bmp(ArchiveSet archiveSet) : base(archiveSet)
            {
                Underlying.ArchiveType = ApplicationDefinitionImageFileType.Bmp;
            }

            public void Bitone(BitoneThresholdMethod thresholdMethod = BitoneThresholdMethod.Best, int manualThreshold = 180, bool edgeEnhancement = false)
            {
                base.Bitone(thresholdMethod, manualThreshold, edgeEnhancement);
            }

            public void Grayscale16()
            {
                base.Grayscale16();
            }

            public void Grayscale256()
            {
                base.Grayscale256();
            }

            public void Grayscale256WithBackgroundOffset(int value = 40)
            {
                base.Grayscale256WithBackgroundOffset(value);
            }

            public void FullColor()
            {
                base.FullColor();
            }

            public void Color16()
            {
                base.Color16();
            }

            public void Color256()
            {
                base.Color256();
            }
        }
    }
}
