/*
 * Enumerates the states a clip export can be reported in.
 */
namespace Renvivik.ScanTools.Prisma.Runtime
{
    public enum ClipExportState
    {
        Submitted,
        Cached,
        Ready,
        Rendered,
        Exported,
        Canceled,
        Faulted
    }
}
