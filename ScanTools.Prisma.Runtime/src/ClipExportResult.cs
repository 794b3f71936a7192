namespace Renvivik.ScanTools.Prisma.Runtime
{
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Value returned through the task of a ClipExportItem once its clip has been saved.
    /// </summary>
    public class ClipExportResult
    {
        internal ClipExportResult() { }

        /// Gets the serial number of the Clip.
        public int SerialNumber { get; internal set; }

        /// Gets the identifier of the Clip.
        /// for internal use. for SR1-12379
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long Id { get; internal set; }

        /// Gets the ClipRenderOptions for the Clip.
        public ClipRenderOptions ClipRenderOptions { get; internal set; }

        /// Gets the file where the Clip is saved.
        public string TargetFile { get; internal set; }

        public override string ToString()
        {
            // Only the file name part of TargetFile is shown, for example "a.tif, 3, 42".
            return string.Format("{0}, {1}, {2}", Path.GetFileName(TargetFile), SerialNumber, Id);
        }
    }
}
