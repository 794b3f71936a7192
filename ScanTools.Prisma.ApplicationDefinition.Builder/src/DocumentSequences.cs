/*
 * Records which documents may start a batch and which may follow each document, writing straight
 * into the model application's DocumentSequences list. A sequence whose Document is null lists the
 * batch starters, and a sequence per document lists its allowed followers. StartOfBatch and
 * DocumentSequence add explicit entries; Commit then fills the gaps with sequences that allow
 * every document, so it has to run after them.
 */
using System;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class DocumentSequences
    {
        /// <summary>
        /// The model application whose Documents and DocumentSequences lists this builder reads and
        /// writes.
        /// </summary>
        Renvivik.ScanTools.Prisma.ApplicationDefinition.Application App;

        internal DocumentSequences(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app)
        {
            App = app;
        }

        /// <summary>
        /// Example with documents A, B and C where only DocumentSequence("A", "B") was called: no
        /// null-document sequence exists, so one listing A, B and C is made; B and C then get
        /// sequences allowing A, B and C, while A keeps only B.
        /// </summary>
        internal void Commit()
        {
            // Throws when no restriction at all has been declared.
            if (App.DocumentSequences.Count < 1)
            {
                throw new InvalidOperationException("No document sequence restrictions found.");
            }
            var blankSequence = App.DocumentSequences.FirstOrDefault(d => d.Document == null);
            if (blankSequence == null)
            {
                blankSequence = App.NewDocumentSequence();
                foreach (var doc in App.Documents)
                {
                    blankSequence.AddFollowedByDocument(doc);
                }
            }
            // Each document without a sequence of its own may be followed by any document.
            foreach (var doc in App.Documents)
            {
                var d = App.DocumentSequences.FirstOrDefault(seq => seq.Document == doc);
                if (d == null)
                {
                    d = App.NewDocumentSequence(doc);
                    foreach (var d_doc in App.Documents)
                    {
                        d.AddFollowedByDocument(d_doc);
                    }
                }
            }
        }

        /// <summary>
        /// The following document can be at the beginning of a batch
        /// </summary>
        /// <param name="document">Document that can be the start of a batch</param>
        /// <returns></returns>
        public DocumentSequences StartOfBatch(string document)
        {
            if (string.IsNullOrWhiteSpace(document))
            {
                throw new ArgumentNullException(nameof(document));
            }

            // Matching is by exact name; SingleOrDefault throws InvalidOperationException when two
            // documents share the name.
            var doc = App.Documents.SingleOrDefault(d => d.Name == document);
            if (doc == null)
            {
                throw new ArgumentException($"Document named '{document}' not found.", nameof(document));
            }
            var blankSequence = App.DocumentSequences.FirstOrDefault(d => d.Document == null);
            // Created on the first StartOfBatch call and reused afterwards, so Commit keeps the
            // starters declared here instead of allowing every document.
            if (blankSequence == null)
            {
                blankSequence = App.NewDocumentSequence();
            }
            blankSequence.AddFollowedByDocument(doc);

            return this;
        }

        /// <summary>
        /// Defines which documents can follow the specified document
        /// </summary>
        /// <param name="document"></param>
        /// <param name="followedByDocuments"></param>
        /// <returns></returns>
        public DocumentSequences DocumentSequence(string document, params string[] followedByDocuments)
        {
            if (string.IsNullOrWhiteSpace(document))
            {
                throw new ArgumentNullException(nameof(document));
            }

            var doc = App.Documents.SingleOrDefault(d => d.Name == document);
            if (doc == null)
            {
                throw new ArgumentException($"Document named '{document}' not found.", nameof(document));
            }

            // Commit only fills documents that have no sequence at all, so this empty one stays
            // empty and no document may follow this one.
            if (followedByDocuments == null || followedByDocuments.Length < 1)
            {
                // still need to create a document sequence so that we don't run a wildcard sequence
                App.NewDocumentSequence(doc);
            }
            else
            {
                // The sequence is created only once the first follower name is validated; a later
                // bad name throws after the earlier followers were already added. Each call makes
                // a new sequence for the document even if an earlier call made one.
                Renvivik.ScanTools.Prisma.ApplicationDefinition.DocumentSequence d = null;
                foreach (var f_doc in followedByDocuments)
                {
                    if (string.IsNullOrWhiteSpace(f_doc))
                    {
                        throw new ArgumentNullException(nameof(followedByDocuments), "Cannot be null or whitespace.");
                    }

                    var followedBy = App.Documents.SingleOrDefault(x => x.Name == f_doc);
                    if (followedBy == null)
                    {
                        throw new ArgumentException($"Document named '{f_doc}' not found.", nameof(followedByDocuments));
                    }
                    if (d == null)
                    {
                        d = App.NewDocumentSequence(doc);
                    }
                    d.AddFollowedByDocument(followedBy);
                }
            }

            return this;
        }
    }
}
