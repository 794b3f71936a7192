/*
 * Stacker switch modes numbered 0 to 7; NoSwitch is a second name for Normal's value of 0.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public enum FlexStackerSwitchMode
{
	Normal = 0,
	NoSwitch = Normal,
	BinFull = 1,
	Batch = 2,
	DocumentCount = 3,
	SheetCount = 4,
	BatchReady = 5,
	DocumentCountReady = 6,
	SheetCountReady = 7
}
