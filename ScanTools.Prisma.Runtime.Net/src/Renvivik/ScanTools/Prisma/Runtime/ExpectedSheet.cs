/*
 * Which sheet was expected, numbered implicitly from 0 to 2, each with explanatory text in a
 * Description attribute.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

public enum ExpectedSheet
{
	[Description("The first sheet of a document(booklet) was expected.")]
	StartOfDocument,
	[Description("The second through last sheet of a document(booklet) was expected.")]
	SheetSequence,
	[Description("A sheet for a score key was expected.")]
	Key
}
