/*
 * Names how a field was entered during editing. Several members sit exactly 100 above another one:
 * DocAccepted 9 pairs with DocNotAccepted 109, and DocCompleted 14 pairs with
 * DocRejectedCompletingLastField 114. PreviousRecord 12 and nullFem 99 share their values with
 * DocExitMethod.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum FieldEntryMethod
{
	PreviousFieldSkipped = 1,
	NextFieldOrEnter = 2,
	PreviousFieldCompleted = 3,
	DownArrow = 4,
	UpArrow = 5,
	PageUp = 6,
	PageDown = 7,
	FieldSelectedViaClick = 8,
	DocAccepted = 9,
	DocDeleted = 10,
	DocSuspended = 11,
	PreviousRecord = 12,
	EnterWithLastFieldSelected = 13,
	DocCompleted = 14,
	StartEditing = 15,
	FieldRejected = 16,
	FieldReselected = 17,
	nullFem = 99,
	FieldSkipped = 101,
	DocNotAccepted = 109,
	DocNotDeleted = 110,
	DocNotSuspended = 111,
	DocRejectedEnter = 113,
	DocRejectedCompletingLastField = 114,
	FieldRefresh = 1999
}
