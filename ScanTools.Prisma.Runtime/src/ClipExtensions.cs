/*
 * Extension methods let a caller save a clip directly, handing every request to one shared export
 * service held in a static field. The public overload takes ready-made render options and returns
 * the export result, while the private overload first builds options from an archive set.
 */
using System;
using System.Threading.Tasks;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public static class ClipExtensions
    {
        /// <summary>
        /// Created once per process with two null arguments and 4, then reused by both SaveAsync
        /// overloads below.
        /// </summary>
        internal static ClipExportService Adhoc = new ClipExportService(null, null, 4);

        /// <summary>
        /// Allows the client to export a Clip
        /// </summary>
        private static async Task SaveAsync(this Clip clip, string file,
            ArchiveSet archiveSet)
        {
            // Options come from the archive set with a null second argument; the export result is
            // awaited but not returned.
            await Adhoc.SaveAsync(clip, file, ClipRenderOptions.From(archiveSet, null));
        }

        public static async Task<ClipExportResult> SaveAsync(this Clip clip, string file,
            ClipRenderOptions clipRenderOptions)
        {
            return await Adhoc.SaveAsync(clip, file, clipRenderOptions);
        }
    }
}
