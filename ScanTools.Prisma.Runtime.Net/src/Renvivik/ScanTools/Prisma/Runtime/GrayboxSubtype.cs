/*
 * Two subtypes numbered from 1, so a default value of 0 matches neither.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public enum GrayboxSubtype
{
	Standard = 1,
	CharRecognition = 2
}
