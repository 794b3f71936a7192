/*
 * Declares a pair of calls, one to hold an event and one to release it.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public interface IDeferrableEventSource
{
	void HoldEvent();

	void ReleaseEvent();
}
