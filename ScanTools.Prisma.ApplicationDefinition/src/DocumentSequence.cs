using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Controls the sequence of <see cref="Document">documents</see>. Appropriate use of these objects
	/// is how invalid sequences and documents scanned out of sequence are detected.
	/// </summary>
	[DebuggerDisplay("FollowedByDocuments.Count={FollowedByDocuments.Count}")]
	public sealed class DocumentSequence : ApplicationElement
	{
		private Document _Document;
		private List<Document> _FollowedByDocuments;

		/// <summary>
		/// A null document is allowed here and means the starting sequence. A non-null document
		/// must belong to this application's Documents.
		/// </summary>
		private void CheckDocument(Document document)
		{
			Application application = _Application;
			if (application == null)
			{
				throw new InvalidOperationException("Document sequence must be associated with an application.");
			}

			if (document != null && !application.Documents.Contains(document))
			{
				throw new InvalidOperationException("Document is not associated with application.");
			}
		}

		private void CheckFollowedByDocuments()
		{
			if (_Application == null)
			{
				throw new InvalidOperationException("Document sequence must be associated with an application.");
			}

			// Each follower must both point back to this application and appear in its Documents
			// list; either check can fail on its own.
			foreach (Document document in _FollowedByDocuments)
			{
				if (document._Application != _Application)
				{
					throw new InvalidOperationException("Document in FollowedByDocuments collection is associated with another application.");
				}

				if (!_Application.Documents.Contains(document))
				{
					throw new InvalidOperationException("Document in FollowedByDocuments collection is not associated with application.");
				}
			}
		}

		internal DocumentSequence(Application application, Document document)
			: base(application)
		{
			_Document = document;
			_FollowedByDocuments = new List<Document>();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			CheckDocument(_Document);
			CheckFollowedByDocuments();
		}

		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			// A null document marks the sequence for the start of a batch, so the wording
			// describes which document may come first.
			if (_Document == null)
			{
				if (_FollowedByDocuments.AsReadOnly().Count == 0)
				{
					desc.AppendLine("Start of sequence is indeterminate - a scan-time Document Sequence error may result.");
				}
				else if (_FollowedByDocuments.AsReadOnly().Count == _Application.Documents.Count)
				{
					desc.Append("Start of sequence may be any document.");
				}
				else
				{
					bool ptformat = true;
					int count = 0;
					bool allDocumentsInSequence = true;
					// When more than a quarter of the documents are missing from the followers,
					// the allowed ones are listed. Otherwise the excluded ones are listed. For
					// example, with 8 documents and 7 followers, 1 > 2 is false, so the output is
					// "any document except" plus one name.
					if ((_Application.Documents.Count - _FollowedByDocuments.AsReadOnly().Count) > (_Application.Documents.Count / 4))
					{
						allDocumentsInSequence = false;
					}


					bool firstDoc = true;
					foreach (Document doc in _Application.Documents)
					{
						// count is the one-based position of doc in Documents and is printed as
						// its number.
						count++;
						if (allDocumentsInSequence)
						{
							if (!FollowedByDocuments.Contains(doc))
							{
								if (ptformat)
								{
									desc.AppendFormat("Start of sequence may be any document except");
									ptformat = false;
								}
								desc.AppendLine();
								desc.AppendFormat("\t{0} ({1})", doc.Name, count);
							}
						}
						else
						{
							if (ptformat)
							{
								desc.AppendLine("Start of sequence may be");
								ptformat = false;
							}
							if (FollowedByDocuments.Contains(doc))
							{
								if (!firstDoc)
								{
									desc.AppendLine();
								}
								desc.AppendFormat("\t{0} ({1})", doc.Name, _Application.Documents.IndexOf(doc) + 1);
							}
							firstDoc = false;
						}
					}
				}
				desc.AppendLine();
			}
			else
			{
				if (_FollowedByDocuments.AsReadOnly().Count == 0)
				{
					desc.AppendFormat("{0} ({1}): may be followed by", _Document.Name, _Application.Documents.IndexOf(_Document) + 1);
					desc.AppendLine();
				}
				else if (_FollowedByDocuments.AsReadOnly().Count == _Application.Documents.Count)
				{
					desc.AppendFormat("{0} ({1}): may be followed by any document", _Document.Name, _Application.Documents.IndexOf(_Document) + 1);
					desc.AppendLine();
				}
				else
				{
					bool pStart = true;
					int index = _Application.Documents.IndexOf(_Document) + 1;
					int count = 0;
					bool allDocumentsInSequence = true;
					// This is the same quarter rule as for the start of a batch, applied to what
					// may follow this document.
					if ((_Application.Documents.Count - _FollowedByDocuments.AsReadOnly().Count) > (_Application.Documents.Count / 4))
					{
						allDocumentsInSequence = false;
					}
					bool firstDoc = true;
					foreach (Document doc in _Application.Documents)
					{
						count++;
						if (allDocumentsInSequence)
						{
							if (!FollowedByDocuments.Contains(doc))
							{
								if (pStart)
								{
									desc.AppendFormat("{0} ({1}): may be followed by any document except", _Document.Name, index);
									pStart = false;
								}
								desc.AppendLine();
								desc.AppendFormat("\t{0} ({1})", doc.Name, count);
							}
						}
						else
						{
							if (FollowedByDocuments.Contains(doc))
							{
								if (pStart)
								{
									desc.AppendFormat("{0} ({1}): may be followed by ", _Document.Name, index);
									pStart = false;
								}
								desc.AppendLine();
								desc.AppendFormat("\t{0} ({1})", doc.Name, count);
							}
						}
					}
					// pStart still being true means no exception or follower line was written, so
					// the generic sentence is used.
					if (pStart)
					{
						desc.AppendFormat("{0} ({1}): may be followed by any document", _Document.Name, index);
					}
					desc.AppendLine();
				}
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public sealed override string ToString()
		{
			return string.Format("FollowedByDocuments.Count={0}", _FollowedByDocuments.Count);
		}

		/// <summary>
		/// Gets a value indicating the name of the <see cref="DocumentSequence"/> instance.
		/// </summary>
		/// <value>
		/// The name of the <see cref="Document"/>, or "Starting Document in Batch" when there is none.
		/// </value>
		public override string Name
		{
			get
			{
				Document document = _Document;
				return document != null ? document.Name : "Starting Document in Batch";
			}
		}

		/// <summary>
		/// Gets the <see cref="Document"/> for which this instance specifies the followed by document information.
		/// </summary>
		/// <value>
		/// The <see cref="Document"/> that owns this instance.
		/// </value>
		public Document Document
		{
			get { return _Document; }
			internal set
			{
				// Only allow in internal code ... document should
				// always be pre-populated with it's parent. The exception
				// is the Starting Document Sequence in a batch.
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}

				CheckDocument(value);
				CheckReadOnly();
				_Document = value;
			}
		}

		/// <summary>
		/// Gets a collection containing the documents that may follow the <see cref="Document"/>.
		/// </summary>
		/// <value>
		/// A collection containing the <i>followed by</i> documents for which this instance represents valid sequence.
		/// </value>
		public ReadOnlyCollection<Document> FollowedByDocuments
		{
			get { return _FollowedByDocuments.AsReadOnly(); }
		}

		/// <summary>
		/// Adds a following document to the end of <see cref="FollowedByDocuments"/>.
		/// </summary>
		/// <param name="document">The document to add.</param>
		/// <seealso cref="InsertFollowedByDocument">InsertFollowedByDocument</seealso>
		/// <seealso cref="RemoveFollowedByDocument">RemoveFollowedByDocument</seealso>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddFollowedByDocument(Document document)
		{
			InsertFollowedByDocument(_FollowedByDocuments.Count, document);
		}

		/// <summary>
		/// Removes all following documents from the <see cref="FollowedByDocuments"/>
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearFollowedByDocuments()
		{
			CheckReadOnly();
			_FollowedByDocuments.Clear();
		}

		/// <summary>
		/// Inserts a following document at an arbitrary position in the <see cref="FollowedByDocuments"/>.
		/// </summary>
		/// <param name="indexAt">Zero-based index at which to insert.</param>
		/// <param name="document">The document to insert.</param>
		/// <exception cref="ArgumentNullException"><c>document</c> is <c>null</c>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><c>indexAt</c> is not between 0 and 
		/// <see cref="System.Collections.Generic.ICollection{T}.Count">Count</see></exception>
		/// <exception cref="InvalidOperationException">An error occurred.
		/// <list type="bullet">
		/// <item><description> Number of documents cannot execeed <see cref="Application.MaxDocuments"/>.</description></item>
		/// <item><description> <c>document</c> already exists in collection.</description></item>
		/// <item><description> <c>document</c> is not associated with application.</description></item>
		/// </list>
		/// </exception>
		/// <seealso cref="AddFollowedByDocument">AddFollowedByDocument</seealso>
		/// <seealso cref="RemoveFollowedByDocument">RemoveFollowedByDocument</seealso>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertFollowedByDocument(int indexAt, Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			// check ranges
			if (indexAt < 0 || indexAt > _FollowedByDocuments.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, string.Format(Application.FormatProvider, "indexAt argument must be greater than or equal to 0 and less than {0}", _FollowedByDocuments.Count));
			}

			// The limit is checked before membership, so a full collection throws even for a
			// document already in it.
			if (_FollowedByDocuments.Count >= Application.MaxDocuments)
			{
				throw new InvalidOperationException(string.Format("Number of documents in FollowedByDocuments collection cannot execeed {0}.", Application.MaxDocuments));
			}

			// CheckDocument also throws when this sequence has no application.
			CheckDocument(document);

			// check membership
			if (_FollowedByDocuments.Contains(document))
			{
				throw new InvalidOperationException("Document already exists in FollowedByDocuments collection.");
			}

			CheckReadOnly();
			_FollowedByDocuments.Insert(indexAt, document);
		}


		/// <summary>
		/// Removes the first occurrence of a specific document from <see cref="FollowedByDocuments"/>.
		/// </summary>
		/// <param name="document">The document to remove.</param>
		/// <exception cref="ArgumentNullException"><c>document</c> is <c>null</c>.</exception>
		/// <exception cref="InvalidOperationException">Document was not found in FollowedByDocuments collection.</exception>
		/// <seealso cref="AddFollowedByDocument">AddFollowedByDocument</seealso>
		/// <seealso cref="InsertFollowedByDocument">InsertFollowedByDocument</seealso>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveFollowedByDocument(Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (!_FollowedByDocuments.Contains(document))
			{
				throw new InvalidOperationException("Document was not found in FollowedByDocuments collection.");
			}

			CheckReadOnly();
			_FollowedByDocuments.Remove(document);
		}
	}
}
