// Stand-in for the COM scan engine's type library (ScanToolsPrismaLink) members that
// ScanTools.Prisma.Runtime.Net (008) names beside its own IScanEvents: the scanner's buttons.
namespace ScanToolsPrismaLink
{
    public enum ScannerButton
    {
        BUTTON_1 = 1,
        BUTTON_2 = 2,
        BUTTON_EXTERNAL_BARCODE_TRIGGER = 3
    }
}
