/*
 * Reports how far an export run has got: the last clip taken in, the last clip exported, and a
 * message. When an export item is attached, its serial number is reported as the last exported one
 * instead of the stored value.
 */
namespace Renvivik.ScanTools.Prisma.Runtime
{
    public class ClipExportProgress
    {
        internal ClipExportProgress() { }

        public int LastInboundSerialNumber { get; internal set; }

        public int LastExportedSerialNumber
        {
            get
            {
                // The attached item's serial number takes precedence; the value set through the
                // setter is returned only when no item is attached.
                if (ClipExportItem != null)
                {
                    return ClipExportItem.SerialNumber;
                }

                return this._ExportedSerialNumber;
            }

            internal set
            {
                _ExportedSerialNumber = value;
            }
        }

        public string Message { get; internal set; }
        public ClipExportItem ClipExportItem { get; internal set; }

        private int _ExportedSerialNumber;
    }
}
