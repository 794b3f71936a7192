/*
 * Names the edit event in progress, with NotInEvent 0 as the default; values 1 to 8 match the
 * IEditEvents dispatch ids.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum EditEventId
{
	NotInEvent = 0,
	SessionInit = 1,
	SessionComplete = 2,
	DocEntry = 3,
	DocExit = 4,
	FieldEntry = 5,
	FieldExit = 6,
	FieldRefresh = 7,
	ServerMessageBox = 8
}
