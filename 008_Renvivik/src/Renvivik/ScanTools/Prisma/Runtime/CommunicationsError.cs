namespace Renvivik.ScanTools.Prisma.Runtime;

/// <summary>
/// Scan error raised for a communications fault; CommError records the fault kind.
/// </summary>
public sealed class CommunicationsError : ScanError
{
	public readonly CommError CommError;
}
