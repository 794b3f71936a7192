// Stand-in for the scanning SDK's native imaging library (the clip image, its descriptor, the clip
// renderer and the clip file) and the native module helpers that ScanTools.Prisma.Runtime.Net (008)
// calls. Plain unmanaged structs used through pointers, allocated with Marshal.AllocHGlobal and freed
// by Module1.delete. Images are real pixel buffers (8-bit gray or 24-bit BGR rows); the clip file is a
// plain binary file of clip records. Only the members that 008 calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.SLK;

/// <summary>A rectangle in image pixels, right and bottom exclusive.</summary>
public struct CRect
{
    public int left, top, right, bottom;
}

/// <summary>What a clip was cut from: its id (m_Guid), sheet and document ids, the sheet's serial number,
/// and the rotation (degrees) it is rendered with.</summary>
public struct ClipDescriptor
{
    public long m_Guid;
    public long m_SheetCaldeviaId;
    public long m_DocumentId;
    public int RefID;
    public int Rotation;
}

/// <summary>An image: Height rows of Stride bytes at Pixels, 8 (gray) or 24 (BGR) bits a pixel.</summary>
public unsafe struct CCaldeviaImage
{
    public int Width, Height, Stride, BitsPerPixel;
    public double DpiX, DpiY, ScanDpiX, ScanDpiY;
    public LightSource LightSource;
    public byte* Pixels;
    public ClipDescriptor Descriptor;

    public static CCaldeviaImage* Create(int width, int height, int bitsPerPixel, double dpiX, double dpiY, LightSource lightSource)
    {
        CCaldeviaImage* image = (CCaldeviaImage*)Marshal.AllocHGlobal(sizeof(CCaldeviaImage));
        *image = default(CCaldeviaImage);
        image->Width = width;
        image->Height = height;
        image->BitsPerPixel = bitsPerPixel;
        image->Stride = (width * bitsPerPixel / 8 + 3) & ~3;
        image->DpiX = image->ScanDpiX = dpiX;
        image->DpiY = image->ScanDpiY = dpiY;
        image->LightSource = lightSource;
        int size = image->Stride * height;
        image->Pixels = (byte*)Marshal.AllocHGlobal(Math.Max(size, 1));
        for (int i = 0; i < size; i++)
            image->Pixels[i] = 0xFF;
        return image;
    }

    /// <summary>A copy of the rectangle (clamped to the image), with this image's descriptor.</summary>
    public static CCaldeviaImage* Crop(CCaldeviaImage* source, CRect rect)
    {
        int left = Math.Max(0, rect.left), top = Math.Max(0, rect.top);
        int right = Math.Min(source->Width, Math.Max(left + 1, rect.right)), bottom = Math.Min(source->Height, Math.Max(top + 1, rect.bottom));
        CCaldeviaImage* clip = Create(Math.Max(1, right - left), Math.Max(1, bottom - top), source->BitsPerPixel, source->DpiX, source->DpiY, source->LightSource);
        clip->ScanDpiX = source->ScanDpiX;
        clip->ScanDpiY = source->ScanDpiY;
        clip->Descriptor = source->Descriptor;
        int bytes = source->BitsPerPixel / 8;
        for (int y = 0; y < clip->Height && top + y < source->Height; y++)
            Buffer.MemoryCopy(source->Pixels + (top + y) * source->Stride + left * bytes, clip->Pixels + y * clip->Stride, clip->Stride, Math.Min(clip->Width, source->Width - left) * bytes);
        return clip;
    }

    public static void Destroy(CCaldeviaImage* image)
    {
        if (image == null)
            return;
        Marshal.FreeHGlobal((IntPtr)image->Pixels);
        Marshal.FreeHGlobal((IntPtr)image);
    }

    /// <summary>The gray level (0 black - 255 white) of a pixel.</summary>
    public byte Gray(int x, int y)
    {
        byte* p = Pixels + y * Stride + x * (BitsPerPixel / 8);
        return BitsPerPixel == 8 ? *p : (byte)((p[0] * 11 + p[1] * 59 + p[2] * 30) / 100);
    }
}

