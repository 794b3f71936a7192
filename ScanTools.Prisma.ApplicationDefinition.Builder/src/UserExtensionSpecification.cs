/*
 * Collects an application base directory, relative private bin paths and assembly names. Commit
 * then joins them into one string and stores it as App.App.UserExtensionString. The builder
 * methods only validate and record values; nothing reaches the application until Commit runs.
 * Commit requires at least one assembly and a result no longer than MaxLength characters.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Builder for user extensions.
    /// </summary>
    /// <remarks>
    /// <para>No user validation is done by this utility. For example, it's possible to specify the same
    /// assembly more than once with different cases, or it's possible to specify paths which don't exist or are invalid.</para></remarks>
    public sealed class UserExtensionSpecification
    {
        internal UserExtensionSpecification(Application app) {
            App = app;
        }

        internal void Commit() {
            if (_Assemblies.Count == 0) {
                throw new InvalidOperationException("No user extensions were specified.");
            }
            // Layout: the base followed by ';', each path followed by ';', then '>', then each
            // assembly preceded by ';'. For example, base C:\ext, path bin and assemblies A and B
            // give C:\ext;bin;>;A;B.
            var sb = new StringBuilder();
            if (!String.IsNullOrWhiteSpace(_ApplicationBase)) {
                sb.Append(_ApplicationBase + ';');
            }
            foreach (var path in _Paths) {
                sb.Append(path + ";");
            }
            sb.AppendFormat(">");
            foreach (var asm in _Assemblies) {
                sb.Append(";" + asm);
            }
            var s = sb.ToString();
            // The limit applies to the whole joined string, so many short paths and names can
            // still exceed it together.
            if (s.Length > MaxLength) {
                throw new InvalidOperationException(String.Format("User extension specification '{0}' exceeded the internal storage capacity {1}.", s, MaxLength));
            }
            App.App.UserExtensionString = new UserExtensionString(s);
        }

        /// <summary>
        /// Calling this again replaces the earlier base directory.
        /// </summary>
        public UserExtensionSpecification ApplicationBase(string applicationBaseDirectory) {
            if (String.IsNullOrWhiteSpace(applicationBaseDirectory)) throw new ArgumentNullException(applicationBaseDirectory);
            // Only rooted directories are accepted; relative locations belong in PrivateBinPath.
            if (!Path.IsPathRooted(applicationBaseDirectory)) throw new ArgumentException("Must be a rooted directory.", "applicationBaseDirectory");

            _ApplicationBase = applicationBaseDirectory;

            return this;
        }

        public UserExtensionSpecification Assembly(params string[] names) {
            if (names.Length == 0) throw new ArgumentException("No user extensions were specified.");
            foreach (var name in names) {
                if (String.IsNullOrWhiteSpace(name)) throw new ArgumentNullException(name);
                // List.Contains compares strings ordinally, so the same name in a different case
                // is not treated as a duplicate. Names are added one at a time, so if a later name
                // fails, the earlier names from the same call stay added.
                if (_Assemblies.Contains(name)) throw new ArgumentException("Assembly " + name + " already specified.", "names");

                _Assemblies.Add(name);
            }

            return this;
        }

        public UserExtensionSpecification PrivateBinPath(params string[] paths) {
            if (paths.Length == 0) throw new ArgumentException("No paths were specified.");
            foreach (var path in paths) {
                if (String.IsNullOrWhiteSpace(path)) throw new ArgumentNullException(path);
                // Paths must be relative, the opposite of ApplicationBase.
                if (Path.IsPathRooted(path)) throw new ArgumentException("Must be a relative path.", "path");
                if (_Paths.Contains(path)) throw new ArgumentException("Path " + path + " already specified.", "path");

                _Paths.Add(path);
            }

            return this;

        }

        private Application App;
        private string _ApplicationBase;
        /// <summary>
        /// Insertion order here decides the order of assemblies in the committed string.
        /// </summary>
        private System.Collections.Generic.List<string> _Assemblies = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Insertion order here decides the order of paths in the committed string.
        /// </summary>
        private System.Collections.Generic.List<string> _Paths = new System.Collections.Generic.List<string>();

        /// <summary>
        /// The maximum length of a user extension string, suitable to write to a setting e.g.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly int MaxLength = 254;
    }
}
