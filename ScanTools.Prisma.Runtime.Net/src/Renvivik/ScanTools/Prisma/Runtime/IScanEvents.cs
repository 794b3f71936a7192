/*
 * Declares the COM dispatch interface for scanning-session events. It covers the session from
 * scanner search through sheet acquisition, identification, scoring, printing and stacking to
 * document and session completion, plus scan errors and server message boxes. Each method takes
 * one argument object passed as an interface pointer and returns nothing. A call reaches a method
 * by its DispId; the ids here range from 8 to 40 and are not declared in numeric order.
 * TypeLibType 4112 is 0x1010, the FDispatchable and FHidden flags.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime;

/// <summary>
/// Because the interface is declared as imported, its identity comes from the GUID and the DispIds
/// rather than from managed code.
/// </summary>
[ComImport]
[EditorBrowsable(EditorBrowsableState.Never)]
[TypeLibType(4112)]
[Guid("87630f5b-e5e8-4d80-8960-ea710223315a")]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
public interface IScanEvents
{
	/// <summary>
	/// _SessionInit is id 8 here but id 1 in IEditEvents and IScoreEvents; ids are scoped to each
	/// interface and cannot be copied between them.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(8)]
	void _SessionInit([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(9)]
	void _SheetAcquired([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(10)]
	void _SheetIdentified([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(11)]
	void _SheetResolved([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(12)]
	void _PreScore([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(13)]
	void _SheetPrintAndStack([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(15)]
	void _DocStacked([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(16)]
	void _DocComplete([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(17)]
	void _DocRejected([In][MarshalAs(UnmanagedType.Interface)] object args);

	/// <summary>
	/// _ServerMessageBox is id 19 here, compared with 8 in IEditEvents and 5 in IScoreEvents.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(19)]
	void _ServerMessageBox([In][MarshalAs(UnmanagedType.Interface)] object args);

	/// <summary>
	/// This member is declared before _ScanError even though its id is 35. Dispatch goes by id, so
	/// declaration order carries no meaning, but changing an id would send the call to a different
	/// member.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(35)]
	void _ScanErrorPreview([In][MarshalAs(UnmanagedType.Interface)] object args);

	/// <summary>
	/// _ScanError (20) is a separate event from _ScanErrorPreview (35) and _ScanErrorResolved (36).
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(20)]
	void _ScanError([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(21)]
	void _ScannerButtonPressed([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(22)]
	void _SessionComplete([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(23)]
	void _DocInit([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(24)]
	void _DocCanceled([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(26)]
	void _SessionEnding([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(27)]
	void _SheetStacked([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(28)]
	void _SheetCancelled([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(29)]
	void _SheetInit([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(30)]
	void _SheetComplete([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(31)]
	void _ScannerSearch([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(32)]
	void _ScannerFound([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(33)]
	void _Wait([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(34)]
	void _ScannerSearchComplete([In][MarshalAs(UnmanagedType.Interface)] object args);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(36)]
	void _ScanErrorResolved([In][MarshalAs(UnmanagedType.Interface)] object args);

	/// <summary>
	/// _PostSessionComplete is id 40 and _SessionComplete is id 22; they are separate events, and
	/// the id, not the name, decides which one a call reaches.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[DispId(40)]
	void _PostSessionComplete([In][MarshalAs(UnmanagedType.Interface)] object args);
}
