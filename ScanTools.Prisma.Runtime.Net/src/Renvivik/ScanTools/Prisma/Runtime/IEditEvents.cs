/*
 * Declares the COM dispatch interface that delivers edit-session events, with one method per
 * event. Each method takes a single argument object passed as an interface pointer. Calls are
 * routed by DispId, and ids 1 to 8 line up with the same-named EditEventId values, from
 * SessionInit 1 to ServerMessageBox 8.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime;

[ComImport]
[EditorBrowsable(EditorBrowsableState.Never)]
[TypeLibType(4112)]
[Guid("ADD622C9-9392-42B9-9D83-91D577B812EA")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IEditEvents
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

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(5)]
	void _FieldEntry([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(6)]
	void _FieldExit([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(7)]
	void _FieldRefresh([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(8)]
	void _ServerMessageBox([In][MarshalAs(UnmanagedType.Interface)] object args);
}
