/*
 * Declares the COM dispatch interface for scoring-session events: session start and end, document
 * entry and exit, and server message boxes. Each method passes one argument object as an interface
 * pointer.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime;

[ComImport]
[EditorBrowsable(EditorBrowsableState.Never)]
[TypeLibType(4112)]
[Guid("29D6F9A4-035B-4EA1-927E-93E28DB2FE68")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IScoreEvents
{
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(1)]
	void _SessionInit([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(2)]
	void _SessionComplete([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(3)]
	void _DocEntry([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(4)]
	void _DocExit([In][MarshalAs(UnmanagedType.Interface)] object args);

	/// <summary>
	/// Ids 1 to 4 match the same-named members of IEditEvents, but _ServerMessageBox is 5 here
	/// rather than 8.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(5)]
	void _ServerMessageBox([In][MarshalAs(UnmanagedType.Interface)] object args);
}