/// <summary>The options the renderer applies to a clip (rotation, resolution, colour depth, ...).</summary>
[StructLayout(LayoutKind.Explicit, Size = 48)]
public struct CClipRenderOptions
{
    [FieldOffset(0)] public bool RenderFullPageImage;
    [FieldOffset(1)] public bool RenderParentGrid;
    [FieldOffset(2)] public bool DimNonResponseArea;
    [FieldOffset(3)] public bool BoxAroundResponseArea;
    [FieldOffset(4)] public int AdditionalRotationDegrees;
    [FieldOffset(8)] public bool ScanFlex;
    [FieldOffset(9)] public bool UseFormIdHorizAdjust1;
    [FieldOffset(10)] public bool UseFormIdHorizAdjust2;
    [FieldOffset(11)] public bool MergeWithBackgroundFormImage;
    [FieldOffset(12)] public bool RemoveBlackFromBackgroundFormImage;
    [FieldOffset(16)] public int ResultingDpi;
    [FieldOffset(20)] public bool BestQualityDisplay;
    [FieldOffset(21)] public sbyte BitoneThreshold;
    [FieldOffset(24)] public int ResultingColorDepth;
    [FieldOffset(28)] public int ForceDither;
    [FieldOffset(32)] public int BitoneThresholdMethod;
    [FieldOffset(36)] public int GrayscaleBackgroundOffset;
    [FieldOffset(40)] public int HapiMapType;
    [FieldOffset(44)] public bool DisableAllImageProcessing;
    [FieldOffset(45)] public bool BitoneEdgeContrastEnhancement;

    public static unsafe CClipRenderOptions* Create()
    {
        CClipRenderOptions* options = (CClipRenderOptions*)Marshal.AllocHGlobal(sizeof(CClipRenderOptions));
        *options = default(CClipRenderOptions);
        options->HapiMapType = 1;
        return options;
    }
}

/// <summary>Renders a clip image with its options: rotation by quarter turns, resampling to ResultingDpi,
/// and reduction to 8-bit gray (ResultingColorDepth 8) or black and white (1, at BitoneThreshold).</summary>
public unsafe struct RenderHelper
{
    public int RenderCount;

    public void Reset()
    {
        RenderCount = 0;
    }

    public static CCaldeviaImage* Render(RenderHelper* helper, CCaldeviaImage* source, CClipRenderOptions* options)
    {
        if (helper != null)
            helper->RenderCount++;
        int turns = options == null ? 0 : ((options->AdditionalRotationDegrees / 90) % 4 + 4) % 4;
        double scale = options == null || options->ResultingDpi <= 0 ? 1.0 : options->ResultingDpi / source->DpiX;
        int depth = options == null ? 0 : options->ResultingColorDepth;
        bool gray = depth == 1 || depth == 4 || depth == 8 || source->BitsPerPixel == 8;
        int w = Math.Max(1, (int)(source->Width * scale)), h = Math.Max(1, (int)(source->Height * scale));
        int outW = turns % 2 == 0 ? w : h, outH = turns % 2 == 0 ? h : w;
        double dpi = scale == 1.0 ? source->DpiX : options->ResultingDpi;
        CCaldeviaImage* result = CCaldeviaImage.Create(outW, outH, gray ? 8 : 24, dpi, scale == 1.0 ? source->DpiY : dpi, source->LightSource);
        result->ScanDpiX = source->ScanDpiX;
        result->ScanDpiY = source->ScanDpiY;
        result->Descriptor = source->Descriptor;
        int threshold = options != null && options->BitoneThreshold != 0 ? (byte)options->BitoneThreshold : 128;
        for (int y = 0; y < outH; y++)
            for (int x = 0; x < outW; x++)
            {
                // (x, y) of the turned image comes from (u, v) of the scaled one
                int u = turns == 0 ? x : turns == 1 ? y : turns == 2 ? w - 1 - x : h - 1 - y;
                int v = turns == 0 ? y : turns == 1 ? h - 1 - x : turns == 2 ? h - 1 - y : x;
                int sx = Math.Min(source->Width - 1, (int)(u / scale)), sy = Math.Min(source->Height - 1, (int)(v / scale));
                byte* to = result->Pixels + y * result->Stride + x * (result->BitsPerPixel / 8);
                if (gray)
                {
                    byte level = source->Gray(sx, sy);
                    *to = depth == 1 ? (level < threshold ? (byte)0 : (byte)255) : level;
                }
                else
                {
                    byte* from = source->Pixels + sy * source->Stride + sx * 3;
                    to[0] = from[0];
                    to[1] = from[1];
                    to[2] = from[2];
                }
            }
        return result;
    }
}

/// <summary>Compression of the clip file's images; the stand-in stores them uncompressed.</summary>
public enum eSIDIFCompressionFactor
{
    None = 0,
    Low = 1,
    Medium = 2,
    High = 3
}

/// <summary>The clip file format: per clip its serial number, id, sheet and document ids, then the image.</summary>
internal static unsafe class ClipRecord
{
    internal static void Write(BinaryWriter writer, CCaldeviaImage* image)
    {
        writer.Write(image->Descriptor.RefID);
        writer.Write(image->Descriptor.m_Guid);
        writer.Write(image->Descriptor.m_SheetCaldeviaId);
        writer.Write(image->Descriptor.m_DocumentId);
        writer.Write(image->Descriptor.Rotation);
        writer.Write(image->Width);
        writer.Write(image->Height);
        writer.Write(image->BitsPerPixel);
        writer.Write(image->DpiX);
        writer.Write(image->DpiY);
        writer.Write(image->ScanDpiX);
        writer.Write(image->ScanDpiY);
        writer.Write((int)image->LightSource);
        byte[] pixels = new byte[image->Stride * image->Height];
        Marshal.Copy((IntPtr)image->Pixels, pixels, 0, pixels.Length);
        writer.Write(pixels);
    }

