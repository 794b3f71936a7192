using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;


namespace Renvivik.ScanTools.Prisma.Runtime;


/// <summary>
/// Describes a scanned image.
/// </summary>
[DebuggerDisplay("{ToString()}")]
public sealed class ImageDescriptor : IImage
{
    // Local fields
    internal readonly RGB[] _Palette;
    internal int _Width;
    internal int _WidthBytes;
    internal int _Height;
    internal double _DpiX;
    internal double _DpiY;
    /// <summary>
    /// Unmanaged address of the pixel data; this class never frees it, so whoever supplies it keeps
    /// ownership.
    /// </summary>
    internal nint _Buffer;
    /// <summary>
    /// Bytes between the starts of two rows; it can exceed WidthBytes when rows are padded, so walk
    /// rows by Stride.
    /// </summary>
    internal int _Stride;
    internal PixelFormat _PixelFormat;
    internal bool _IsValid;

    /// <summary>
    /// Gets the palette of the image.
    /// </summary>
    public RGB[] Palette => _Palette;

    /// <summary>
    /// Gets the width, in pixels, of the image.
    /// </summary>
    public int Width => _Width;

    /// <summary>
    /// Gets the height, in pixels, of the image.
    /// </summary>
    public int Height => _Height;

    /// <summary>
    /// Gets the horizontal resolution, in pixels-per-inch, of the image.
    /// </summary>
    public double DpiX => _DpiX;

    /// <summary>
    /// Gets the vertical resolution, in pixels-per-inch, of the image.
    /// </summary>
    public double DpiY => _DpiY;

    /// <summary>
    /// Gets the pointer that addresses the bitmap data of the image.
    /// </summary>
    public nint Buffer
    {
        // The setter stays internal so the library can point the descriptor at another buffer
        // without changing size or layout.
        get => _Buffer;
        internal set { _Buffer = value; }
    }

    /// <summary>
    /// Gets the stride of the image.
    /// </summary>
    public int Stride => _Stride;

    /// <summary>
    /// Gets the widthBytes (bytes required to encode a single scan line) of the image.
    /// </summary>
    public int WidthBytes => _WidthBytes;

    /// <summary>
    /// Gets the PixelFormat of this instance.
    /// </summary>
    public PixelFormat PixelFormat => _PixelFormat;

#pragma warning disable S107 // Methods should not have too many parameters

    // Internal constructors
    internal ImageDescriptor(int rows, int cols, double dpiX, double dpiY, PixelFormat pixelFormat, nint data, int widthBytes, int step)
    {        
        // Columns give the width and rows the height; swapping these arguments would transpose the
        // reported size.
        _Width = cols;
        _WidthBytes = widthBytes;
        _Height = rows;
        _DpiX = dpiX;
        _DpiY = dpiY;
        _Buffer = data;
        _Stride = step;

        _PixelFormat = pixelFormat;

        // Every constructed instance counts as valid; nothing in this class ever clears the flag.
        _IsValid = true;
    }

    /// <summary>
    /// Return a string that represent the instance.
    /// </summary>
    public sealed override string ToString() => string.Format("Width={0}, Height={1}, DpiX={2}, DpiY={3}, Stride={4}, PixelFormat={5}, WidthBytes={6}", _Width, _Height, _DpiX, _DpiY, _Stride, _PixelFormat, _WidthBytes);

#pragma warning restore S107

    #region Verification

    /// <summary>
    /// Marshals the result as a one-byte boolean for native callers instead of the default
    /// four-byte form.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    internal bool IsValid() => _IsValid;

    #endregion
}
