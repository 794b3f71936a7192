using System;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>The native half of ClipRenderOptions: the options block of the imaging library.</summary>
    public sealed partial class ClipRenderOptions
    {
        public unsafe ClipRenderOptions()
        {
            pOpts = CClipRenderOptions.Create();
        }
    }

    /// <summary>Carries the managed colour settings of ClipRenderOptions to the imaging library's options.</summary>
    internal static class LeadtoolsInterop
    {
        /// <summary>The colour depth of a bit depth (0 keeps the captured one); stored at desiredAndFinalDepth when given.</summary>
        internal static unsafe ColorDepth Convert(ClipRenderOptions clipRenderOptions, int* desiredAndFinalDepth, int bitDepth)
        {
            ColorDepth depth = bitDepth == 1 || bitDepth == 4 || bitDepth == 8 || bitDepth == 24 ? (ColorDepth)bitDepth : ColorDepth.Default;
            if (desiredAndFinalDepth != null)
                *desiredAndFinalDepth = (int)depth;
            return depth;
        }

        /// <summary>Sets the native colour depth from the options' bit depth before they are used to render.</summary>
        internal static unsafe void Validate(ClipRenderOptions clipRenderOptions)
        {
            clipRenderOptions.ColorDepth = Convert(clipRenderOptions, null, clipRenderOptions.BitDepth);
        }
    }
}
