/*
 * Moves between native bitmap handle pointers and RasterImage objects by invoking members held by
 * the shared RasterImageConverterHelper instance.
 */
using System;
using System.Runtime.InteropServices;

using Leadtools;
using Leadtools.Codecs;



internal static class RasterImageConverter
{
    #region # public static RasterImage ShareFromLeadBitmap(_BITMAPHANDLE* leadBitmap, bool noFreeOnDispose)

    unsafe public static RasterImage ShareFromLeadBitmap(_BITMAPHANDLE* leadBitmap, [MarshalAs(UnmanagedType.U1)] bool noFreeOnDispose)
    {
        // Invoked with a null target and the pointer wrapped as IntPtr; the "as" cast yields null
        // if the result is not a RasterImage.
        return RasterImageConverterHelper.Instance._createFromBitmapHandle.Invoke(null, new Object[] { new IntPtr(leadBitmap), noFreeOnDispose }) as RasterImage;
    }

    #endregion

    #region # public static _BITMAPHANDLE* GetLeadBitmap(RasterImage image)

    unsafe public static _BITMAPHANDLE* GetLeadBitmap(RasterImage image)
    {
        var res = RasterImageConverterHelper.Instance._currentBitmapHandle.Invoke(image, null);
        // The returned object is unboxed to IntPtr, then turned back into a typed pointer.
        return (_BITMAPHANDLE*)((IntPtr)res).ToPointer();
    }

    #endregion
}