    internal static CCaldeviaImage* Read(BinaryReader reader)
    {
        ClipDescriptor descriptor = new ClipDescriptor { RefID = reader.ReadInt32(), m_Guid = reader.ReadInt64(), m_SheetCaldeviaId = reader.ReadInt64(), m_DocumentId = reader.ReadInt64(), Rotation = reader.ReadInt32() };
        int width = reader.ReadInt32(), height = reader.ReadInt32(), bits = reader.ReadInt32();
        double dpiX = reader.ReadDouble(), dpiY = reader.ReadDouble(), scanX = reader.ReadDouble(), scanY = reader.ReadDouble();
        CCaldeviaImage* image = CCaldeviaImage.Create(width, height, bits, dpiX, dpiY, (LightSource)reader.ReadInt32());
        image->ScanDpiX = scanX;
        image->ScanDpiY = scanY;
        image->Descriptor = descriptor;
        byte[] pixels = reader.ReadBytes(image->Stride * height);
        Marshal.Copy(pixels, 0, (IntPtr)image->Pixels, pixels.Length);
        return image;
    }
}

/// <summary>Writes clips to a clip file. The clips since the last commit of a sheet (or of a document)
/// are dropped by RollbackSheet (RollbackDocument).</summary>
public unsafe struct NativeClipFile
{
    private IntPtr _State;

    private sealed class State
    {
        internal FileStream Stream;
        internal long SheetStart, DocumentStart;
    }

    private State Current { get { return _State == IntPtr.Zero ? null : (State)GCHandle.FromIntPtr(_State).Target; } }

    public static NativeClipFile* CreateInstance()
    {
        NativeClipFile* file = (NativeClipFile*)Marshal.AllocHGlobal(sizeof(NativeClipFile));
        file->_State = GCHandle.ToIntPtr(GCHandle.Alloc(new State()));
        return file;
    }

    /// <summary>Opens the file: mode 0 appends, 1 replaces it, 2 keeps the clips of serial numbers below serialNumber.</summary>
    public bool Open(string path, int mode, int serialNumber)
    {
        State state = Current;
        if (state == null || state.Stream != null)
            return false;
        List<byte[]> kept = new List<byte[]>();
        if (mode == 2 && File.Exists(path))
            using (BinaryReader reader = new BinaryReader(File.OpenRead(path)))
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    long start = reader.BaseStream.Position;
                    CCaldeviaImage* image = ClipRecord.Read(reader);
                    int serial = image->Descriptor.RefID;
                    CCaldeviaImage.Destroy(image);
                    long end = reader.BaseStream.Position;
                    reader.BaseStream.Position = start;
                    byte[] record = reader.ReadBytes((int)(end - start));
                    if (serial < serialNumber)
                        kept.Add(record);
                }
        state.Stream = new FileStream(path, mode == 0 ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
        foreach (byte[] record in kept)
            state.Stream.Write(record, 0, record.Length);
        state.Stream.Flush();
        state.SheetStart = state.DocumentStart = state.Stream.Position;
        return true;
    }

    public bool AddClip(CCaldeviaImage* image)
    {
        State state = Current;
        if (state == null || state.Stream == null || image == null)
            return false;
        BinaryWriter writer = new BinaryWriter(state.Stream);
        ClipRecord.Write(writer, image);
        writer.Flush();
        return true;
    }

    public bool Commit(bool document)
    {
        State state = Current;
        if (state == null || state.Stream == null)
            return false;
        state.Stream.Flush();
        state.SheetStart = state.Stream.Position;
        if (document)
            state.DocumentStart = state.SheetStart;
        return true;
    }

    public bool Rollback(bool document)
    {
        State state = Current;
        if (state == null || state.Stream == null)
            return false;
        long start = document ? state.DocumentStart : state.SheetStart;
        state.Stream.SetLength(start);
        state.Stream.Position = start;
        state.SheetStart = start;
        return true;
    }

    public void Close()
    {
        State state = Current;
        if (state != null && state.Stream != null)
        {
            state.Stream.Dispose();
            state.Stream = null;
        }
    }

    /// <summary>Closes the file and frees the instance.</summary>
    public static void Release(NativeClipFile* file)
    {
        if (file == null)
            return;
        file->Close();
        GCHandle.FromIntPtr(file->_State).Free();
        Marshal.FreeHGlobal((IntPtr)file);
    }
}

