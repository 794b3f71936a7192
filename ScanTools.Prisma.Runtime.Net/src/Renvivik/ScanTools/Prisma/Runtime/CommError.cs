/*
 * Names serial and USB communication failures with descriptive text; each value is a distinct
 * power of two, from 1 to 16.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

public enum CommError
{
	[Description("Overrun error.")]
	Overrun = 1,
	[Description("Framing error.")]
	Framing = 2,
	[Description("Parity error.")]
	Parity = 4,
	[Description("Generic USB error")]
	USB = 8,
	[Description("Generic USB 3 error")]
	USB3 = 16
}
