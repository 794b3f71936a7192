/*
 * Builds archive indices on the application. ArchiveIndex checks the name, lets the caller fill a
 * ScanMetadata list through a callback, and then creates an archive index on App.App with one
 * archive item per collected entry, in the order they were added. ValidateName applies the Prisma
 * SDK name rules, the MaxName length limit and the document name character set. Each call returns
 * this, so several indices can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class ArchiveIndices
    {
        private Application App;

        /// <summary>The max length of an archive index name in characters.</summary>
        public static int MaxName { get; } = 80;

        internal static void ValidateName(string name) {
            name.ValidateAsPrismaSDKName();
            if (name.Length > MaxName) throw new ApplicationDefinitionException(String.Format(
                "The length of the archive index name cannot be more than {0}.", MaxName));
            // Archive index names reject the same characters as document names, which is also what
            // GetInvalidNameChars returns.
            if (name.IndexOfAny(Document.GetInvalidNameChars()) >= 0) {
                throw new ArgumentException("Contains characters that are invalid for naming a archive index. See GetInvalidNameChars method.", "name");
            }
        }

        /// <summary>
        /// Gets the characters that are invalid in names.
        /// </summary>
        /// <returns>An array of the invalid characters.</returns>
        public static char[] GetInvalidNameChars() {
            return Renvivik.ScanTools.Prisma.ApplicationDefinition.Document.GetInvalidNameChars();
        }

        private const int MAX_ASET_NAME = 81;

        internal ArchiveIndices(Application app) {
            App = app;
        }

        public ArchiveIndices ArchiveIndex(string name, Action<ScanMetadata> more) {
            ValidateName(name);
            if (more == null) throw new ArgumentNullException("more");
            // ArchiveSetName is added to the rejected item types, so calling ArchiveSetName in the
            // callback throws. forArchiveIndex lets DataFilesPath appear at any position.
            var sm = new ScanMetadata(App.App, new List<ArchiveItemType> {ArchiveItemType.ArchiveSetName}, forArchiveIndex: true);
            more(sm);
            // This check runs after the callback but before NewArchiveIndex, so an empty list adds
            // nothing to the application.
            if (sm.Items.Count < 1) throw new InvalidOperationException("Archive Index is empty.");

            var ai = App.App.NewArchiveIndex(name);
            // Each stored tuple supplies the item type and its data string; data is String.Empty
            // for items that carry none.
            foreach (var item in sm.Items) {
                ai.AddIndexItem(App.App.CreateArchiveItem(item.Item1, item.Item2));
            }

            return this;
        }

    }

}