/// <summary>Reads the clips of a clip file: by serial number and id, or one after another.</summary>
public unsafe struct CCaldeviaImageRenderer
{
    private IntPtr _State;

    private sealed class State
    {
        internal string Path;
        internal BinaryReader Next;
    }

    private State Current { get { return _State == IntPtr.Zero ? null : (State)GCHandle.FromIntPtr(_State).Target; } }

    public static CCaldeviaImageRenderer* Open(string path)
    {
        if (!File.Exists(path))
            throw new FileNotFoundException("Clip file not found.", path);
        CCaldeviaImageRenderer* renderer = (CCaldeviaImageRenderer*)Marshal.AllocHGlobal(sizeof(CCaldeviaImageRenderer));
        renderer->_State = GCHandle.ToIntPtr(GCHandle.Alloc(new State { Path = path }));
        return renderer;
    }

    /// <summary>The clip of that serial number and id, rendered with the options (null when there is none);
    /// a rectangle cuts part of it first.</summary>
    public CCaldeviaImage* GetClip(int serialNumber, ulong id, CClipRenderOptions* options, CRect* rect, ulong sheetId)
    {
        State state = Current;
        if (state == null)
            return null;
        using (BinaryReader reader = new BinaryReader(new FileStream(state.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                CCaldeviaImage* image = ClipRecord.Read(reader);
                if (image->Descriptor.RefID == serialNumber && (ulong)image->Descriptor.m_Guid == id
                    && (sheetId == 0 || (ulong)image->Descriptor.m_SheetCaldeviaId == sheetId))
                {
                    if (rect != null)
                    {
                        CCaldeviaImage* part = CCaldeviaImage.Crop(image, *rect);
                        CCaldeviaImage.Destroy(image);
                        image = part;
                    }
                    if (options == null)
                        return image;
                    CCaldeviaImage* rendered = RenderHelper.Render(null, image, options);
                    CCaldeviaImage.Destroy(image);
                    return rendered;
                }
                CCaldeviaImage.Destroy(image);
            }
        return null;
    }

    /// <summary>The next clip of the file, null after the last.</summary>
    public CCaldeviaImage* GetNext()
    {
        State state = Current;
        if (state == null)
            return null;
        if (state.Next == null)
            state.Next = new BinaryReader(new FileStream(state.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
        if (state.Next.BaseStream.Position >= state.Next.BaseStream.Length)
            return null;
        return ClipRecord.Read(state.Next);
    }

    /// <summary>Closes the file; the renderer returns no more clips.</summary>
    public void Reset()
    {
        State state = Current;
        if (state == null)
            return;
        if (state.Next != null)
            state.Next.Dispose();
        GCHandle.FromIntPtr(_State).Free();
        _State = IntPtr.Zero;
    }
}

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>The document context of the COM engine's current document (opaque here).</summary>
    public struct IDocumentContext
    {
    }
}

/// <summary>The COM scanning manager smart pointer that a test engine holds.</summary>
public struct ScanningManagerPtr
{
    public IntPtr Manager;
}

public static unsafe class NativeMethods
{
    public static ClipDescriptor* GetClipDescriptor(CCaldeviaImage* image)
    {
        return image == null ? null : &image->Descriptor;
    }

    private static long _LastGuid = DateTime.UtcNow.Ticks;

    /// <summary>A new id, unique in this process and increasing.</summary>
    public static ulong GenCreateCaldeviaGuid()
    {
        return (ulong)System.Threading.Interlocked.Increment(ref _LastGuid);
    }
}

/// <summary>The native module's helpers: delete, and the image's light source and resolutions.</summary>
public static unsafe class Module1
{
    /// <summary>Frees a block that the stand-in allocated (the size is the native one, unused here).</summary>
    public static void delete(void* block, uint size)
    {
        if (block != null)
            Marshal.FreeHGlobal((IntPtr)block);
    }

    /// <summary>Frees a native string that a marshaling context owns.</summary>
    public static void DeleteArray(void* block)
    {
        if (block != null)
            Marshal.FreeHGlobal((IntPtr)block);
    }

    public static LightSource GetLightSource(CCaldeviaImage* image) { return image->LightSource; }

    public static double GetHorizontalResolution(CCaldeviaImage* image) { return image->DpiX; }

    public static double GetVerticalResolution(CCaldeviaImage* image) { return image->DpiY; }

    public static double GetHorizontalScanResolution(CCaldeviaImage* image) { return image->ScanDpiX; }

    public static double GetVerticalScanResolution(CCaldeviaImage* image) { return image->ScanDpiY; }
}

public static unsafe class NativeModule
{
    public static void DestroyRenderHelper(RenderHelper* helper)
    {
        if (helper != null)
            helper->Reset();
    }

    public static void Delete(void* block, uint size)
    {
        Module1.delete(block, size);
    }
}
