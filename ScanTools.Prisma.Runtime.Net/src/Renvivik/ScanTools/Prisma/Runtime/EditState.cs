/*
 * Outcomes of an edit check, numbered implicitly from Pass 0 to QueueForCorrection 4.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public enum EditState
{
	Pass,
	Fail,
	Reject,
	Clear,
	QueueForCorrection
}
