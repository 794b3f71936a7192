// Stand-in for the Leadtools imaging toolkit's members that ScanTools.Prisma.Runtime.Net (008) names:
// the RasterImage class and its native bitmap handle (RasterImageConverter, which nothing calls), and
// the Leadtools.Codecs / Leadtools.Drawing namespaces that 008 files import. 008 renders and saves its
// images itself (System.Drawing); nothing here does imaging work.
namespace Leadtools
{
    /// <summary>An image of the toolkit.</summary>
    public class RasterImage
    {
    }
}

namespace Leadtools.Codecs
{
    /// <summary>The toolkit's file codecs.</summary>
    public class RasterCodecs
    {
    }
}

namespace Leadtools.Drawing
{
    /// <summary>The toolkit's GDI drawing helpers.</summary>
    public static class RasterImagePainter
    {
    }
}

/// <summary>The toolkit's native bitmap handle.</summary>
public struct _BITMAPHANDLE
{
}
