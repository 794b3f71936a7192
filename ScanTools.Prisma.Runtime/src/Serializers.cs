/*
 * Writes and reads session parameters and clip render options as DataContract XML files. Each type
 * has its own serializer, built once in a static field and reused by every call. Save overwrites
 * the target file, and the matching Load reads it back, so a file saved for one type must be
 * loaded with that type's loader.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Helpers that make it easier for us to save and load the <see cref="SessionCreateParams"/>
    /// object
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Serializers
    {
        /// <summary>
        /// Bound to SessionCreateParams only; files written for other types will not read through
        /// it.
        /// </summary>
        private static DataContractSerializer dcsSession =
            new DataContractSerializer(typeof(SessionCreateParams));

        private static DataContractSerializer dcsClipRenderOptions =
            new DataContractSerializer(typeof(ClipRenderOptions));

        public static void Save(this SessionCreateParams session, string file)
        {
            // FileMode.Create replaces any existing file, so an earlier save at this path is lost.
            using (Stream s = new FileStream(file,
                FileMode.Create))
            {
                dcsSession.WriteObject(s, session);
                s.Flush();
                s.Close();
            }
        }

        public static SessionCreateParams LoadSession(string file)
        {
            // FileMode.Open throws if the file does not exist instead of creating it.
            using (Stream s = new FileStream(file,
                FileMode.Open))
            {
                // ReadObject expects the root element written for SessionCreateParams, so a file
                // saved from ClipRenderOptions fails here.
                return (SessionCreateParams) dcsSession.ReadObject(s);
            }
        }

        public static void Save(this ClipRenderOptions clipRenderOptions, string file)
        {
            // Like the session save, an existing file at this path is truncated and rewritten.
            using (Stream s = new FileStream(file,
                FileMode.Create))
            {
                dcsClipRenderOptions.WriteObject(s, clipRenderOptions);
                s.Flush();
                s.Close();
            }
        }

        public static ClipRenderOptions LoadClipRenderOptions(string file)
        {
            using (Stream s = new FileStream(file,
                FileMode.Open))
            {
                // Reading a session file here fails because the serializer expects the
                // ClipRenderOptions root element.
                return (ClipRenderOptions) dcsClipRenderOptions.ReadObject(s);
            }
        }
    }
}
