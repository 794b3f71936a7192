/*
 * Names the ways a document can be exited: values 1 to 5, then 12, with nullDem at 99.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum DocExitMethod
{
	LastCharLastField = 1,
	AcceptAsGoodButton = 2,
	SuspendButton = 3,
	DeleteButton = 4,
	NextFieldButton = 5,
	PreviousRecordButton = 12,
	nullDem = 99
}
