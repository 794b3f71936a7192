/*
 * Turns application-definition image settings into runtime values: a scaling choice into a
 * resolution number and a bit-depth choice into a pixel format. The two From overloads are picked
 * by argument type.
 */
using System;
using System.Diagnostics;

using Renvivik.ScanTools.Prisma.Runtime;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

using PixelFormat = Renvivik.ScanTools.Prisma.Runtime.PixelFormat;
using InternalException = Renvivik.ScanTools.Prisma.Runtime.InternalException;

internal class ArchiveHelpers
{
    public static int From(ImageScaling ais)
    {
        switch (ais)
        {
            // None gives 0, not a resolution, so callers can tell "no scaling" apart from any Dpi
            // value.
            case ImageScaling.None:
                return 0;
            case ImageScaling.Dpi100:
                return 100;
            case ImageScaling.Dpi120:
                return 120;
            case ImageScaling.Dpi200:
                return 200;
            case ImageScaling.Dpi240:
                return 240;
            case ImageScaling.Dpi300:
                return 300;
            case ImageScaling.Dpi400:
                return 400;
            case ImageScaling.Dpi600:
                return 600;
            default:
                // An unmapped scaling value stops with an InternalException naming the value
                // rather than guessing a resolution.
                throw new InternalException(String.Format("ImageScaling value NOT implemented: {0}", ais.ToString()));
        }
    }

    public static PixelFormat From(ImageBitDepth abd)
    {
        switch (abd)
        {
            case ImageBitDepth.Color24Bit:
                return PixelFormat.Rgb24;
            case ImageBitDepth.Color256:
                return PixelFormat.Indexed8;
            case ImageBitDepth.Gray256:
                return PixelFormat.Gray8;
            case ImageBitDepth.Color16:
                return PixelFormat.Indexed4;
            case ImageBitDepth.Gray16:
                return PixelFormat.Gray4;
            case ImageBitDepth.BlackWhite:
                return PixelFormat.BlackWhite;
            case ImageBitDepth.Default:
                return PixelFormat.Default;
            default:
                // An unmapped bit depth trips the assert in debug builds; otherwise it quietly
                // falls back to Default, like ImageBitDepth.Default.
                Debug.Assert(false);
                return PixelFormat.Default;
        }
    }
}
