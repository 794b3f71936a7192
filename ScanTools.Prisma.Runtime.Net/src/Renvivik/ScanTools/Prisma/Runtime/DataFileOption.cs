/*
 * Chooses how a data file is written; Replace is 0, which makes it the default.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public enum DataFileOption
{
	Replace = 0,
	ReplaceAtSerialNumber = 1,
	Append = 2
}
