/*
 * A ScanError fixed to ScanErrorCode.Communications that also records which CommError occurred;
 * only this assembly can construct it.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public sealed class CommunicationsError : ScanError
{
	public readonly CommError CommError;

	internal CommunicationsError(CommError commError, string message, string recoveryInstructions, string kernelMessage)
		: base(ScanErrorCode.Communications, message, recoveryInstructions, kernelMessage)
	{
		CommError = commError;
	}
}
