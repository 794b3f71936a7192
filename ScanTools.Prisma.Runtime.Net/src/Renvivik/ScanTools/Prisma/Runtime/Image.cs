using System;
using System.Runtime.InteropServices;
using System.Diagnostics;


using Renvivik.ScanTools.SLK;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The rendered bitmap. Sort 'em and see how they lay.
    /// An Image of arbitrary pixel format. 
    /// Note that for bi-level or indexed images the Palette property
    /// is required for proper rendering.
    /// </summary>
    public partial class Image : IImage, IDisposable
    {
        #region Implementation

        /// <summary>
        /// Cached description of the pixel data. Only the Buffer getter refreshes it; Width,
        /// Height, Stride and the other properties read whatever it last held.
        /// </summary>
        internal ImageDescriptor _ImageDescriptor;
        internal Int64 _MemoryPressure;
        /// <summary>
        /// Readonly, so it can only be set during construction. The public PixelFormat property
        /// reports the descriptor's format, not this field.
        /// </summary>
        internal readonly PixelFormat _PixelFormat;

        #region Image data


        internal IntPtr data;


        #region CCaldeviaImage pointer

        internal unsafe CCaldeviaImage* m_pImg;
        #endregion
        #endregion

        #region ToString

        /// <summary>
        /// Dump the significant parts.
        /// This is for debugging purposes only.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Reads the cached descriptor without refreshing it.
            return this._ImageDescriptor.ToString();

        }

        #endregion

        #region CreateBuffer
        internal void CreateBuffer()
        {
            // Replaces the whole descriptor on each call, so values read before a call may differ
            // from those read after it.
            _ImageDescriptor = GetImageDescriptor(false);
        }

        #endregion
        #endregion

        #region Public

        #region Palette

        /// <summary>
        /// The color structre to use if the PixelFormat of this image is an indexed or bi-level.
        /// Pass null to indicate this rgd structure is not necessary.
        /// </summary>
        public virtual RGB[] Palette
        {
            get
            {
                return _ImageDescriptor.Palette;
            }
        }
        #endregion

        #region Width

        /// <summary>
        /// The width of the image.
        /// </summary>
        public virtual int Width
        {
            get
            {
                return this._ImageDescriptor.Width;
            }
        }
        #endregion

        #region Height

        /// <summary>
        /// The height of the rectangle in which to render.
        /// </summary>
        public virtual int Height
        {
            get
            {
                return this._ImageDescriptor.Height;
            }
        }
        #endregion

        #region DpiX

        /// <summary>
        /// Dpi of the pixels. Used together with the output rectangle height and width
        /// to determine whether to do +/- sampling.
        /// </summary>
        public virtual Double DpiX
        {
            get
            {
                return this._ImageDescriptor.DpiX;
            }
        }
        #endregion

        #region DpiY

        /// <summary>
        /// Dpi of the pixels. Used together with the output rectangle height and width
        /// to determine whether to do +/- sampling.
        /// </summary>
        public virtual Double DpiY
        {
            get
            {
                return this._ImageDescriptor.DpiY;
            }
        }
        #endregion

        #region Buffer

        /// <summary>
        /// The buffered image data.
        /// </summary>
        public virtual IntPtr Buffer
        {
            get
            {
                // Refreshes the descriptor first. Read Buffer before Stride, Width or Height when
                // those values must describe the same buffer.
                this.CreateBuffer();
                return this._ImageDescriptor.Buffer;
            }
        }
        #endregion

        #region Stride

        /// <summary>
        /// The byte width of the entire image = the number of bytes from one
        /// scanline to the next in the entire image.
        /// </summary>
        public virtual int Stride
        {
            get
            {
                // Rows start Stride bytes apart, and only WidthBytes of each row hold pixel data.
                // For example, a 24-bit image 101 pixels wide needs 303 data bytes per row, and
                // Stride may be larger. Step by Stride and copy WidthBytes per row.
                return this._ImageDescriptor.Stride;
            }
        }
        #endregion

        #region WidthBytes

        /// <summary>
        /// The byte width of the data needed for one scan line of the rectangle
        /// defined by the X, Y , Width and Height properties.
        /// May be smaller than Stride.
        /// </summary>
        public virtual int WidthBytes
        {
            get
            {
                return this._ImageDescriptor.WidthBytes;
            }
        }
        #endregion

        #region PixelFormat

        /// <summary>
        /// The format of the pixels in the specified rectangle.
        /// </summary>
        public virtual PixelFormat PixelFormat
        {
            get
            {
                return this._ImageDescriptor.PixelFormat;
            }
        }
        #endregion

        #region Save<format>

        /// <summary>
        /// Save the image to a Tiff file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="fileCompression">Compression to use while saving.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="multiPage">Probably pointless</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SaveTiff(
          String file,
          ApplicationDefinition.ImageCompression fileCompression,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean multiPage, [MarshalAs(UnmanagedType.U1)]    Boolean allowDither)
        {
            // Quality factor 0 is passed because only the JPEG and JPEG 2000 saves use one.
            this.Save(file, ApplicationDefinition.ImageFileType.Tiff, fileCompression, 0, pixelFormat, multiPage, allowDither);
        }

        /// <summary>
        /// Save the image to a Jpeg file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="qualityFactor">Lossy quality</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SaveJpeg(
          String file,
          Int32 qualityFactor,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            // Every non-TIFF save passes the same fixed compression value 999, which fits
            // CompressionType applying only to TIFF. Only SaveTiff and SavePdf forward the
            // caller's multiPage; the others pass false.
            this.Save(file, ApplicationDefinition.ImageFileType.Jpeg, (ApplicationDefinition.ImageCompression)999, qualityFactor, pixelFormat, false, allowDither);
        }

        /// <summary>
        /// Save the image to a Jpeg 2000 file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="qualityFactor">Lossy quality</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SaveJ2k(
          String file,
          Int32 qualityFactor,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.J2k, (ApplicationDefinition.ImageCompression)999, qualityFactor, pixelFormat, false, allowDither);
        }

        /// <summary>
        /// Save the image to a PDF file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="multiPage">Probably pointless</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SavePdf(
          String file,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean multiPage, [MarshalAs(UnmanagedType.U1)]    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.Pdf, (ApplicationDefinition.ImageCompression)999, 0, pixelFormat, multiPage, allowDither);
        }

        /// <summary>
        /// Save the image to a Png file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SavePng(
          String file,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.Png, (ApplicationDefinition.ImageCompression)999, 0, pixelFormat, false, allowDither);
        }

        /// <summary>
        /// Save the image to a PSD file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SavePsd(
          String file,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.Psd, (ApplicationDefinition.ImageCompression)999, 0, pixelFormat, false, allowDither);
        }

        /// <summary>
        /// Save the image to a BMP file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SaveBmp(
          String file,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.Bmp, (ApplicationDefinition.ImageCompression)999, 0, pixelFormat, false, allowDither);
        }

        /// <summary>
        /// Save the image to a GIF file.
        /// </summary>
        /// <param name="file">File path of the existing file, no path, or with a path.</param>
        /// <param name="pixelFormat">The pixel format from which to save the Tiff.
        /// Use <B>Rendered.PixelFormat</B> to keep the current pixel format.</param>
        /// <param name="allowDither">Allow reds in images to bleed through. Resulting clipped image will
        /// probably have some red if this flag is true.</param>
        public void SaveGif(
          String file,
          PixelFormat pixelFormat,
           [MarshalAs(UnmanagedType.U1)]
    Boolean allowDither)
        {
            this.Save(file, ApplicationDefinition.ImageFileType.Gif, (ApplicationDefinition.ImageCompression)999, 0, pixelFormat, false, allowDither);
        }
        #endregion

        #endregion

        #region Invariant
        /// <summary>
        /// Conditional("DEBUG") removes calls to this method, including evaluation of their
        /// arguments, from builds without DEBUG defined.
        /// </summary>
        [Conditional("DEBUG")]
        internal void ObjectInvariant() { }
        #endregion

        internal unsafe Renvivik.ScanTools.Prisma.ApplicationDefinition.ClippingLightSource ClippingLightSource
        {
            get
            {
                // The native value is cast straight to ClippingLightSource, so the two enums must
                // keep identical numeric values.
                Renvivik.ScanTools.SLK.LightSource lightSource = Module1.GetLightSource(m_pImg);
                // Keeps this object reachable until the native call that uses m_pImg has returned.
                System.GC.KeepAlive(this);
                return (Renvivik.ScanTools.Prisma.ApplicationDefinition.ClippingLightSource)lightSource;
            }
        }

        internal unsafe double HorizontalResolution
        {
            get
            {
                // Same pattern as the other resolution getters. The native call must come before
                // KeepAlive, so the object stays reachable for its whole duration.
                double horzRes = Module1.GetHorizontalResolution(m_pImg);
                System.GC.KeepAlive(this);
                return horzRes;
            }
        }

        internal unsafe double VerticalResolution
        {
            get
            {
                double vertRes = Module1.GetVerticalResolution(m_pImg);
                System.GC.KeepAlive(this);
                return vertRes;
            }
        }

        internal unsafe double HorizontalScanResolution
        {
            get
            {
                double horzRes = Module1.GetHorizontalScanResolution(m_pImg);
                System.GC.KeepAlive(this);
                return horzRes;
            }
        }

        internal unsafe double VerticalScanResolution
        {
            get
            {
                double vertRes = Module1.GetVerticalScanResolution(m_pImg);
                System.GC.KeepAlive(this);
                return vertRes;
            }
        }

        #region IDisposable Members

        #region Dispose
        /// <summary>
        /// Virtual so that derived classes can release their own resources; an override should call
        /// this base method. Cleanup runs only when disposing is true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]Boolean disposing)
        {
            if (disposing)
            {
                this.ReleaseNativeImage();
            }
        }
        
        /// <summary>
        /// Release the resources called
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
