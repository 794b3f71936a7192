/*
 * Options for an edit run; each value is a separate bit: 1, 2 and 4.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public enum EditOptions
{
	EditNormally = 1,
	RecheckAllRecordsForEditFailures = 2,
	ClearAllEditFlags = 4
}
