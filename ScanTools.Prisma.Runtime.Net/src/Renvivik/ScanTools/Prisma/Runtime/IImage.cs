/*
 * Describes an image by its size, resolution, pixel format, palette and a raw pointer to its pixel
 * buffer, together with its row stride and byte width.
 */
using System;

namespace Renvivik.ScanTools.Prisma.Runtime;

public interface IImage
{
	RGB[] Palette { get; }
	int Width { get; }
	int Height { get; }
	double DpiX { get; }
	double DpiY { get; }
	IntPtr Buffer { get; }
	int Stride { get; }
	int WidthBytes { get; }
	PixelFormat PixelFormat { get; }
}
