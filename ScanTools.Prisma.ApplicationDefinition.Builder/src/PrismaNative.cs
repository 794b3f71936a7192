/*
 * Declares structs laid out in field order for native memory: COPYDATASTRUCT has the Win32 shape
 * of a pointer-sized tag, byte count and data pointer, and COMMANDSTRUCT holds four int indexes,
 * an int count and a 255-char inline buffer.
 */
namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.InteropServices;

	[ExcludeFromCodeCoverage]
	[StructLayout (LayoutKind.Sequential)]
	internal struct COMMANDSTRUCT
	{
		public int DocumentIndex;
		public int SheetIndex;
		public int GridIndex;
		public int FieldIndex;

		public int cbAppFile;
		[MarshalAs (UnmanagedType.ByValArray, SizeConst = 255)]
		public char [] File;
	}

	[ExcludeFromCodeCoverage]
	[StructLayout (LayoutKind.Sequential)]
	internal struct COPYDATASTRUCT
	{
		public nint dwData;
		public int cbData;
		public nint lpData;
	}
}
