using System.Runtime.ExceptionServices;

namespace Renvivik.ScanTools.Prisma.Runtime;

/// <summary>
/// The context for scanning an image.
/// </summary>
public sealed class ScanContext : ContextBase
{
    /// <summary>
    /// The constructor is internal because instances are supposed to be created by the ScanTools.Prisma.Runtime library.
    /// </summary>
    internal ScanContext()
    {
    }

    private void ReleaseResources()
    {
    }

    /// <summary>
    /// Release all resources used by this instance.
    /// </summary>
    /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose(bool disposing)
    {
        // Only managed disposal releases this instance's resources; finalizer-driven disposal
        // leaves them and defers straight to the base class.
        if (disposing)
        {
            try
            {
                // Corrupted-state exceptions thrown here can still be caught, since the method
                // opts in to handling them.
                ReleaseResources();
            }
            finally
            {
                // Running in finally makes sure the base class is disposed even when releasing
                // resources throws.
                base.Dispose(disposing);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }
}
