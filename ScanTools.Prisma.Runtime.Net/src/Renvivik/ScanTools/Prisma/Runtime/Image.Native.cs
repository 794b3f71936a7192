/*
 * Wraps a native image held by pointer in m_pImg and registers its buffer size as GC memory
 * pressure, which ReleaseNativeImage undoes once when it frees the pointer. Save maps the
 * requested file type to a System.Drawing format and builds a managed Bitmap from the native
 * pixels through ToBitmap. It then hands JPEG quality or TIFF compression to the matching encoder.
 * ToBitmap picks 24-bit, 8-bit indexed gray or 1-bit indexed output and fills it row by row. After
 * release, GetImageDescriptor returns an empty descriptor and Save throws.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ApplicationDefinition = Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The native half of Image: it wraps an image of the imaging library (m_pImg), which it owns and
    /// frees on Dispose, and writes it to a file.
    /// </summary>
    public partial class Image
    {
        internal unsafe Image(CCaldeviaImage* image)
        {
            m_pImg = image;
            // An 8-bit source is taken as gray and any other depth as 24-bit colour; this format
            // is what Save uses for PixelFormat.Default.
            _PixelFormat = image->BitsPerPixel == 8 ? PixelFormat.Gray8 : PixelFormat.Rgb24;
            data = (IntPtr)image->Pixels;
            // The native buffer size in bytes is Stride times Height, for example 2552 * 3300.
            // ReleaseNativeImage removes this same amount, so the GC's count stays balanced.
            _MemoryPressure = (long)image->Stride * image->Height;
            GC.AddMemoryPressure(_MemoryPressure);
            CreateBuffer();
        }

        internal unsafe ImageDescriptor GetImageDescriptor(bool copy)
        {
            CCaldeviaImage* image = m_pImg;
            // After release the descriptor has zero size and no pixels, but it keeps the pixel
            // format.
            if (image == null)
                return new ImageDescriptor(0, 0, 0, 0, _PixelFormat, IntPtr.Zero, 0, 0);
            // Row bytes are Width * BitsPerPixel / 8, for example 100 pixels at 24 bits give 300;
            // Stride is passed separately because rows may be padded past that.
            return new ImageDescriptor(image->Height, image->Width, image->DpiX, image->DpiY, _PixelFormat, (IntPtr)image->Pixels, image->Width * image->BitsPerPixel / 8, image->Stride);
        }

        /// <summary>Frees the native image (once).</summary>
        internal unsafe void ReleaseNativeImage()
        {
            // The null check makes a second call do nothing, so the image is destroyed and the
            // pressure removed only once.
            if (m_pImg != null)
            {
                CCaldeviaImage.Destroy(m_pImg);
                m_pImg = null;
                data = IntPtr.Zero;
                GC.RemoveMemoryPressure(_MemoryPressure);
                _MemoryPressure = 0;
            }
        }

        /// <summary>Saves the image as the options say (file type, compression, quality, pixel format).</summary>
        public virtual void Save(string file, ClipRenderOptions clipRenderOptions)
        {
            if (clipRenderOptions == null) throw new ArgumentNullException("clipRenderOptions");
            Save(file, clipRenderOptions.FileType, clipRenderOptions.CompressionType, clipRenderOptions.QualityFactor, clipRenderOptions.PixelFormat, clipRenderOptions.MultiPageFile, clipRenderOptions.AllowDithering);
        }

        /// <summary>
        /// Writes the image with System.Drawing: TIFF, JPEG, PNG, BMP and GIF; Gray8/Gray4/Indexed
        /// formats as 8-bit gray, BlackWhite as 1 bit, Default as captured.
        /// </summary>
        public unsafe void Save(string file, ApplicationDefinition.ImageFileType fileType, ApplicationDefinition.ImageCompression fileCompression,
            int qualityFactor, PixelFormat pixelFormat, [MarshalAs(UnmanagedType.U1)] bool multiPage, [MarshalAs(UnmanagedType.U1)] bool allowDither)
        {
            // A blank or whitespace name is rejected like a null one.
            if (string.IsNullOrWhiteSpace(file)) throw new ArgumentNullException("file");
            CCaldeviaImage* image = m_pImg;
            if (image == null) throw new ObjectDisposedException("Image");
            ImageFormat format;
            // Only the numeric file types 0, 1, 4, 6 and 7 have a System.Drawing format here; any
            // other value throws before a bitmap is built.
            switch ((int)fileType)
            {
                case 0: format = ImageFormat.Tiff; break;
                case 1: format = ImageFormat.Jpeg; break;
                case 4: format = ImageFormat.Png; break;
                case 6: format = ImageFormat.Bmp; break;
                case 7: format = ImageFormat.Gif; break;
                default: throw new NotSupportedException(string.Format("Imaging Library Error: file type {0} can't be written here.", fileType));
            }
            if (pixelFormat == PixelFormat.Default)
                pixelFormat = _PixelFormat;
            // TIFF output is forced to 24 bits inside ToBitmap.
            using (Bitmap bitmap = ToBitmap(image, pixelFormat, format.Guid == ImageFormat.Tiff.Guid))
            {
                ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == format.Guid);
                EncoderParameters parameters = new EncoderParameters(1);
                if (format.Guid == ImageFormat.Jpeg.Guid)
                    parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)(qualityFactor > 0 ? Math.Min(100, qualityFactor) : 75));
                else if (format.Guid == ImageFormat.Tiff.Guid)
                    parameters.Param[0] = new EncoderParameter(Encoder.Compression, (long)TiffCompression(fileCompression));
                else
                    parameters = null;
                // PNG, BMP and GIF have no parameters, and a format with no installed encoder has
                // no codec; both are saved with the encoder's default settings.
                if (codec == null || parameters == null)
                    bitmap.Save(file, format);
                else
                    bitmap.Save(file, codec, parameters);
            }
        }

        /// <summary>Packbits as RLE; LZW, and the CCITT codes (which a 24-bit TIFF can't take) as LZW; the rest none.</summary>
        private static EncoderValue TiffCompression(ApplicationDefinition.ImageCompression compression)
        {
            int code = (int)compression;
            // Code 0 gives RLE, codes 1 to 3 give LZW, and any other code, for example 5, gives no
            // compression.
            return code == 0 ? EncoderValue.CompressionRle : code >= 1 && code <= 3 ? EncoderValue.CompressionLZW : EncoderValue.CompressionNone;
        }

        /// <summary>
        /// A bitmap of the image in the pixel format asked for: 24-bit colour, 8-bit gray or 1 bit (threshold at
        /// mid gray). A TIFF is always 24-bit, as libgdiplus (Mono) writes no indexed TIFF; its pixels keep the levels.
        /// </summary>
        private static unsafe Bitmap ToBitmap(CCaldeviaImage* image, PixelFormat pixelFormat, bool tiff)
        {
            // The raw bytes are copied only when colour is asked for and the source really has 24
            // bits; an 8-bit source asked for Rgb24 goes through the gray path.
            bool color = pixelFormat == PixelFormat.Rgb24 && image->BitsPerPixel == 24;
            bool bitone = pixelFormat == PixelFormat.BlackWhite;
            // For TIFF the gray or 1-bit levels are written into all three channels of a 24-bit
            // bitmap instead of an indexed one.
            bool trueColor = color || tiff;
            System.Drawing.Imaging.PixelFormat target = trueColor ? System.Drawing.Imaging.PixelFormat.Format24bppRgb
                : bitone ? System.Drawing.Imaging.PixelFormat.Format1bppIndexed : System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
            Bitmap bitmap = new Bitmap(image->Width, image->Height, target);
            bitmap.SetResolution((float)image->DpiX, (float)image->DpiY);
            if (!trueColor)
            {
                ColorPalette palette = bitmap.Palette;
                for (int i = 0; i < palette.Entries.Length; i++)
                {
                    // A 1-bit palette has two entries, which become 0 and 255; an 8-bit palette's
                    // 256 entries map each index to the same gray level.
                    int level = bitone ? i * 255 : i;
                    palette.Entries[i] = Color.FromArgb(level, level, level);
                }
                bitmap.Palette = palette;
            }
            BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, image->Width, image->Height), ImageLockMode.WriteOnly, target);
            try
            {
                for (int y = 0; y < image->Height; y++)
                {
                    byte* row = (byte*)bits.Scan0 + y * bits.Stride;
                    if (color)
                    {
                        // Width * 3 bytes are copied per row, and the bitmap stride bounds the
                        // destination.
                        System.Buffer.MemoryCopy(image->Pixels + y * image->Stride, row, bits.Stride, image->Width * 3);
                        continue;
                    }
                    // Bits are OR'ed into the packed row below, so the row has to start all zero.
                    if (bitone && !trueColor)
                        for (int i = 0; i < bits.Stride; i++)
                            row[i] = 0;
                    for (int x = 0; x < image->Width; x++)
                    {
                        byte gray = image->Gray(x, y);
                        if (bitone)
                            gray = gray >= 128 ? (byte)255 : (byte)0;
                        // In the 1-bit case pixel x sets bit 7 - x%8 of byte x/8; x = 10 sets 0x20
                        // in byte 1.
                        if (trueColor)
                            row[3 * x] = row[3 * x + 1] = row[3 * x + 2] = gray;
                        else if (!bitone)
                            row[x] = gray;
                        else if (gray != 0)
                            row[x >> 3] |= (byte)(0x80 >> (x & 7));
                    }
                }
            }
            finally
            {
                // The bits are unlocked even when a row fails, so the bitmap is never left locked.
                bitmap.UnlockBits(bits);
            }
            return bitmap;
        }
    }
}
