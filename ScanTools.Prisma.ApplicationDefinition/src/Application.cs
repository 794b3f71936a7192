namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Text;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using System.IO;
	using System.Globalization;
	using System.Diagnostics;
	
	///<summary>
	///The central object for defining  an application. Most applications will only need a single instance of this type.
	///</summary>
	[DebuggerDisplay("Name={Name}, RecordLength={RecordLength}, FormIdMatching={FormIdMatching}, InvertedTransportPrinting={InvertedTransportPrinting}, TranslationSentinelCharacter={TranslationSentinelCharacter}, EnableNcsHeaderTranslation={EnableNcsHeaderTranslation}")]
	public sealed class Application : FileBackedElement, IDisposable
	{
		internal List<string> _Literals;
		private string _AppNumber;
		private List<ConversionProfile> _ConversionProfiles;
		private List<Document> _Documents;
		private List<EditProfile> _EditProfiles;
		private List<ScoreProfile> _ScoreProfiles;
		private List<Record> _Records;
		private List<TranslateTable> _TranslateTables;
		private List<ArchiveSet> _ArchiveSets;
		private List<ArchiveIndex> _ArchiveIndexes;
		private char _TranslationSentinelCharacter;
		private List<DocumentSequence> _DocumentSequences;
		internal RuntimeDefaults _RuntimeDefaults;
		private ReadParameters _ReadParameters;
		private ImageScannerSettings _ImageScannerSettings;
		private ImageQualitySentrySettings _ImageQualitySentrySettings;

		///<summary>Ensures that user specifies a string of exactly MaxAppNumber numeric characters for the Application Number.
		///</summary>
		///<exception cref="System.ArgumentNullException">Thrown when value is null. </exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when application number is not MaxAppNumber numerics or not greater than zero.</exception>
		private static void ValidateAppNumber(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			int unused = -1;
			// Example: "007" is accepted, "12" fails the length test, "000" parses to 0 and is
			// rejected, and "-01" parses to -1 and is rejected.
			if (value.Length != MaxAppNumber || 
				!Int32.TryParse(value, NumberStyles.Integer, null, out unused) || unused <= 0)
			{
				throw new ApplicationDefinitionException(string.Format(ApplicationDefinition.Application.FormatProvider, 
					"Application Number must contain exactly {0} numeric characters in the form \"NNN\".\n\"000\" is not legal.",
					MaxAppNumber));
			}
		}

		///<summary>Ensures that user has filled in the Name of the application.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when value is null, empty or too long</exception>
		private static void ValidateName(string value)
		{
			// A whitespace-only name counts as missing.
			if (String.IsNullOrWhiteSpace(value))
			{
				throw new ApplicationDefinitionException("Name must be specified. It cannot be null or an empty string.");
			}
			// Exactly 255 characters are still accepted.
			if (value.Length > MaxName)
			{
				throw new ApplicationDefinitionException(string.Format(Application.FormatProvider, 
					"String length {0} exceeded maximum {1}.", value.Length, 
					MaxName));
			}
		}

		///<summary>Ensures that user only types string less than size needed by API
		///</summary>
		///<exception cref="System.ArgumentNullException">Thrown when value is null. </exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when value is too long for API</exception>
		private static void ValidateUserExtension(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			// The length must be strictly below CaldeviaInterop.MaxPath; a length equal to it is
			// rejected.
			if (value.Length >= CaldeviaInterop.MaxPath)
			{
				throw new ApplicationDefinitionException("User Extension path too long.");
			}
		}

		///<summary>initializes members
		///</summary>
		private void Init()
		{
			_AppNumber = "";
			_Name = "";
			// This is the default sentinel. The setter accepts only printable ASCII characters.
			_TranslationSentinelCharacter = '|';
			_Documents = new List<Document>();
			_DocumentSequences = new List<DocumentSequence>();
			_ConversionProfiles = new List<ConversionProfile>();
			_EditProfiles = new List<EditProfile>();
			_ScoreProfiles = new List<ScoreProfile>();
			// The settings objects receive this instance as their owner. RuntimeDefaults is left
			// null here.
			_ImageScannerSettings = new ImageScannerSettings(this);
			_ImageQualitySentrySettings = new ImageQualitySentrySettings(this);
			_Literals = new List<string>();
			_ReadParameters = new ReadParameters(this);
			_Records = new List<Record>();
			_TranslateTables = new List<TranslateTable>();
			_ArchiveSets = new List<ArchiveSet>();
			_ArchiveIndexes = new List<ArchiveIndex>();
		}

		///<summary>Ensures that users specify a path to a appDefFile and that file exists.
		///</summary>
		///<exception cref="System.ArgumentException">When appDefFile is null or an empty string. </exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when appDefFile path too long or if file path refers to a non-existent file.</exception>
		internal static void ValidateAppDefFile(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("appDefFile cannot be null or empty string.");
			}

			// File.Exists returns false instead of throwing for invalid, too-long or inaccessible
			// paths, which is why one message covers both cases.
			if (!System.IO.File.Exists(value))
			{
				throw new ApplicationDefinitionException("Application Definition file not found or path too long.");
			}
		}

		///<summary>Ensures such things as user specifying an archiveset when using clip items and that the value is not null.
		///</summary>
		///<exception cref="System.ArgumentNullException">When value is null. </exception>
		///<exception cref="System.InvalidOperationException">When archiveSet specified does not belong to application.</exception>
		///<exception cref="System.InvalidOperationException">If value is null or empty string when using clip item types: FieldData, FieldDataTranslated, UserEnteredData, BrowseToFile, Literal</exception>
		///<exception cref="System.InvalidOperationException">If archiveSet is null when using ArchiveSetName clip item type</exception>
		internal void CheckCreateArchiveItem(ArchiveItemType itemType, 
			string value, ArchiveSet archiveSet)
		{
			// A null value is rejected for every item type, including ArchiveSetName. Callers with
			// no value pass string.Empty instead.
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}

			// A non-null archive set must belong to this application, even for item types that do
			// not use it.
			if (archiveSet != null && !_ArchiveSets.Contains(archiveSet))
			{
				throw new InvalidOperationException("Archive set not found in this application.");
			}

			// Item types not listed below accept any non-null value and any archive set.
			switch (itemType)
			{
				case ArchiveItemType.FieldData:
				case ArchiveItemType.FieldDataTranslated:
				case ArchiveItemType.UserEnteredData:
				case ArchiveItemType.BrowseToFile:
				case ArchiveItemType.Literal:
					if (string.IsNullOrEmpty(value))
					{
						throw new InvalidOperationException(
							string.Format("Value must be specified for archive item type '{0}'.",
							EnumHelper.GetDescription(itemType)));
					}
					break;
				case ArchiveItemType.ArchiveSetName:
					if (archiveSet == null)
					{
						throw new InvalidOperationException(
							string.Format("Archive Set must be specified for archive item type '{0}'.",
							EnumHelper.GetDescription(itemType)));
					}
					break;
			}
		}

		///<summary>Ensure that ArchiveIndex does NOT contain a duplicate name when it is added to an application.
		///</summary>
		///<exception cref="System.InvalidOperationException">Ensure that ArchiveIndex does NOT contain a duplicate name when it is added to an application.</exception>
		internal void CheckCreateArchiveIndex(string name)
		{
			foreach (ArchiveIndex index in _ArchiveIndexes)
			{
				if (index.Name == name)
				{
					throw new InvalidOperationException("Archive index name must be unique.");
				}
			}
		}
		
		///<summary>Ensure that ArchiveIndex does NOT contain a duplicate name when it is
		/// inserted into an application.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of ArchiveIndexes present in Application </exception>
		///<exception cref="System.ArgumentNullException"> When archiveIndex argument is null</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">When ArchiveIndex is assoicated with another application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">When ArchiveIndex is already present within the application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">If ArchiveIndex name is not unique within the application</exception>
		internal void CheckInsertArchiveIndex(int indexAt, ArchiveIndex archiveIndex)
		{
			if (archiveIndex == null)
			{
				throw new ArgumentNullException("archiveIndex");
			}
			else if (indexAt < 0 || indexAt > _ArchiveIndexes.Count)
			{
				// indexAt may equal Count, which appends. With 3 archive indexes, 0 through 3 are
				// accepted and 4 throws.
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_ArchiveIndexes.Count));
			}
			else
			{
				// Ownership is tested before duplication, so an index from another application
				// always reports "associated with another application".
				if (archiveIndex._Application != null && archiveIndex._Application != this)
				{
					throw new ApplicationDefinitionException(
						"Archive index is associated with another application.");
				}
				else if (_ArchiveIndexes.Contains(archiveIndex))
				{
					throw new ApplicationDefinitionException(
						"Archive index is already present within the application.");
				}
				else if (!IsArchiveIndexNameUnique(archiveIndex.Name))
				{
					throw new ApplicationDefinitionException(
						"Archive index name must be unique within the application.");
				}
			}
		}

		///<summary>Ensure that archive set does NOT contain duplicate name when it is
		/// inserted into an application.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of ArchiveSets present in Application </exception>
		///<exception cref="System.ArgumentNullException"> When archiveSet argument is null</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">When ArchiveSet is assoicated with another application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">When ArchiveSet is already present within the application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">If ArchiveSet name is not unique within the application</exception>
		internal void CheckInsertArchiveSet(int indexAt, ArchiveSet archiveSet)
		{
			if (archiveSet == null)
			{
				throw new ArgumentNullException("archiveSet");
			}
			else if (indexAt < 0 || indexAt > _ArchiveSets.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_ArchiveSets.Count));
			}
			else
			{
				// A set owned by this application passes this test; the Contains check below then
				// rejects a second insert.
				if (archiveSet._Application != null && archiveSet._Application != this)
				{
					throw new ApplicationDefinitionException(
						"Archive set is associated with another application.");
				}
				else if (_ArchiveSets.Contains(archiveSet))
				{
					throw new ApplicationDefinitionException(
						"Archive set is already present within the application.");
				}
				else if (!IsArchiveSetNameUnique(archiveSet.Name))
				{
					throw new ApplicationDefinitionException(
						"Archive set name must be unique within the application.");
				}
			}
		}

		///<summary>Ensure ConversionProfile to be inserted is with application and not present.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of ConversionProfiles present in Application </exception>
		///<exception cref="System.ArgumentNullException"> 
		/// When conversionProfile argument is null</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// If ConversionProfile to be inserted is not null and its associated application is another application.</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// If ConversionProfile is already present within the application</exception>
		internal void CheckInsertConversionProfile(int indexAt, ConversionProfile conversionProfile)
		{
			if (conversionProfile == null)
			{
				throw new ArgumentNullException("conversionProfile");
			}
			else if (indexAt < 0 || indexAt > _ConversionProfiles.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"The indexAt argument must be greater than or equal to 0 and less than {0}",
					_ConversionProfiles.Count));
			}
			else
			{
				// Conversion profiles report these errors as InvalidOperationException, whereas
				// documents and records use ApplicationDefinitionException.
				if (conversionProfile._Application != null && conversionProfile._Application != this)
				{
					throw new InvalidOperationException(
						"Conversion profile is associated with another application.");
				}
				else if (_ConversionProfiles.Contains(conversionProfile))
				{
					throw new InvalidOperationException(
						"Conversion profile is already present within the application.");
				}
			}
		}

		///<summary>Ensure document must not belong to another application and document name must be unique within application.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// Thrown if indexAt argument is less than 0 or greater than number of documents.</exception>
		///<exception cref="System.ArgumentNullException"> 
		/// Thrown if document argument is null.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// Thrown if document belongs to another application or is already present within the application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// Thrown if document count is at maximum or the document name is missing or not unique.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// Thrown if sheets conflict with sheets of documents already in the application.</exception>
		internal void CheckInsertDocument(int indexAt, Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			else if (indexAt < 0 || indexAt > _Documents.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"The indexAt argument must be greater than or equal to 0 and less than {0}",
					_Documents.Count));
			}
			else
			{
				// An item already owned by this application passes this test, so the Contains
				// check that follows is what rejects inserting it a second time.
				if (document._Application != null && document._Application != this)
				{
					throw new ApplicationDefinitionException(
						"Document is associated with another application.");
				}
				else if (_Documents.Contains(document))
				{
					throw new ApplicationDefinitionException(
						"Document is already present within the application.");
				}
				else if (_Documents.Count >= MaxDocuments)
				{
					// The test is >=, so with 255 documents present the next insert fails.
					throw new ApplicationDefinitionException(
						string.Format("Document count at maximum {0}.", 
						MaxDocuments));
				}
				else if (string.IsNullOrWhiteSpace(document.Name))
				{
					throw new ApplicationDefinitionException(
						"Document name must be specified.");
				}
				else if (!IsDocumentNameUnique(document.Name))
				{
					throw new ApplicationDefinitionException(
						"Document name must be unique within the application.");
				}

				// At most one document in the application may have a sheet without timing marks.
				// If the incoming document has such a sheet and any existing document also has
				// one, the insert fails.
				if (document.HasSheetWithNoTimingMarks())
				{
					foreach (Document doc in _Documents.AsReadOnly())
					{
						if (doc.HasSheetWithNoTimingMarks())
						{
							throw new ApplicationDefinitionException(
								Errors.NoTimingMarks(this, document, doc));
						}
					}
				}

				// We need to make sure our form ids don't intersect with the sheets of the given app documents
				foreach (Document doc in _Documents.AsReadOnly())
				{
					// Every sheet of every existing document is compared with every sheet of the
					// incoming document, so the work grows with the product of the two sheet
					// counts. Example: 40 existing sheets against 3 new sheets makes 120
					// comparisons.
					foreach (Sheet sheet in doc.Sheets)
					{
						foreach (Sheet sheet1 in document.Sheets)
						{
							// We can't add the same sheets twice.
							if (sheet == sheet1)
							{
								throw new ApplicationDefinitionException(
									"A sheet from the document already belongs to another document"
									+ " in the application.");
							}
							// ok, so we have sheets that belong to two different document 
							// objects--let's make sure there are no form id matching problems
							else if (sheet.MatchesFormIds(sheet1))
							{
								throw new ApplicationDefinitionException(
									Errors.NonUniqueFormIds(this,
									document, sheet1, doc, sheet)
								);
							}
						}
					}
				}
			}
		}

		///<summary>Ensure document sequence must not belong to another application and its documents belong to this application.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// Thrown if indexAt argument is less than 0 or greater than number of document sequences.</exception>
		///<exception cref="System.ArgumentNullException"> 
		/// Thrown if documentSequence argument is null.</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// Thrown if documentSequence is already present within the application</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// Thrown if documentSequence count exceeds maximum allowable.</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// Thrown if if DocumentSequence Document does not belong to application.</exception>
		///<exception cref="System.InvalidOperationException"> 
		/// Thrown if if FollowedByDocument does not belong to application.</exception>
		internal void CheckInsertDocumentSequence(int indexAt, 
			DocumentSequence documentSequence)
		{
			// A sequence's document and all of its followed-by documents must already be in this
			// application, so documents have to be inserted before the sequences that name them.
			if (documentSequence == null)
			{
				throw new ArgumentNullException("documentSequence");
			}
			else if (indexAt < 0 || indexAt > _DocumentSequences.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_DocumentSequences.Count));
			}
			else if (_DocumentSequences.Contains(documentSequence))
			{
				// The duplicate test runs before the ownership test, so a sequence already in this
				// application reports "already present".
				throw new InvalidOperationException(
					"Document sequence is already present within the application.");
			}
			else
			{
				if (documentSequence._Application != null &&
						documentSequence._Application != this)
				{
					throw new InvalidOperationException(
						"Document sequence is associated with another application.");
				}
				else if (_DocumentSequences.Count > MaxDocuments)
				{
					throw new InvalidOperationException(
						string.Format("Document sequences count at maximum {0}.", 
						MaxDocuments));
				}
				else if (documentSequence.Document != null && 
					!_Documents.Contains(documentSequence.Document))
				{
					throw new InvalidOperationException(
						"Document in document sequence must belong to application.");
				}
				else
				{
					// Each followed-by document is checked by reference against this application's
					// documents. A null Document on the sequence skips only the owner check above,
					// not this loop.
					foreach (Document doc in documentSequence.FollowedByDocuments)
					{
						if (!_Documents.Contains(doc))
						{
							throw new InvalidOperationException(
								"FollowedByDocument in document sequence must belong to application.");
						}
					}
				}
			}
		}

		///<summary>Ensure that EditProfile to insert is not null.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of EditProfiles present in Application </exception>
		///<exception cref="System.ArgumentNullException"> When editProfile argument is null</exception>
		///<exception cref="System.InvalidOperationException">When editProfile is assoicated with another application</exception>
		///<exception cref="System.InvalidOperationException">When editProfile is already present within the application</exception>
		///<exception cref="System.InvalidOperationException">When editRule document in editprofile not specified</exception>
		///<exception cref="System.InvalidOperationException">When document does not belong to the application</exception>
		///<exception cref="System.InvalidOperationException">When document does not belong to a record</exception>
		internal void CheckInsertEditProfile(int indexAt, EditProfile editProfile)
		{
			if (editProfile == null)
			{
				throw new ArgumentNullException("editProfile");
			}
			else if (indexAt < 0 || indexAt > _EditProfiles.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_EditProfiles.Count));
			}
			else
			{
				// Here the duplicate test comes before the ownership test, so a profile already in
				// this application reports "already present".
				if (_EditProfiles.Contains(editProfile))
				{
					throw new InvalidOperationException(
						"Edit profile is already present within the application.");
				}
				else if (editProfile._Application != null && editProfile._Application != this)
				{
					throw new InvalidOperationException(
						"Edit profile is associated with another application.");
				}
				else
				{ // Make sure the edit rules have documents and they belong to the app and a record
					int index = 0;
					// Each rule's document must already be in this application and must have a
					// Record. Documents and records therefore have to be set up before the edit
					// profile is inserted.
					foreach (EditRule rule in editProfile.EditRules)
					{
						// Rules are counted from 1, so the first rule appears in messages as "edit
						// rule 1".
						index++;
						if (rule.Document == null)
						{
							throw new InvalidOperationException(string.Format(
								"Document in edit rule {0} must be specified.", index));
						}
						if (!_Documents.Contains(rule.Document))
						{
							throw new InvalidOperationException(string.Format(
								"Document in edit rule {0} must belong to application.", index));
						}
						if (rule.Document.Record == null)
						{
							throw new InvalidOperationException(string.Format(
								"Record for document in edit rule {0} must be specified.", index));
						}
					}
				}
			}
		}

		///<summary>Ensure field is not present within any record.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Ensure field is NOT present within any record.</exception>
		internal void CheckInsertField(Field field)
		{
			foreach (Record record in _Records)
			{
				// Containment is by reference, so a separate field object with the same name is
				// not caught here.
				if (record._Fields.Contains(field))
				{
					throw new ApplicationDefinitionException(
						string.Format("Duplicate field found in record {0}.", record.Name)
					);
				}
			}
		}

		///<summary>Ensures grid does NOT exist within any sheet in application.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">if grid exists in any sheet in application.</exception>
		internal void CheckInsertGrid(Grid grid)
		{
			foreach (Document doc in _Documents)
			{
				foreach (Sheet sheet in doc.Sheets)
				{
					// Containment is by reference across every sheet of every document.
					if (sheet.Grids.Contains(grid))
					{
						throw new ApplicationDefinitionException(
							string.Format(
							"Duplicate grid found in document {0}.", doc.Name));
					}
				}
			}
		}

		///<summary>Ensure record to be inserted is with application and not present.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of Records present in Application </exception>
		///<exception cref="System.ArgumentNullException"> 
		/// When record argument is null</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// If record already present within the application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// If record is associated with another application</exception>
		internal void CheckInsertRecord(int indexAt, Record record)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}
			else if (indexAt < 0 || indexAt > _Records.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_Records.Count));
			}
			else
			{
				if (record._Application != null && record._Application != this)
				{
					throw new ApplicationDefinitionException(
						"Record is assoicated with another application.");
				}
				else if (_Records.Contains(record))
				{
					throw new ApplicationDefinitionException(
						"Record is already present within the application.");
				}
				else if (_Records.Count >= MaxRecords)
				{
					// With 255 records present, the next insert fails.
					throw new ApplicationDefinitionException(
						string.Format("Record count at maximum {0}.", 
						MaxRecords));
				}
				else if (string.IsNullOrWhiteSpace(record.Name))
				{
					throw new ApplicationDefinitionException(
						"Record name must be specified.");
				}
				else if (!IsRecordNameUnique(record.Name))
				{
					throw new ApplicationDefinitionException(
						string.Format(
						"Record name '{0}' must be unique within the application.",
						record.Name));
				}
			}
		}

		///<summary>Ensure ScoreProfile to insert is not null.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of Score Profiles present in Application </exception>
		///<exception cref="System.ArgumentNullException"> When scoreProfile argument is null</exception>
		///<exception cref="System.InvalidOperationException">When scoreProfile is already present within the application</exception>
		///<exception cref="System.InvalidOperationException">If score profile is associated with another application.</exception>
		internal void CheckInsertScoreProfile(int indexAt, ScoreProfile scoreProfile)
		{
			if (scoreProfile == null)
			{
				throw new ArgumentNullException("scoreProfile");
			}
			else if (indexAt < 0 || indexAt > _ScoreProfiles.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(ApplicationDefinition.Application.FormatProvider,
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_ScoreProfiles.Count));
			}
			else
			{
				if (_ScoreProfiles.Contains(scoreProfile))
				{
					throw new InvalidOperationException(
						"Score profile is already present within the application.");
				}
				else if (scoreProfile._Application != null && 
					scoreProfile._Application != this)
				{
					throw new InvalidOperationException(
						"Score profile is associated with another application.");
				}
			}
		}

		///<summary>Ensures sheet does not exist within this application.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">if sheet exists in this application.</exception>
		internal void CheckInsertSheet(Sheet sheet)
		{
			foreach (Document doc in _Documents)
			{
				// Containment is by reference, so only the same sheet object counts as a
				// duplicate.
				if (doc.Sheets.Contains(sheet))
				{
					throw new ApplicationDefinitionException(
						string.Format("Duplicate sheet found in document {0}.", doc.Name));
				}
			}
		}

		///<summary>Ensure translate table to be inserted is with application and not present.
		///</summary>
		///<exception cref="System.ArgumentOutOfRangeException"> 
		/// When indexAt is less than zero or greater than numbers of TranslateTables present in Application </exception>
		///<exception cref="System.ArgumentNullException"> When translateTable argument is null</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// If translateTable is already present within the application</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException"> 
		/// If translateTable is associated with another application</exception>
		internal void CheckInsertTranslateTable(int indexAt, TranslateTable translateTable)
		{
			if (translateTable == null)
			{
				throw new ArgumentNullException("translateTable");
			}
			else if (indexAt < 0 || indexAt > _TranslateTables.Count)
			{
				throw new ArgumentOutOfRangeException("indexAt", indexAt, 
					string.Format(
					"indexAt argument must be greater than or equal to 0 and less than {0}",
					_TranslateTables.Count));
			}
			else
			{
				if (translateTable._Application != null && translateTable._Application != this)
				{
					throw new ApplicationDefinitionException(
						"Translate table is associated with another application.");
				}
				else if (_TranslateTables.Contains(translateTable))
				{
					throw new ApplicationDefinitionException(
						string.Format(
						"Translate table '{0}' is already present within the application.",
						translateTable.Name));
				}
				else if (!translateTable.IsSystemTranslate &&
					!IsTranslateTableNameUnique(translateTable.Name))
				{
					// Only user tables must have unique names; system tables skip this test.
					throw new ApplicationDefinitionException(
						string.Format(
						"Translate table name '{0}' must be unique within the application.",
						translateTable.Name));
				}
				else if (_TranslateTables.Count >= 
					(MaxSystemTranslateTables + MaxTranslateTablesAndOrLiteralStrings))
				{
					// The cap counts system and user tables together: 10 + 8182 = 8192 entries, so
					// the 8193rd insert fails.
					throw new ApplicationDefinitionException(
						string.Format("TranslateTables count at maximum {0}.", 
						MaxTranslateTablesAndOrLiteralStrings));
				}
			}
		}

		///<summary>Indicates number of Documents that reference a record as its Record property.
		///</summary>
		///<returns>Count of Docuemnts that reference Record as Record property.</returns>
		internal int CountDocumentsReferencingRecord(Record record)
		{
			int count = 0;

			foreach (Document doc in _Documents.AsReadOnly())
			{
				// Matching is by reference, so a different Record object with the same name is not
				// counted.
				if (doc.Record == record)
				{
					count++;
				}
			}

			return count;
		}

		///<summary>Searches through archive sets for first found matching grid
		///</summary>
		internal ArchiveSet FindFirstArchiveSet(Grid grid)
		{
			ArchiveSet archiveSet = null;

			foreach (ArchiveSet currentArchiveSet in _ArchiveSets)
			{
				foreach (ClipItem item in currentArchiveSet.ClipItems)
				{
					if (item.Grid == grid)
					{
						archiveSet = currentArchiveSet;
						break;
					}
				}
				// The inner break leaves only the clip-item loop, so this outer test is what stops
				// the scan at the first matching set. The result is null when no set references
				// the grid.
				if (archiveSet != null)
				{
					break;
				}
			}

			return archiveSet;
		}

		///<summary>Searches through archive sets for first found matching side
		///</summary>
		internal ArchiveSet FindFirstArchiveSet(Side side)
		{
			ArchiveSet archiveSet = null;

			foreach (ArchiveSet currentArchiveSet in _ArchiveSets)
			{
				foreach (ClipItem item in currentArchiveSet.ClipItems)
				{
					if (item.Side == side)
					{
						archiveSet = currentArchiveSet;
						break;
					}
				}
				// As with the grid overload, this stops the scan at the first set with a clip item
				// on this side, or returns null if there is none.
				if (archiveSet != null)
				{
					break;
				}
			}

			return archiveSet;
		}

		///<summary>gets array of Literals
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal List<String> Literals
		{
			// This returns the live list, so changes made through it go straight into this
			// application's literals.
			get { return _Literals; }
		}

		///<summary>Provides a convenient access to CultureInfo.CurrentCulture for formatting values used in conjunction with
		///ApplicationDefinitionException strings.
		///</summary>
		internal static IFormatProvider FormatProvider
		{
			// The culture is captured once when the type is initialized, so later changes to the
			// current culture do not affect message formatting.
			get { return _FormatProvider; }
		}

		///<summary>This field is used to access the application following a check-in operation.
		///It does not permit users to change the version number.
		///</summary>
		[DefaultValue("Unknown or not built with Prisma SDK")]
		public string BuiltWithPrismaSDKVersion
		{
			get { return _BuiltWithVersion; }
			set 
			{
				CheckReadOnly();
				_BuiltWithVersion = value;
			}
		}
		string _BuiltWithVersion = "Unknown or not built with Prisma SDK";

		///<summary>Releases reference to the underlying SDK handle
		///</summary>
		private void ReleaseHandle()
		{
            // The handle is released only when one exists and no reference is outstanding.
            // Restoring _ReadOnly from _ReadOnlyPrevious undoes the forced read-only state that
            // GetHandle set, so a read-only flag the developer chose survives a handle cycle
            // unchanged.
            if (_Handle != IntPtr.Zero && _HandleCount == 0)
			{
				CaldeviaInterop.ReleaseApplicationHandle(_Handle);
				_Handle = IntPtr.Zero;
				_ReadOnly = _ReadOnlyPrevious;
			}
		}

		///<summary>Returns a copy of the application handle (used for interoperation with the SDK)
		///</summary>
		///<returns>An application handle.</returns>
		internal IntPtr GetHandle()
		{
            // The handle is created on first request and reused after that. Creating it does not
            // raise _HandleCount, so a caller that keeps the handle must pair AddHandleReference
            // with ReleaseHandleReference.
            if (_Handle == IntPtr.Zero)
			{
				IntPtr newHandle = CaldeviaInterop.GetApplicationHandle(this);
				_Handle = newHandle;
				// The caller's read-only choice is saved before read-only is forced on. The
				// definition must not change while a runtime image built from it is live, and
				// ReleaseHandle later puts the saved value back.
				_ReadOnlyPrevious = _ReadOnly;
				_ReadOnly = true;
			}
			return _Handle;
		}


		///<summary>A handle to the runtime image of the application. (not persisted)</summary>
        private IntPtr _Handle = IntPtr.Zero;


		///<summary>Keeps track of allocations of copies of the application handle.
		///When when this reference count reaches zero, the handle is released.
		///</summary>
        private int _HandleCount = 0;


		///<summary>Increments the reference count for usage of the application handle.
		///When the reference count is zero ReleaseHandleReference will release the handle back to the SDK.
		///</summary>
		internal void AddHandleReference()
		{
			// This only counts usage and never creates the handle; GetHandle is still needed to
			// obtain one.
			_HandleCount++;
		}


		///<summary>Decrements the reference count for the application handle. When the reference count
		/// reaches zero, the handle is automatically released.
		///</summary>
		internal void ReleaseHandleReference()
		{
			int refCount = _HandleCount;
			// Guarding on a positive count keeps an unmatched release from driving the count below
			// zero, so at zero the call does nothing. Example: after two AddHandleReference calls,
			// the first release leaves the count at 1 and the handle alive, and the second frees
			// it.
			if (refCount > 0)
			{
				_HandleCount = refCount - 1;
				ReleaseHandle();
			}
		}

		
		///<summary>Overriden to release the reference to the runtime handle.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected sealed override void Unload()
		{
			// Unload goes through the normal release path, so it frees the handle only when no
			// references are counted; it does not force the release.
			ReleaseHandle();
		}


		///<summary>Keeps track of the current read only state of the object    
		///</summary>
        private bool _ReadOnly = false;


		///<summary>Keeps track of the current read only state of the object.
		///True if developer chose read only mode, otherwise false.
		///</summary>
        private bool _ReadOnlyPrevious = false;

		
		///<summary>Enables NCS header translation
		///</summary>
        private bool _EnableNcsHeaderTranslation = false;


		///<summary>The format provider used for exception messages.
		///</summary>
		private static IFormatProvider _FormatProvider = CultureInfo.CurrentCulture;

		///<summary>Indicates whether check-in operation with transport direction uses inverted printing or normal printing.
		///</summary>
        private bool _InvertedTransportPrinting = false;


		///<summary>Number of numeric characters of an application number.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxAppNumber = 3;

		///<summary>Maximum length of an application name.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxName = 255;

		///<summary>Maximum number of documents.
		///</summary>
		public static readonly int MaxDocuments = 255;

		///<summary>Maximum number of records.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxRecords = 255;

		///<summary>Maximum number of user translate tables and/or literal strings.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxTranslateTablesAndOrLiteralStrings = 8182;

		///<summary>Number of system translate tables.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxSystemTranslateTables = 10;

		///<summary>The file extension used for application definitions.
		///</summary>
		public static readonly string FileExtension = ".CaldeviaAppDef";

		///<summary>user extension string
		///</summary>
		internal UserExtensionString _UserExtensionString = 
			new UserExtensionString();

		///<summary>Initializes a new instance of the Application class and loads it with data from a file.
		///</summary>
		///<param name="appFile">An existing application definition file.</param>
		///<exception cref="System.ArgumentException">appFile must not be an empty string.</exception>
		///<exception cref="System.OutOfMemoryException">There is insufficient memory available.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">
		/// An exception occurred while opening and parsing appDefFile. The content is not well-formed XML or does not conform to
		/// the specification of the file format. In addition to System.Exception members, ApplicationDefinitionException contains
		/// a line number and position showing where the parsing error occurred.
		/// </exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal Application(string appFile) : base(null)
		{
			// The owner reference points to this instance before Init. Init runs before the loader
			// so the collections the loader fills already exist.
			_Application = this;
			Init();
			CaldeviaInterop.LoadApplication(this, appFile);
			// The path is recorded only after a successful load. LoadProfiles and the
			// description's size line read it.
			_File = appFile;
		}

		///<summary>Initializes a new instance of the Application class.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Runtime failed initialize correctly.
		///</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Application() : base(null)
		{
			// Without a file, _File stays unset, so LoadProfiles cannot infer a directory until
			// the application is saved.
			_Application = this;
			Init();
			CaldeviaInterop.LoadApplication(this);
		}

		///<summary>Releases reference to the underlying SDK handle
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ReleaseHandleOnDispose()
		{
			ReleaseHandle();
		}


		///<summary>Forceably releases reference to the underlying SDK handle
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ForceReleaseHandle()
		{
			// The count is zeroed first so that ReleaseHandle frees the handle even when counted
			// references were never released.
			_HandleCount = 0;
			ReleaseHandle();
		}


		///<summary>
		/// This API provides a complete description of an application 
		///</summary>
		internal override sealed void AppendDescriptionTo(StringBuilder desc)
		{
			
			desc.AppendLine();
			desc.AppendLine("RECORD FORMAT");

			//Now print Record info
			foreach(Record rec in _Records.AsReadOnly())
			{
				rec.AppendDescriptionTo(desc);
			}

			desc.AppendLine();

			// print Document info    
			desc.AppendLine("DOCUMENT PARAMETERS");


			foreach(Document doc in _Documents.AsReadOnly())
			{
				doc.AppendDescriptionTo(desc);
			}

			desc.AppendLine();
			// print TranslateTable info (not including TranslateTables 1 - 10)
			desc.AppendLine("TRANSLATE TABLES");
			desc.AppendLine("Tables 1 through 10 are reserved for system defined translations.");
			// User tables are numbered from 11 because 1 to 10 are reserved for system tables.
			// System entries are skipped and do not advance the counter. Example: with two system
			// tables and three user tables, the lines read Table 11, Table 12 and Table 13.
			int tableIndex = 10; //always start with 11
			foreach(TranslateTable table in _TranslateTables.AsReadOnly())
			{
				if (table.IsSystemTranslate == false) //print if it is not a system table
				{
					tableIndex++;// increment for display purposes
					desc.AppendFormat("Table {0}: ",tableIndex);
					table.AppendDescriptionTo(desc);
				}
			}
			desc.AppendLine();
			desc.AppendLine("DOCUMENT SEQUENCE");
			bool hasDocumentSeq = HasDocumentSequenceInformation();
			if (hasDocumentSeq == false)
			{
				desc.AppendLine("There is no sequence information for this application");
				desc.AppendLine();
			}
			else 
			{
				foreach (DocumentSequence docSeq in 
					_DocumentSequences.AsReadOnly())
				{
					docSeq.AppendDescriptionTo(desc);
				}
				desc.AppendLine();
			}

			// Two blank lines separate DOCUMENT SEQUENCE from APPLICATION SETTINGS when there are
			// no archive sets, and one blank line follows the archive section when it is printed.
			int blankLines = 2;

			if (_ArchiveSets.AsReadOnly().Count > 0)
			{
				blankLines--;// one blank line if exists
				//archive sets are defined
				//print archive set information here
				desc.AppendLine("ARCHIVE SETS");
				foreach(ArchiveSet archiveSet in 
					_ArchiveSets.AsReadOnly())
				{
					desc.Append("Archive Set: ");
					archiveSet.AppendDescriptionTo(desc);
				}
				// Archive indices are listed only inside the archive-set branch, so indexes are
				// not printed when no archive set exists.
				desc.AppendLine("ARCHIVE INDICES");
				foreach (ArchiveIndex curArchiveIndex in _ArchiveIndexes.AsReadOnly())
				{
					curArchiveIndex.AppendDescriptionTo(desc);
				}
			}

			for (;blankLines > 0; blankLines--)
			{
				desc.AppendLine();
			}

			desc.AppendLine("APPLICATION SETTINGS");
			desc.AppendLine("Application Wide Settings:");

			string userExtensionSpecification = "";
			// "None" is printed when the extension string is blank.
			if (string.IsNullOrWhiteSpace(_UserExtensionString.ToString()))
			{
				userExtensionSpecification = "None";
			}
			desc.AppendFormat("\tUser extension specification:   \t\t\t{0}", 
				userExtensionSpecification);
			desc.AppendLine();
			string appBase = "";
			if (!string.IsNullOrWhiteSpace(_UserExtensionString.ApplicationBase))
			{
				appBase = _UserExtensionString.ApplicationBase;
			}
			desc.AppendFormat("\t\tApplication Base:             \t\t\t{0}", 
				appBase);
			desc.AppendLine();
			string assemblies = "";
			if (!string.IsNullOrWhiteSpace(_UserExtensionString.Assemblies))
			{
				assemblies = _UserExtensionString.Assemblies;
			}
			desc.AppendFormat("\t\tAssemblies:                   \t\t\t{0}", 
				assemblies);
			desc.AppendLine();
			string privateBase = "";
			if (!string.IsNullOrWhiteSpace(_UserExtensionString.PrivateBinPath))
			{
				privateBase = _UserExtensionString.PrivateBinPath;
			}
			desc.AppendFormat("\t\tPrivate Bin Path:             \t\t\t{0}", 
				privateBase);
			desc.AppendLine();


			bool inverted = _InvertedTransportPrinting;
			string truthString = inverted ? "Yes" : "No";
			desc.AppendFormat("\tInverted transport printing:    \t\t\t{0}", truthString);
			desc.AppendLine();

			_ImageScannerSettings.AppendDescriptionTo(desc);

			bool hasNcsHeader = _EnableNcsHeaderTranslation;
			// The sentinel character is shown only when header translation is enabled; otherwise
			// the line reads "Disabled".
			string ncsString = 
				(hasNcsHeader)? 
					new string(_TranslationSentinelCharacter,1):
					"Disabled";

			desc.AppendFormat("\tNCS Header Translation Sentinel:\t\t\t{0}", ncsString);
			desc.AppendLine();

			FormIdMatching formMatch = _FormIdMatching;
			desc.AppendFormat("\tForm ID Matching:  {0}", 
				EnumHelper.GetDescription(formMatch));
			desc.AppendLine();

			_ReadParameters.AppendDescriptionTo(desc);

			desc.AppendLine("Advanced Application Settings:");

			_ImageQualitySentrySettings.AppendDescriptionTo(desc);

			desc.AppendLine();

			// RuntimeDefaults may be null; see Validate.
			if (_RuntimeDefaults != null)
			{
				_RuntimeDefaults.AppendDescriptionTo(desc);
			}
			desc.AppendLine("Application Totals");

			int totalFields = 0;
			// count number of field descriptors
			foreach(Record currentRecord in _Records.AsReadOnly())
			{
				FieldCollection fields = currentRecord._Fields;
				foreach(Field field in fields)
				{
					totalFields++;
				}
			}

			int totalSheets = 0;
			int totalGrids = 0;
			int totalEvalRegions = 0;


			foreach(Document doc in _Documents.AsReadOnly())
			{
				foreach(Sheet sheet in doc.Sheets)
				{
					totalSheets++;
					totalGrids+=sheet.Grids.Count;
					foreach(Grid g in sheet.Grids)
					{
						// A mark-response grid adds its evaluation region count, and any other
						// grid adds one. Example: one mark grid with 4 regions plus two other
						// grids gives 6.
						MarkResponseGrid mark = g as MarkResponseGrid;
						if (mark != null)
						{
							totalEvalRegions+=mark.EvaluationRegions.Count;
						}
						else
						{
							totalEvalRegions++;
						}
					}
				}
			}

			desc.AppendFormat("\tNumber of documents:             \t\t\t{0}", 
				_Documents.AsReadOnly().Count);
			desc.AppendLine();
			desc.AppendFormat("\tTotal number of sheets:          \t\t\t{0}", 
				totalSheets);
			desc.AppendLine();
			desc.AppendFormat("\tTotal number of grids:           \t\t\t{0}", 
				totalGrids);
			desc.AppendLine();

			// When the sequence information does not pass HasDocumentSequenceInformation, the
			// count is reported as 0 even if sequences exist, which matches the "no sequence
			// information" text printed above.
			int docSeqListSize = 
					hasDocumentSeq ? _DocumentSequences.AsReadOnly().Count : 0;
			desc.AppendFormat("\tNumber of sequence descriptors:  \t\t\t{0}", 
				docSeqListSize);
			desc.AppendLine();

			desc.AppendFormat("\tNumber of record formats:        \t\t\t{0}", 
				_Records.AsReadOnly().Count);
			desc.AppendLine();
			
			desc.AppendFormat("\tTotal number of fields:          \t\t\t{0}", 
				totalFields);
			desc.AppendLine();
			// This count includes system translate tables, unlike the numbered list printed above.
			desc.AppendFormat("\tNumber of translate tables:      \t\t\t{0}", 
				_TranslateTables.AsReadOnly().Count);
			desc.AppendLine();

			// _Application refers to this instance, as set in both constructors.
			string application = _Application._File;
			bool isEmpty = String.IsNullOrWhiteSpace(application);
			if (!isEmpty)
			{
				// File errors are caught and written into the text, so producing the description
				// does not throw on an invalid or inaccessible path.
				try
				{
					FileInfo fileInfo = new FileInfo(application);
					if (fileInfo.Exists == true)
					{
						desc.AppendFormat("\tTotal size of application (bytes):\t\t\t{0}", fileInfo.Length);
					}
					else
					{
						desc.AppendFormat("\tTotal size of application (bytes):\t\t\tFile not found '{0}'.", application);
					}                        
				}
				catch (Exception e)
				{
					desc.AppendFormat("\tTotal size of application (bytes):\t\t\tFile not found {0}.", e.Message);
				}
				desc.AppendLine();

				
			}
			else
			{
				desc.AppendFormat("\tTotal size of application (bytes):\t\t\t{0}", "Not available.");
				desc.AppendLine();
			}
			
			desc.AppendLine();
			desc.AppendLine();

			//Now print version information in the appdef file.
			desc.AppendFormat("Built with Prisma SDK, runtime version:\t\t{0}", 
                _Application._BuiltWithVersion);
			desc.AppendLine();
		}
		
		///<summary>Use this method to create a string which is used used by debugger and collection editor to identify this object.
		///</summary>
		public sealed override string ToString()
		{
			// This uses the same format as the DebuggerDisplay attribute. RecordLength is
			// recomputed on every call by walking every field.
			return String.Format("Name={0}, RecordLength={1}, FormIdMatching={2}, InvertedTransportPrinting={3}, TranslationSentinelCharacter={4}, EnableNcsHeaderTranslation={5}",
			_Name, RecordLength, _FormIdMatching, _InvertedTransportPrinting, _TranslationSentinelCharacter, _EnableNcsHeaderTranslation);
		}
		
		///<summary>Determines whether an application is read only.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown when attempting to set application read only while it's being used.</exception>
		[DefaultValue(false)]
		public bool ReadOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _ReadOnly; }
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{
                // The flag can change only while no handle exists and no reference is counted.
                // While a handle is held, ReleaseHandle would overwrite any new value with the
                // saved one.
                if (_HandleCount <= 0 && !(_Handle != IntPtr.Zero))
				{
					_ReadOnly = value;
				}
				else
				{
					throw new InvalidOperationException(
						"Read only cannot set while application is being used by another program.");
				}
			}
		}
		
		///<summary>Calls Validate method of contained objects to ensure all required properties of object model are configured.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			// The application's own fields are checked first, and then each contained object's
			// Validate runs in turn. The first failure throws and stops the walk.
			ValidateAppNumber(_AppNumber);
			ValidateName(_Name);
			ValidateUserExtension(_UserExtensionString.ToString());
			
			//1. application properties
			_ReadParameters.Validate();
			// RuntimeDefaults is optional; Init does not create it.
			if (_RuntimeDefaults != null)
			{
				_RuntimeDefaults.Validate();
			}

			//2. record collection (0+) and content
			foreach(Record record in _Records)
			{
				record.Validate();
			}
			//3. document collection and content
			foreach(Document document in _Documents)
			{
				document.Validate();
			}
			//4. ConversionProfile Collection
			foreach(ConversionProfile profile in _ConversionProfiles)
			{
				profile.Validate();
			}
			//5. ScoreProfile Collection
			foreach (ScoreProfile profile in _ScoreProfiles)
			{
				profile.Validate();
			}
			//6. Edit profiles (0+)
			foreach(EditProfile editProfile in _EditProfiles)
			{
				editProfile.Validate();
			}
			//7. document sequences (0+)
			foreach(DocumentSequence documentSequence in _DocumentSequences)
			{
				documentSequence.Validate();
			}
			//8. translate tables
			foreach(TranslateTable translateTable in _TranslateTables)
			{
				translateTable.Validate();
			}
			//9. archive sets (0+)
			foreach(ArchiveSet archiveSet in _ArchiveSets)
			{
				archiveSet.Validate();
			}

			foreach (ArchiveIndex index in _ArchiveIndexes)
			{
				index.Validate();
			}
		}
		
		///<summary>Identifies the application number. The value must consist of exactly MaxAppNumber numeric characters
		/// and be greater than zero.
		///</summary>
		///<exception cref="System.ArgumentNullException">value argument is null.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">
		///Invalid application number.
		///</exception>
		///<exception cref="System.InvalidOperationException">Set read only before assigning after check-in.</exception>
		public string AppNumber
		{
			get { return _AppNumber; }	
			set
			{
				// The value is validated before the read-only check, so an invalid number reports
				// that error even on a read-only application.
				ValidateAppNumber(value);                
				CheckReadOnly();				
				_AppNumber = value;
			}
		}
		
		


		///<summary>Identifies the name of the application definition.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">value argument is null, an empty string or too long.</exception>
		///<exception cref="System.InvalidOperationException">Read only set after declaration and validation.</exception>
		public override string Name
		{
			get { return _Name; }
			internal set 
			{
				// The name is validated before the read-only check.
				ValidateName(value);
				CheckReadOnly();
				_Name = value;
			}
		}
		
		///<summary>Collection of ConversionProfile objects available for use with this application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<ConversionProfile> ConversionProfiles
		{
			get { return _ConversionProfiles.AsReadOnly(); }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<Document> Documents
		{
			get { return _Documents.AsReadOnly(); }
		}
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<EditProfile> EditProfiles
		{
			get { return _EditProfiles.AsReadOnly(); }
		}	

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<ScoreProfile> ScoreProfiles
		{
			get { return _ScoreProfiles.AsReadOnly(); }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<Record> Records
		{
			get { return _Records.AsReadOnly(); }
		}
		
		
		///<summary>Collection of TranslateTable objects made available to applications for use with 
		///fields, sheets and created via user code.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<TranslateTable> TranslateTables
		{
			get { return _TranslateTables.AsReadOnly(); }
		}

		///<summary>Contains collection of static ArchiveSet definitions that are dynamically inserted
		/// within application runtime.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<ArchiveSet> ArchiveSets
		{
			get { return _ArchiveSets.AsReadOnly(); }
		}

		///<summary>Contains collection of static ArchiveIndex definitions.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<ArchiveIndex> ArchiveIndexes
		{
			get { return _ArchiveIndexes.AsReadOnly(); }
		}

		///<summary>Indicates whether an archive index name is unique in an application.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsArchiveIndexNameUnique(string name)
		{
			// A null name throws instead of being treated as unique, so callers must make sure
			// Name is set.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			foreach (ArchiveIndex index in _ArchiveIndexes)
			{
				if (CaldeviaInterop.Duplicates(index.Name, name))
				{
					return false;
				}
			}
			
			return true;
		}

		///<summary>Indicates whether archive set name is unique in an application.
		///</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsArchiveSetNameUnique(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			foreach(ArchiveSet item in _ArchiveSets)
			{
				if (CaldeviaInterop.Duplicates(item.Name,name))
				{
					return false;
				}
			}
			
			return true;
		}

		///<summary>Indicates whether document name is unique in application.
		///</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsDocumentNameUnique(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			foreach(Document doc in _Documents)
			{
				if (CaldeviaInterop.Duplicates(doc.Name,name))
				{
					return false;
				}
			}
			
			return true;
		}
		
		///<summary>Indicates whether record name is unique in an application.
		///</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRecordNameUnique(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			
			foreach(Record record in _Records)
			{
				if (CaldeviaInterop.Duplicates(record.Name,name))
				{
					return false;
				}
			}
			
			return true;
		}

		///<summary>Indicates whether record field name is unique in the record which owns a field.
		///</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsRecordFieldNameUnique(Field field, string name)
		{
			if (field == null)
			{
				throw new ArgumentNullException("field");
			}

			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			
			// The first record that contains the field decides. A field that is in no record
			// counts as unique.
			foreach(Record record in _Records)
			{
				if (record._Fields.Contains(field))
				{
					// The name is checked only within the record that owns the field, so the same
					// field name may appear in other records.
					return record.IsFieldNameUnique(name);
				}
			}
			
			return true;
		}

		///<summary>Indicates whether translate table name is unique in an application.
		///</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsTranslateTableNameUnique(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			foreach(TranslateTable table in _TranslateTables)
			{
				if (CaldeviaInterop.Duplicates(table.Name,name))
				{
					return false;
				}
			}
			
			return true;
		}
		
		
		///<summary>
		///<para>Creates a new runtime application item.</para>
		///</summary>
		///<param name="itemType">The archive item type.</param>
		///<param name="value">A string value used in conjunction with item type choice.</param>
		///<param name="archiveSet">An archive set used with itemtype ArchiveSetName.</param>
		///<returns>ArchiveItem An archive item with default values set.</returns>
		///<exception cref="System.ArgumentNullException">value argument is null.</exception>
		///<exception cref="System.InvalidOperationException">value is null or empty string when using clip item types: FieldData, 
		///FieldDataTranslated, UserEnteredData, BrowseToFile, Literal.</exception>
		///<exception cref="System.InvalidOperationException">archiveSet is null when using ArchiveSetName clip item type</exception>
		///<exception cref="System.InvalidOperationException">archiveSet is not a child of this application.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveItem CreateArchiveItem(ArchiveItemType itemType, 
			string value, ArchiveSet archiveSet)
		{
			// The read-only check runs before the argument checks, so a read-only application
			// reports that error first.
			CheckReadOnly();
			CheckCreateArchiveItem(itemType, value, archiveSet);
			ArchiveItem newItem = new ArchiveItem(this);
			newItem.ItemType = itemType;
			newItem.Value = value;
			return newItem;
		}

		///<summary>
		///<para>Creates a new runtime application item.</para>
		///</summary>
		///<param name="itemType">The archive item type.</param>
		///<param name="archiveSet">An archive set used with itemtype ArchiveSetName.</param>
		///<returns>ArchiveItem An archive item with default values set.</returns>
		///<exception cref="System.InvalidOperationException">itemType is one of the clip item types: FieldData, 
		///FieldDataTranslated, UserEnteredData, BrowseToFile, Literal, which require a value.</exception>
		///<exception cref="System.InvalidOperationException">archiveSet is null when using ArchiveSetName clip item type</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveItem CreateArchiveItem(ArchiveItemType itemType, ArchiveSet archiveSet)
		{
			CheckReadOnly();
			// Passing string.Empty makes each of the five value-requiring types fail, so this
			// overload works only for ArchiveSetName and for types outside that list.
			CheckCreateArchiveItem(itemType, string.Empty, archiveSet);
			ArchiveItem newItem = new ArchiveItem(this);
			newItem.ItemType = itemType;
			return newItem;
		}

		///<summary>
		///<para>Creates a new runtime application item.</para>
		///</summary>
		///<param name="itemType">The archive item type.</param>
		///<param name="value">A string value used in conjunction with item type choice.</param>
		///<returns>ArchiveItem An archive item with default values set.</returns>
		///<exception cref="System.ArgumentNullException">value argument is null.</exception>
		///<exception cref="System.InvalidOperationException">value is null or empty string when using clip item types: FieldData, 
		///FieldDataTranslated, UserEnteredData, BrowseToFile, Literal.</exception>
		///<exception cref="System.InvalidOperationException">itemType is ArchiveSetName, which requires an archive set.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveItem CreateArchiveItem(ArchiveItemType itemType, string value)
		{
			CheckReadOnly();
			// Passing a null archive set makes ArchiveSetName fail in this overload.
			CheckCreateArchiveItem(itemType, value, null);
			ArchiveItem newItem = new ArchiveItem(this);
			newItem.ItemType = itemType;
			newItem.Value = value;
			return newItem;
		}

		///<summary>
		///<para>Add an archive index to this application instance without cloning. </para>
		///</summary>
		///<param name="archiveIndex">The archiveIndex to add.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an archiveIndex associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when archive index is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveIndex argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the archive index name is not unique upon
		/// adding to the application</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddArchiveIndex(ArchiveIndex archiveIndex)
		{
			InsertArchiveIndex(_ArchiveIndexes.Count, archiveIndex);
		}
		
		///<summary>Clears all archive indexes.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearArchiveIndexes()
		{
			CheckReadOnly();
			foreach (ArchiveIndex archiveIndex in _ArchiveIndexes)
			{
				// Detaching before the clear lets each index pass the ownership test of another
				// application later.
				archiveIndex._Application = null;
			}
			_ArchiveIndexes.Clear();
		}
		
		///<summary>Creates a new runtime application archive index</summary>
		///<param name="name">The name.</param>
		///<returns>ArchiveIndex The archive index.</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Name must be specified.</exception>
		///<exception cref="System.InvalidOperationException">Name must be unique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveIndex CreateArchiveIndex(string name)
		{
			// The name checks run before the read-only check, so a blank or duplicate name reports
			// its own error even on a read-only application.
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApplicationDefinitionException("Name cannot be null or empty string.");
			}

			if (!IsArchiveIndexNameUnique(name))
			{
				throw new InvalidOperationException("Archive index name must be unique within the application.");
			}

			CheckReadOnly();
			ArchiveIndex newArchiveIndex = new ArchiveIndex(this);
			newArchiveIndex.Name = name;
			return newArchiveIndex;
		}
		
		///<summary>Create a new runtime application archive index that is added it to this application
		///instance's list of archive indexs.
		///</summary>
		///<returns>ArchiveIndex the runtime archive index instance.</returns>
		///<param name="name">The name</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown
		/// when a null name is attempted.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when the archive index name is not unique. Use
		/// IsArchiveIndexNameUnique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveIndex NewArchiveIndex(string name)
		{
			ArchiveIndex item = CreateArchiveIndex(name);
			// The index is added directly, without CheckInsertArchiveIndex. CreateArchiveIndex has
			// already checked the name, its uniqueness and the read-only state.
			_ArchiveIndexes.Add(item);
			return item;
		}

		///<summary>
		///<para>Insert an archive index within this application instance.</para>
		///</summary>
		///<param name="indexAt">The index where archive index should be inserted into this application's list of archive indexes.</param>
		///<param name="archiveIndex">The archive index to insert.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an archiveIndex associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when archive index is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveIndex argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the archive index name is not unique upon
		/// adding to the application</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertArchiveIndex(int indexAt, ArchiveIndex archiveIndex)
		{
			CheckInsertArchiveIndex(indexAt, archiveIndex);
			CheckReadOnly();
			archiveIndex._Application = this;
			_ArchiveIndexes.Insert(indexAt, archiveIndex);
		}

		///<summary>
		///<para>Remove an archive index from application. Clips on main sheet do NOT perform
		/// a reversing operation where they get the archive index name appended back on. While
		/// there is a chance we might do this at a later point, it will break backwards
		/// compatibility to do this now.</para>
		///</summary>
		///<param name="archiveIndex">The archive index to remove.</param>
		///<exception cref="System.InvalidOperationException">When specified archive index is not present
		/// in this application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveIndex argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveArchiveIndex(ArchiveIndex archiveIndex)
		{
			if (archiveIndex == null)
			{
				throw new ArgumentNullException("archiveIndex");
			}

			// Membership is tested before the read-only check, so an unknown index reports "not
			// found" even on a read-only application.
			if (!_ArchiveIndexes.Contains(archiveIndex))
			{
				throw new InvalidOperationException(
					"Archive index was not found within the application.");
			}

			CheckReadOnly();
			_ArchiveIndexes.Remove(archiveIndex);
            // zap-03 fix for dangling pointers
			archiveIndex._Application = null;
		}
		
		///<summary>
		///<para>Add an archive set to this application instance.</para>
		///</summary>
		///<param name="archiveSet">The archiveSet to add.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an archiveSet associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when archive set is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveSet argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the archive set name is not unique upon
		/// adding to the application</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddArchiveSet(ArchiveSet archiveSet)
		{
			InsertArchiveSet(_ArchiveSets.Count, archiveSet);
		}
		
		///<summary>Clears all archive sets.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearArchiveSets()
		{
			CheckReadOnly();
			foreach (ArchiveSet archiveSet in _ArchiveSets)
			{
				archiveSet._Application = null;
			}
			_ArchiveSets.Clear();
		}
		
		///<summary>Creates a new runtime application archive set that is manually added it to this application
		///instance's list of archive sets.</summary>
		///<param name="name">The name.</param>
		///<returns>ArchiveSet The constructed archive set</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Name must be specified.</exception>
		///<exception cref="System.InvalidOperationException">Name must be unique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveSet CreateArchiveSet(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApplicationDefinitionException("Name cannot be null or empty string.");
			}

			if (!IsArchiveSetNameUnique(name))
			{
				throw new InvalidOperationException("Archive set name must be unique within the application.");
			}

			CheckReadOnly();
			ArchiveSet newUserArchiveSet = new ArchiveSet(this);
			newUserArchiveSet.Name = name;
			return newUserArchiveSet;
		}
		
		///<summary>
		///<para>Use this method to create a new archive set. The archive set  is associated  with this
		/// application instances list of archive sets.</para></summary>
		///<returns>ArchiveSet object instance.</returns>
		///<param name="name">The name.</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown
		/// when a null name is attempted.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when the archive set name is not unique. Use
		/// IsArchiveSetNameUnique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ArchiveSet NewArchiveSet(string name)
		{
			ArchiveSet newArchiveSet = CreateArchiveSet(name);
			// The set is added directly, without CheckInsertArchiveSet. CreateArchiveSet has
			// already checked the name, its uniqueness and the read-only state.
			_ArchiveSets.Add(newArchiveSet);
			return newArchiveSet;
		}

		///<summary>
		///<para>Insert an archive set within this application instance. This method is mainly useful if using
		/// the ArchiveSets collection with the PropertyGrid to present archive sets. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddArchiveSet, NewArchiveSet and
		/// RemoveArchiveSet.</para>
		///</summary>
		///<param name="indexAt">The index where archive set should be inserted into this application's
		/// list of archive sets.</param>
		///<param name="archiveSet">The archiveSet to insert.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an archiveSet associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when archive set is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveSet argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the archive set name is not unique upon
		/// adding to the application</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertArchiveSet(int indexAt, ArchiveSet archiveSet)
		{
			CheckInsertArchiveSet(indexAt, archiveSet);
			CheckReadOnly();
			archiveSet._Application = this;
			_ArchiveSets.Insert(indexAt, archiveSet);
		}

		///<summary>
		///<para>Remove an archive set from application. Clips on main sheet do NOT perform
		/// a reversing operation where they get the archive set name appended back on. While
		/// there is a chance we might do this at a later point, it will break backwards
		/// compatibility to do this now.</para>
		///</summary>
		///<param name="archiveSet">The archive set to remove.</param>
		///<exception cref="System.InvalidOperationException">When specified archive set is not present
		/// in this application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when archiveSet argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveArchiveSet(ArchiveSet archiveSet)
		{
			if (archiveSet == null)
			{
				throw new ArgumentNullException("archiveSet");
			}

			if (!_ArchiveSets.Contains(archiveSet))
			{
				throw new InvalidOperationException(
					"Archive set was not found within the application.");
			}

			CheckReadOnly();
			_ArchiveSets.Remove(archiveSet);
            // zap-03 fix for dangling pointers
			archiveSet._Application = null;
		}
		
		///<summary>Adds a ConversionProfile instance to the list of ConversionProfile instances used by this application.
		///</summary>
		///<param name="conversionProfile">ConversionProfile instance to add to the ConversionProfiles collection.
		///</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an conversionProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when conversion profile is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when conversionProfile argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddConversionProfile(ConversionProfile conversionProfile)
		{
			InsertConversionProfile(_ConversionProfiles.Count, conversionProfile);
		}
		
		///<summary>Clears the ConversionProfiles collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearConversionProfiles()
		{
			CheckReadOnly();

			foreach (ConversionProfile profile in _ConversionProfiles)
			{
				// Each profile and its output format are detached before the clear, so they can
				// later be inserted into another application without failing the ownership test.
				profile._Application = null;
				if (profile.OutputFormat != null)
				{
					profile.OutputFormat._Application = null;
				}
			}
			_ConversionProfiles.Clear();
		}
		
		///<summary>Creates a new runtime ConversionProfile object and out-of-the-box choices are made for a yet to be
		/// configured output format.
		///</summary>
		///<param name="outputFormatType">The OutputFormatType to use for the ConversionProfile</param>
		///<returns>ConversionProfile Some one should set OutputFormat after this method</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConversionProfile CreateConversionProfile(OutputFormatType outputFormatType)
		{
			CheckReadOnly();
			return new ConversionProfile(this, outputFormatType);
		}
		
		///<summary>Creates a new ConversionProfile object and performs a reasonable number of choices on your 
		///behalf. This outfitting is a two step process. First, we configure an out-of-the box  ConversionProfile
		///object with an OutputFormat appropriate for the specified OutputFormatType. Next, we make a number of 
		///configuration choices on the object and its subordinate types.
		/// A runtime factory method for constructing a new ConversionProfile. The instantiated object is also added
		/// to this application instance's list of conversion profiles.
		///</summary>
		///<param name="outputFormatType">The output format type to use for the conversion profile</param>
		///<returns>ConversionProfile The configured conversion profile.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ConversionProfile NewConversionProfile(OutputFormatType outputFormatType)
		{
			CheckReadOnly();
			ConversionProfile newConversionProfile = 
				new ConversionProfile(this, outputFormatType);
			// The profile is added directly, without CheckInsertConversionProfile. It is built
			// here and so cannot already be in a collection.
			_ConversionProfiles.Add(newConversionProfile);
			return newConversionProfile;
		}
		
		///<summary>Insert a ConversionProfile within this application instance. This method is mainly useful if using
		/// the ConversionProfile collection with the PropertyGrid to present choices. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddConversionProfile and RemoveConversionProfile.
		///</summary>
		///<param name="indexAt">The index where value should be inserted into the conversion profile.</param>
		///<param name="conversionProfile">The conversion profile instance.</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate a conversionProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when conversion profile is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when conversionProfile argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertConversionProfile(int indexAt, ConversionProfile conversionProfile)
		{
			CheckInsertConversionProfile(indexAt, conversionProfile);			
			CheckReadOnly();
			// CheckInsertConversionProfile has already rejected profiles owned by another
			// application, so _Application is either null or this. Only the null case needs
			// linking, and the output format is linked along with the profile.
			if (conversionProfile._Application == null)
			{
				conversionProfile._Application = this;
				if (conversionProfile.OutputFormat != null)
				{
					conversionProfile.OutputFormat._Application = this;
				}
			}
			_ConversionProfiles.Insert(indexAt, conversionProfile);
		}
		
		///<summary>Used to remove a ConversionProfile instance from the collection of ConversionProfiles used by this
		///application.
		///</summary>
		///<param name="conversionProfile">The ConversionProfile instance to remove from the ConversionProfiles Collection
		///</param>
		///<exception cref="System.InvalidOperationException">When specified conversion profile is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveConversionProfile(ConversionProfile conversionProfile)
		{
			if (conversionProfile == null)
			{
				throw new ArgumentNullException("conversionProfile");
			}
			else if (!_ConversionProfiles.Contains(conversionProfile))
			{
				throw new InvalidOperationException(
					"Conversion profile was not found within the application.");
			}
			CheckReadOnly();
			_ConversionProfiles.Remove(conversionProfile);
			// The system died on dangling pointers without this.
			conversionProfile._Application = null;
			if (conversionProfile.OutputFormat != null)
			{
				conversionProfile.OutputFormat._Application = null; 
			}
		}
		
		///<summary>
		///Adds a document to the end of the application's document collection.
		///</summary>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an document associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when document is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when document argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when count is at maximum or when document
		/// name is null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the document name is not unique</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddDocument(Document document)
		{
			InsertDocument(_Documents.Count, document);
		}
		
		///<summary>Clears the Document collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearDocuments()
		{
			CheckReadOnly();

			foreach (Document doc in _Documents)
			{
				// Documents are detached so each one can be inserted elsewhere. Their sheets are
				// not compared with anything here.
				doc._Application = null;
			}
			_Documents.Clear();
		}
		
		///<summary>Creates a new document with a name and a record. The document is not added to the application.
		///</summary>
		///<returns>Document new runtime document object instance.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Document CreateDocument(string name, Record record)
		{
			CheckReadOnly();
			Document newDoc = CreateDocument(name);
			// Assigning the record does not run any document-insert checks, because the document
			// is not yet in the application.
			newDoc.Record = record;
			return newDoc;
		}
		
		///<summary>Creates a new document with a name. The document is not added to the application.
		///</summary>
		///<returns>Document new runtime document object instance.</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown
		/// when a null or empty name is attempted.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when the document name is not unique.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Document CreateDocument(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApplicationDefinitionException("Name cannot be null or empty string.");
			}

			if (!IsDocumentNameUnique(name))
			{
				throw new InvalidOperationException(
					"Document name must be unique within the application.");
			}
			CheckReadOnly();

			// The document is created with this application as its owner but is not in Documents
			// until it is inserted.
			Document newDoc = new Document(this);
			newDoc.Name = name;
			return newDoc;
		}

		///<summary>Creates a document with specified record, adds it to this application instance and assigns a unique name to the document.
		///</summary>
		///<returns>Document new runtime document object instance.</returns>
		///<param name="name">The name</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown
		/// when a null name is attempted.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when the document name is not unique. Use
		/// IsDocumentNameUnique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Document NewDocument(string name, Record record)
		{
			// The read-only check runs first here, unlike in CreateDocument(name), where the name
			// checks run first.
			CheckReadOnly();

			Document newDoc = CreateDocument(name);
			newDoc.Record = record;
			// The insert runs the full CheckInsertDocument, including the timing-mark and form-id
			// checks. The record is assigned before those checks run.
			InsertDocument(_Documents.Count, newDoc);
			return newDoc;
		}

		///<summary>Creates a document, adds it to this application instance and assigns a unique name to the document.
		///</summary>
		///<returns>Document new runtime document object instance.</returns>
		///<param name="name">The name</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown
		/// when a null name is attempted.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when the document name is not unique. Use
		/// IsDocumentNameUnique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Document NewDocument(string name)
		{
			Document newDoc = CreateDocument(name);
			InsertDocument(_Documents.Count, newDoc);
			return newDoc;
		}

		///<summary>Use this method to insert a document into your document collection. The document will be  associated  with this
		/// application instances document collection. This method is mainly useful if using
		/// the Document collection with the PropertyGrid to present documents. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddDocument and RemoveDocument.  
		///</summary>
		///<param name="indexAt">The index where document should be inserted into this application's.</param>
		///<param name="document">The document to insert.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an document associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when document is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when document argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when count is at maximum or when document
		/// name is null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the document name is not unique</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertDocument(int indexAt, Document document)
		{
			CheckInsertDocument(indexAt, document);			
			CheckReadOnly();

			// The owner is set only after every check has passed, so a rejected document is left
			// unchanged.
			document._Application = this;
			_Documents.Insert(indexAt, document);
		}
		
		///<summary>Used to remove a document instance from the collection of documents used by this
		///application.
		///</summary>
		///<param name="document">The document instance to remove from the Documents Collection
		///</param>
		///<exception cref="System.InvalidOperationException">When specified document is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveDocument(Document document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}

			if (!_Documents.Contains(document))
			{
				throw new InvalidOperationException("Document was not found within the application.");
			}
			CheckReadOnly();

			_Documents.Remove(document);
            // zap-03 fix for dangling pointers
			document._Application = null;
		}
		
		///<summary>Adds a DocumentSequence instance to the list of DocumentSequences used by this application.
		///</summary>
		///<param name="documentSequence">DocumentSequence object to add to the DocumentSequences collection.
		///</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an documentSequence associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when documentSequence is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when count is at maximum.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when documentSequence argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown when document is not in this application's
		/// list of documents</exception>
		///<exception cref="System.InvalidOperationException">Thrown when a FollowedByDocuments["docname"] does not
		/// exist in this application's list of documents</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddDocumentSequence(DocumentSequence documentSequence)
		{
			InsertDocumentSequence(_DocumentSequences.Count, 
				documentSequence);
		}
		
		///<summary>Clears the DocumentSequences collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearDocumentSequences()
		{
			CheckReadOnly();

			foreach (DocumentSequence docseq in _DocumentSequences)
			{
				docseq._Application = null;
			}
			_DocumentSequences.Clear();
		}
		
		///<summary>Creates a DocumentSequence object for the specified document. Returns null when a document
		/// sequence for that document already exists.
		///</summary>
		///<param name="document">The document to use as the Document property of the document sequence</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DocumentSequence CreateDocumentSequence(Document document)
		{
			CheckReadOnly();

			// Only one sequence per document is allowed. When one already exists, null is returned
			// instead of an exception. The match is by reference, so a null document matches an
			// existing sequence whose Document is null.
			foreach (DocumentSequence seq in _DocumentSequences)
			{
				if (seq.Document == document)
				{
					return null;
				}
			}

			// We're not installing it yet, so we don't have a good mechanism for
			// knowing what is referenced and what isn't.
			return new DocumentSequence(this, document);
		}
		
		///<summary>Creates a DocumentSequence object for the specified document and inserts it at the end of the
		/// application's document sequences by calling InsertDocumentSequence.
		///</summary>
		///<param name="document">The document to use as the Document property of the document sequence</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an documentSequence associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when documentSequence is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when count is at maximum.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when documentSequence argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown when document is not in this application's
		/// list of documents</exception>
		///<exception cref="System.InvalidOperationException">Thrown when a FollowedByDocuments["docname"] does not
		/// exist in this application's list of documents</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DocumentSequence NewDocumentSequence(Document document = null)
		{
			// When a sequence for this document already exists, CreateDocumentSequence returns
			// null, and the insert below then throws ArgumentNullException.
			DocumentSequence newObj = CreateDocumentSequence(document);
			InsertDocumentSequence(_DocumentSequences.Count, newObj);
			return newObj;
		}
		
		///<summary>Inserts a documentSeq instance within this application instance. This method is mainly useful if using
		/// the DocumentSequences collection with the PropertyGrid to present choices. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddDocumentSequence and RemoveDocumentSequence.
		///</summary>
		///<param name="indexAt">The index where value should be inserted into the document sequences.</param>
		///<param name="documentSequence">An document sequence object.</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate a documentSequence associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when documentSequence is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when count is at maximum.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when documentSequence argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown when document is not in this application's
		/// list of documents</exception>
		///<exception cref="System.InvalidOperationException">Thrown when a FollowedByDocuments["docname"] does not
		/// exist in this application's list of documents</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertDocumentSequence(int indexAt, 
			DocumentSequence documentSequence)
		{
			CheckInsertDocumentSequence(indexAt, documentSequence);

			CheckReadOnly();

			documentSequence._Application = this;
			
			_DocumentSequences.Insert(indexAt, documentSequence);			
		}
		
		///<summary>Used to remove a DocumentSequence instance from the collection of DocumentSequences used by this
		///application.
		///</summary>
		///<param name="documentSequence">The DocumentSequence instance to remove from the DocumentSequence Collection
		///</param>
		///<exception cref="System.InvalidOperationException">When specified DocumentSequence is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when documentSequence argument is null</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveDocumentSequence(DocumentSequence documentSequence)
		{
			if (documentSequence == null)
			{
				throw new ArgumentNullException("documentSequence");
			}
			else if (!_DocumentSequences.Contains(documentSequence))
			{
				throw new InvalidOperationException(
					"Document sequence was not found within the application.");
			}
			
			CheckReadOnly();
			_DocumentSequences.Remove(documentSequence);
			// Clearing the owner lets the sequence pass the ownership test in another application.
			documentSequence._Application = null;
		}
		
		///<summary>Adds a EditProfile instance to the list of EditProfiles used by this application.
		///</summary>
		///<param name="editProfile">EditProfile instance to add to the EditProfiles collection.
		///</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an editProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when edit profile is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when editProfile argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.InvalidOperationException">Thrown if document in an edit rule is null.</exception>
		///<exception cref="System.InvalidOperationException">Thrown if document in an rule not is in document list.</exception>
		///<exception cref="System.InvalidOperationException">Thrown if document in an rule is not used in a record.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddEditProfile(EditProfile editProfile)
		{
			InsertEditProfile(_EditProfiles.Count, editProfile);
		}
		
		///<summary>Clears the EditProfiles collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearEditProfiles()
		{
			CheckReadOnly();

			foreach (EditProfile ep in _EditProfiles)
			{
				ep._Application = null;
			}
			_EditProfiles.Clear();
		}
		
		///<summary>Creates a new edit profile for this application. The profile is not added to the application.
		///</summary>
		///<returns>EditProfile a new runtime instance of a EditProfile object.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EditProfile CreateEditProfile()
		{
			CheckReadOnly();
			// The profile has no rules yet, so a later insert passes the per-rule document checks.
			return new EditProfile(this);
		}

		///<summary>Creates a new EditProfile object and performs a reasonable number of choices on your 
		///behalf. A runtime factory method for constructing a new EditProfile. The instantiated object is also added
		/// to this application instance's list of edit profiles.
		///</summary>
		///<returns>EditProfile A runtime Edit Profile object that is attached to the application with no rules.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EditProfile NewEditProfile()
		{
			CheckReadOnly();
			EditProfile newEditProfile = new EditProfile(this);
			// A new profile has no rules, so CheckInsertEditProfile only checks ownership and
			// duplication here.
			InsertEditProfile(_EditProfiles.Count, newEditProfile);
			return newEditProfile;
		}
		
		///<summary>Insert a EditProfile within this application instance. This method is mainly useful if using
		/// the EditProfiles collection with the PropertyGrid to present choices. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddEditProfile and RemoveEditProfile.
		///</summary>
		///<param name="indexAt">The index where value should be inserted into the edit profiles.</param>
		///<param name="editProfile">The edit profile object.</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an editProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when edit profile is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when editProfile argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown if document in an edit rule is null.</exception>
		///<exception cref="System.InvalidOperationException">Thrown if document in an rule not is in document list.</exception>
		///<exception cref="System.InvalidOperationException">Thrown if document in an rule is not used in a record.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertEditProfile(int indexAt, EditProfile editProfile)
		{
			CheckInsertEditProfile(indexAt, editProfile);
			CheckReadOnly();
			editProfile._Application = this;
			_EditProfiles.Insert(indexAt, editProfile);
		}
		
		///<summary>Used to remove a EditProfile instance from the collection of EditProfiles used by this
		///application.
		///</summary>
		///<param name="editProfile">The EditProfile instance to remove from the EditProfiles Collection
		///</param>
		///<exception cref="System.InvalidOperationException">When specified edit profile is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveEditProfile(EditProfile editProfile)
		{
			if (editProfile == null)
			{
				throw new ArgumentNullException("editProfile");
			}
			else if (!_EditProfiles.Contains(editProfile))
			{
				throw new InvalidOperationException(
					"Edit profile was not found within the application.");
			}
			CheckReadOnly();
			_EditProfiles.Remove(editProfile);
            // zap-03 fix for dangling pointers
			editProfile._Application = null;
		}
		
		///<summary>Adds a Record instance to the collection of Record used by this
		///application.
		///</summary>
		///<param name="record">Record instance to add to the Records collection</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an record associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when record is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when record argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when count is at maximum or when record
		/// name is null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the record name is not unique</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRecord(Record record)
		{
			InsertRecord(_Records.Count, record);
		}
		
		///<summary>Clears the Records collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearRecords()
		{
			CheckReadOnly();

			foreach (Record rec in _Records)
			{
				rec._Application = null;
			}
			_Records.Clear();
		}
		
		///<summary>Creates a new record (Not added to application yet)
		///</summary>
		///<returns>Record a new record.</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Name cannot be null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">IsRecordNameUnique is false for the specified name argument.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Record CreateRecord(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApplicationDefinitionException("Name cannot be null or empty string.");
			}

			if (!IsRecordNameUnique(name))
			{
				throw new ApplicationDefinitionException(
					string.Format(
					"Record name '{0}' must be unique within the application.",
					name));
			}
			CheckReadOnly();
			Record newRecord = new Record(this);
			newRecord.Name = name;
			return newRecord;
		}
		
		///<summary>Creates a new record and adds it to the application
		///</summary>
		///<returns>Record a new record.</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Name cannot be null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">IsRecordNameUnique is false for the specified name argument.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Record NewRecord(string name)
		{
			Record newRecord = CreateRecord(name);
			// InsertRecord runs the cap and uniqueness checks again, so the 256th record fails
			// here even though CreateRecord succeeded.
			InsertRecord(_Records.Count, newRecord);
			return newRecord;
		}
		
		///<summary>Inserts a record instance within this application instance. This method is mainly useful if using
		/// the Records collection with the PropertyGrid to present records. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddRecord and RemoveRecord.
		///</summary>
		///<param name="indexAt">The index where record should be inserted into this application's.</param>
		///<param name="record">The record to insert.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an record associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when record is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when record argument is null</exception>.
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when count is at maximum or when record
		/// name is null or empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the record name is not unique</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertRecord(int indexAt, Record record)
		{
			CheckInsertRecord(indexAt, record);
			CheckReadOnly();
			record._Application = this;
			_Records.Insert(indexAt, record);
		}
		
		///<summary>Removes a specified record from the application
		///</summary>
		///<param name="record">A non-null record instance that is configured within this application.</param>
		///<exception cref="System.InvalidOperationException">Thrown when the record is not within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when record argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveRecord(Record record)
		{
			if (record == null)
			{
				throw new ArgumentNullException("record");
			}
			else if (!_Records.Contains(record))
			{
				throw new InvalidOperationException(
					"Record was not found within the application.");
			}
			CheckReadOnly();            
			_Records.Remove(record);
            // zap-03 fix for dangling pointers
			record._Application = null;
		}
		
		///<summary>Adds a ScoreProfile instance to the list of ScoreProfiles used by this application.
		///</summary>
		///<param name="scoreProfile">ScoreProfile instance to add to the ScoreProfiles collection.
		///</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an scoreProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when score profile is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when scoreProfile argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddScoreProfile(ScoreProfile scoreProfile)
		{
			InsertScoreProfile(_ScoreProfiles.Count, scoreProfile);
		}
		
		///<summary>Clears the ScoreProfiles collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearScoreProfiles()
		{
			CheckReadOnly();

			foreach (ScoreProfile sp in _ScoreProfiles)
			{
				sp._Application = null;
			}
			_ScoreProfiles.Clear();
		}
		
		///<summary>Creates a new ScoreProfile object.
		///</summary>
		///<returns>ScoreProfile a new instance which needs score profile choices filled in.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ScoreProfile CreateScoreProfile()
		{
			CheckReadOnly();

			return new ScoreProfile(this);
		}

		///<summary>Creates a new ScoreProfile object and performs a reasonable number of choices on your 
		///behalf. A runtime factory method for constructing a new ScoreProfile. The instantiated object is also added
		/// to this application instance's list of score profiles.
		///</summary>
		///<returns>ScoreProfile Filled in score profile.</returns>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ScoreProfile NewScoreProfile()
		{
			CheckReadOnly();
			ScoreProfile newScoreProfile = new ScoreProfile(this);
			// InsertScoreProfile still runs the ownership and duplicate checks on the new profile.
			InsertScoreProfile(_ScoreProfiles.Count, newScoreProfile);
			return newScoreProfile;
		}
		
		///<summary>Insert a ScoreProfile within this application instance. This method is mainly useful if using
		/// the ScoreProfiles collection with the PropertyGrid to present choices. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddScoreProfile and RemoveScoreProfile.
		///</summary>
		///<param name="indexAt">The index where value should be inserted into the score profile.</param>
		///<param name="scoreProfile">The score profile instance.</param>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to manipulate an scoreProfile associated
		/// with another application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when score profile is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when scoreProfile argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertScoreProfile(int indexAt, ScoreProfile scoreProfile)
		{
			CheckInsertScoreProfile(indexAt, scoreProfile);
			CheckReadOnly();
			scoreProfile._Application = this;
			_ScoreProfiles.Insert(indexAt, scoreProfile);
		}
		
		///<summary>Used to remove a ScoreProfile instance from the collection of ScoreProfiles used by this
		///application.
		///</summary>
		///<param name="scoreProfile">The ScoreProfile instance to remove from the ScoreProfiles Collection
		///</param>
		///<exception cref="System.InvalidOperationException">When specified score profile is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveScoreProfile(ScoreProfile scoreProfile)
		{
			if (scoreProfile == null)
			{
				throw new ArgumentNullException("scoreProfile");
			}
			else if (!_ScoreProfiles.Contains(scoreProfile))
			{
				throw new InvalidOperationException(
					"Score profile not found within the application");
			}
			CheckReadOnly();
			_ScoreProfiles.Remove(scoreProfile);
            // zap-03 fix for dangling pointers
			scoreProfile._Application = null;
		}

		///<summary>Adds a TranslateTable instance to the list of TranslateTables used by this application.
		///</summary>
		///<param name="translateTable">TranslateTable instance to add to the TranslateTables collection.
		///</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an translateTable associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when translateTable is already present
		/// within the application.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when translateTable argument is null</exception>.
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddTranslateTable(TranslateTable translateTable)
		{
			InsertTranslateTable(_TranslateTables.Count, translateTable);
		}
		
		///<summary>Clears the TranslateTables collection.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearTranslateTables()
		{
			CheckReadOnly();

			foreach (TranslateTable tt in _TranslateTables)
			{
				tt._Application = null;
			}
			_TranslateTables.Clear();
		}
		
		///<summary>Creates a new translate table    
		///</summary>
		///<returns>TranslateTable A new instance of TranslateTable.</returns>
		///<param name="name">The name</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">
		/// Ensures name is not null or empty string.</exception>
		///<exception cref="System.InvalidOperationException">Ensures name is unique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TranslateTable CreateTranslateTable(string name)
		{
			if (string.IsNullOrWhiteSpace(name))
			{
				throw new ApplicationDefinitionException("Name cannot be null or empty string.");
			}

			if (!IsTranslateTableNameUnique(name))
			{
				throw new InvalidOperationException("Translate table name must be unique within the application.");
			}
			CheckReadOnly();
			TranslateTable newTranslateTable = new TranslateTable(this);
			newTranslateTable.Name = name;
			return newTranslateTable;
		}
		
		///<summary>Creates a new TranslateTable instance and adds it to the TranslateTables collection for this
		///application.
		///</summary>
		///<returns>TranslateTable A new instance of TranslateTable.</returns>
		///<param name="name">The name</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">
		/// Ensures name is not null or empty string.</exception>
		///<exception cref="System.InvalidOperationException">Ensures name is unique.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TranslateTable NewTranslateTable(string name)
		{
			TranslateTable newTranslateTable = CreateTranslateTable(name);
			// InsertTranslateTable also enforces the combined 8192-entry cap.
			InsertTranslateTable(_TranslateTables.Count, newTranslateTable);
			return newTranslateTable;
		}
		
		///<summary>Inserts a TranslateTable instance within this application instance. This method is mainly useful if using
		/// the TranslateTables collection with the PropertyGrid to present choices. If designing separate
		/// Windows dialogs, it is likely more appropriate to use AddTranslateTable and RemoveTranslateTable.
		///</summary>
		///<param name="indexAt">The indexAt.</param>
		///<param name="translateTable">An instance of TranslateTable with a name</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown on attempt to manipulate an translateTable associated
		/// with another application.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when translateTable is already present
		/// within the application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		///<exception cref="System.ArgumentOutOfRangeException">Thrown when indexAt is out of range.</exception>
		///<exception cref="System.ArgumentNullException">Thrown when translateTable argument is null</exception>.
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertTranslateTable(int indexAt, TranslateTable translateTable)
		{
			CheckInsertTranslateTable(indexAt, translateTable);
			CheckReadOnly();
			// System translate tables are stored with no owning application. They therefore pass
			// the ownership test in any application, and RemoveTranslateTable leaves them in
			// place.
			translateTable._Application = 
				translateTable.IsSystemTranslate ? null : this;
			_TranslateTables.Insert(indexAt, translateTable);
		}

		
		///<summary>Used to remove a TranslateTable instance from the collection of TranslateTables used by this
		///application.
		///</summary>
		///<param name="translateTable">The TranslateTable instance to remove from the TranslateTables Collection
		///</param>
		///<exception cref="System.ArgumentNullException">Throw when translateTable is null.</exception>
		///<exception cref="System.InvalidOperationException">When specified translate table is not present in this 
		///application instance.</exception>
		///<exception cref="System.InvalidOperationException">Thrown on attempt to change an application while it
		/// is in read only mode.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveTranslateTable(TranslateTable translateTable)
		{
			if (translateTable == null)
			{
				throw new ArgumentNullException("translateTable");
			}

			// A system table is ignored here without an error and without the read-only check, and
			// it stays in the collection.
			if (!translateTable.IsSystemTranslate)
			{
				if (!_TranslateTables.Contains(translateTable))
				{
					throw new InvalidOperationException(
						"Translate table was not found within the application.");
				}
				CheckReadOnly();
				_TranslateTables.Remove(translateTable);
                // zap-03 fix for dangling pointers
				translateTable._Application = null;
			}
		}
		
		///<summary>Specifies whether or not special NCS headers are to be translated.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown when the application is read only.</exception>
		[DefaultValue(false)]
		public bool EnableNcsHeaderTranslation
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _EnableNcsHeaderTranslation; }
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{ 
				CheckReadOnly();
				_EnableNcsHeaderTranslation = value; 
			}
		}
		
		///<summary>A character that separates a pipe-delimited literal string. Ex '12345|FirstNameLast' separates 12345 and FirstNameLast
		///which have ItemType set to Literal.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown when the application is read only.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown when the value is not a printable ASCII character.</exception>
		[DefaultValue("|")]
		public char TranslationSentinelCharacter
		{
			[return: MarshalAs(UnmanagedType.U2)]
			get { return _TranslationSentinelCharacter; }
			[param: MarshalAs(UnmanagedType.U2)]
			set 
			{
				// Accepted characters run from ' ' (0x20) through '~' (0x7E), so a space is
				// allowed while tabs and non-ASCII characters are rejected. The range is checked
				// before read-only, so a bad value reports that error even on a read-only
				// application.
				if (value >= ' ' && value <= '~')
				{
					CheckReadOnly();
					_TranslationSentinelCharacter = value; 
				}
				else
				{
					throw new ApplicationDefinitionException("S_INVALID_SUBST_SENTINEL");
				}
			}
		}
		
		///<summary>Used to reverse renvivik logic where the 0,0 document corner is at the top-left.
		///Inverted Printing uses 0,0 in the bottom-left of the page as the origin.
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown when the application is read only.</exception>
		[DefaultValue(false)]
		public bool InvertedTransportPrinting
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _InvertedTransportPrinting; }
			[param: MarshalAs(UnmanagedType.U1)]
			set 
			{
				CheckReadOnly();
				_InvertedTransportPrinting = value; 
			}
		}
		
		//User Extension String
        public UserExtensionString UserExtensionString
		{
			get { return _UserExtensionString; }
			[EditorBrowsable(EditorBrowsableState.Never)]
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value");
				}
				// A null value is rejected, so _UserExtensionString is never null, which Validate
				// and AppendDescriptionTo rely on.
				_UserExtensionString = value;
			}
		}
		
		///<summary>A collection of DocumentSequence descriptors associated with an application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<DocumentSequence> DocumentSequences
		{
			get { return _DocumentSequences.AsReadOnly(); }
		}



		///<summary>Determines whether an application contains suitable document sequence information 
		/// for use by NCSImport.NET.
		///</summary>
		///<returns>bool True if application can be used with NCSImport.NET, otherwise false.</returns>
		[return: MarshalAs(UnmanagedType.U1)]
		internal bool HasDocumentSequenceInformation()
		{
			// Each sequence that has a Document must list exactly as many followed-by documents as
			// the application has documents, and a sequence with a null Document must list none.
			// An empty sequence list yields true. Example: with 3 documents, a sequence for one of
			// them listing 3 followed-by documents passes, and one listing 2 makes the result
			// false.
			bool hasDocSeqInformation = true;

			foreach (DocumentSequence item in _DocumentSequences.AsReadOnly())
			{
				if (item.Document != null)
				{
					// if item.Document != null
					// documentSeqItems.Count better equal documentCount
					if (item.FollowedByDocuments.Count != Documents.Count)
					{
						hasDocSeqInformation = false;
						break;
					}
				}
				else
				{
					// if item.Document == null
					// documentSeqItems.Count better 0
					if (item.FollowedByDocuments.Count > 0)
					{
						hasDocSeqInformation = false;
						break;
					}
				}
			}
			return hasDocSeqInformation;
		}

		///<summary>Runtime defaults of the application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RuntimeDefaults RuntimeDefaults
		{
			get { return _RuntimeDefaults; }
		}

		///<summary>Read parameters of the application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadParameters ReadParameters
		{
			get { return _ReadParameters; }
		}

		///<summary>Image scanner settings of the application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageScannerSettings ImageScannerSettings
		{
			get { return _ImageScannerSettings; }
		}

		///<summary>Image quality sentry settings of the application.
		///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageQualitySentrySettings ImageQualitySentrySettings
		{
			get { return _ImageQualitySentrySettings; }
		}

       
        ///<summary>
        ///Loads all the profiles formats contained in the specified directory.
		///</summary>
		///<param name="profileDir">The path, relative or absolute, to the directory to be searching.</param>
        ///<param name="fileExtension">A file extension used in determining the search pattern.</param>
		///<exception cref="ArgumentNullException">profileDir parameter is null</exception>
        ///<exception cref="ArgumentException">profileDir is a zero-length string, contains one or more invalid characters as defined 
		///by InvalidPathChars, or contains one or more paths longer than the maximum application path</exception>
        ///<exception cref="DirectoryNotFoundException">The directory does not exist or search pattern is invalid</exception>
        ///<exception cref="SecurityException">The caller does not have the required permission</exception>
		///<exception cref="AggregateException">Some profiles were not loaded. Has inner exceptions of unloadable profiles.</exception>
        private void LoadFromDirectory<T>(DirectoryInfo profileDir, string fileExtension) where T : Profile
        {
            List<Exception> profileExceptions = new List<Exception>();
            //Load all fooProfiles that match this application--ignore those that don't.
            foreach(FileInfo file in profileDir.GetFiles(string.Format("*{0}", 
                fileExtension)))
            {
                try
                {                        
                    // Profiles that do not match this application are skipped without error; only
                    // failures to test or load a file are collected.
                    if (IsMatchingProfile(file.FullName))
                    {
                        LoadProfile<T>(file.FullName);
                    }
                }
				catch(Exception e)
				{
					profileExceptions.Add(e);
				}
            }

			// A single failure is rethrown directly, and several are wrapped with the profile type
			// name as the message. Profiles loaded before a failure stay attached to the
			// application.
			int count = profileExceptions.Count;

			switch(count)
			{
				case 0:
					break;
				case 1:
				{
					throw profileExceptions[0];
				}
				default:
				{
					// Throw an Aggregate exception
					throw new AggregateException(typeof(T).ToString(),
						profileExceptions);
				}
			}
        }

		
		///<summary>Loads an application file and creates an Application instance. Throws exception when used with an empty string.
		///When includeMatchingProfiles is true, the matching conversion, edit and score profiles in the application's
		///directory are loaded as well.
		///</summary>
		///<returns>Application The loaded Application.</returns>
		///<param name="appFile">the file to open</param>
		///<param name="includeMatchingProfiles">Indicates whether to also include any matching profiles in the application's directory.</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">If appFile does not exist.</exception>
        ///<exception cref="ArgumentException">profileDir is a zero-length string, contains one or more invalid characters as defined ///by InvalidPathChars, or contains one or more paths longer than the maximum application path</exception>
        ///<exception cref="ArgumentException">appFile cannot be null value or empty string</exception>
        ///<exception cref="DirectoryNotFoundException">The directory does not exist</exception>
        ///<exception cref="SecurityException">The caller does not have the required permission</exception>
        public static Application LoadApplication(string appFile,
            [MarshalAs(UnmanagedType.U1)]bool includeMatchingProfiles)
		{
			// The file check runs before any Application is constructed, so a missing file never
			// reaches the loader.
			EnsureFileExists(appFile);
			Application app = new Application(appFile);
            if (includeMatchingProfiles)
            {
					// Each profile type is attempted even when an earlier type failed, so a single
					// call reports every type's failure.
					List<Exception> exceptions = new List<Exception>();
					try
					{
						app.LoadProfiles<ConversionProfile>();
					}
					catch(Exception exp)
					{
						exceptions.Add(exp);
					}
                  
					try
					{
						app.LoadProfiles<EditProfile>();
					}
					catch(Exception exp)
					{
						exceptions.Add(exp);
					}
                   
					try
					{
						app.LoadProfiles<ScoreProfile>();
					}
					catch(Exception exp)
					{
						exceptions.Add(exp);
					}

					// A single failure is rethrown as it is, and two or more are wrapped in an
					// AggregateException. On any failure no Application is returned to the caller.
					int count = exceptions.Count;

					switch(count)
					{
						case 0:
							break;
						case 1:
							throw exceptions[0];
						default:
							throw new AggregateException("Loading profiles.",
								exceptions);
					}
            }
			return app;
		}

		
		///<summary>Loads an application file and creates an Application instance. Throws exception when used with an empty string.
		///Note that this method does NOT load profiles on the Application instance. If you wish that, then call
		///any of the three LoadFooProfile methods.
		///</summary>
		///<returns>Application The loaded Application.</returns>
		///<param name="appFile">the file to open</param>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">If appFile does not exist.</exception>
        ///<exception cref="ArgumentException">appFile cannot be null value or empty string.</exception>
        ///<exception cref="DirectoryNotFoundException">The directory does not exist</exception>
        ///<exception cref="SecurityException">The caller does not have the required permission</exception>
		public static Application LoadApplication(string appFile)
		{
			EnsureFileExists(appFile);
			return new Application(appFile);
		}
		
		
		///<summary>Loads a specific ProfileType
		///</summary>
		///<exception cref="ApplicationDefinitionException">profileDir parameter cannot be determined. Did not load previously? </exception>
		///<exception cref="ArgumentNullException">profileDir parameter is null</exception>
        ///<exception cref="ArgumentException">profileDir is a zero-length string, contains one or more invalid characters as defined 
		///by InvalidPathChars, or contains one or more paths longer than the maximum application path</exception>
        ///<exception cref="DirectoryNotFoundException">The directory does not exist</exception>
        ///<exception cref="SecurityException">The caller does not have the required permission</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void LoadProfiles<T>() where T : Profile
		{
			// The search directory comes from the path the application was loaded from or saved
			// to, so an application never loaded or saved cannot look for profiles.
			if (string.IsNullOrWhiteSpace(_File))
			{
				throw new ApplicationDefinitionException("The profile directory cannot be inferred. Did you save the application?");
			}
				
			string profileDirectory = _File;

			// A bare file name has no directory part. Path.GetDirectoryName would return an empty
			// string, which DirectoryInfo rejects, so the current directory is searched instead.
			// Example: "app.CaldeviaAppDef" searches ".", while "C:\apps\app.CaldeviaAppDef" searches
			// "C:\apps".
			bool noDirectory = 
				Path.GetFileName(profileDirectory) == profileDirectory;

			DirectoryInfo profDir = new DirectoryInfo(noDirectory? 
				"." : Path.GetDirectoryName(_File)
				);

			// Dispatch is on the exact type, so Profile itself or any subclass of these three
			// types ends in InternalException.
			if (typeof(T) == typeof(ConversionProfile))
			{
				LoadFromDirectory<ConversionProfile>(profDir, 
					ConversionProfile.FileExtension);
			}
			else if (typeof(T) == typeof(EditProfile))
			{
				LoadFromDirectory<EditProfile>(profDir, 
					EditProfile.FileExtension);
			}
			else if (typeof(T) == typeof(ScoreProfile))
			{
				LoadFromDirectory<ScoreProfile>(profDir, 
					ScoreProfile.FileExtension);
			}
			else
			{
				throw new InternalException("LoadProfiles");
			}
		}

		
		///<summary>Test to see if a profile is matching in terms of form ids or forms names
		///</summary>
		///<returns>bool True if profile contains matching document names not in this app or if profile contains matching sheet form ids.</returns>
		///<param name="profileFile">The path to a profile (must be on same drive as application)</param>
		///<exception cref="System.ArgumentException">Thrown when profileFile path not valid or path too long</exception>
		///<exception cref="System.ArgumentNullException">Thrown when profileFile argument is null.</exception>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsMatchingProfile(string profileFile)
		{
			// The match test is delegated as a whole. LoadFromDirectory uses it to decide which
			// profiles in the directory belong to this application.
			return CaldeviaInterop.IsMatchingProfile(this, profileFile);
		}

        
		///<summary>Serializes a runtime application to a file. 
		///</summary>
		///<param name="appFile">A path name (on the same drive as the application definition template file) used for saving the file. </param>
		///<exception cref="System.ArgumentNullException">appFile must not be null.</exception>
		///<exception cref="System.ArgumentException">appFile must not be an empty string.</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Exception performing validation on application</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void SaveToFile(string appFile)
		{
			if (appFile == null)
			{
				throw new ArgumentNullException("appFile");
			}
			// An empty path is rejected here; a null path is rejected above.
			if (appFile.Length == 0)
			{
				throw new ArgumentException("appFile must not be an empty string.");
			}
			// Validation runs first, so a definition that fails validation is never written.
			Validate();
			CaldeviaInterop.SaveApplication(this, appFile);
			// _File changes only after a successful save, so a later LoadProfiles searches the new
			// file's directory.
			_File = appFile;
		}

		
		///<summary>Use this method to load a conversion profile by providing a valid file path and an application.
		///</summary>
		///<param name="conversionProfileFile">Path to a conversion profile</param>
		///<returns>ConversionProfile instance</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown 
		/// when conversion profile does not exist.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same ID already present
		/// on application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same name already present
		/// on application.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ConversionProfile LoadConversionProfile(string conversionProfileFile)
		{
			EnsureFileExists(conversionProfileFile);
			// The order is: reject a file already loaded, derive a name unique among existing
			// profiles, load, and reject a duplicate ID. A duplicate ID therefore throws before
			// the profile is named or inserted, and the collection stays unchanged.
			Profile.ThrowIfSameFile(conversionProfileFile, _ConversionProfiles.AsReadOnly());
			string name = Profile.MakeNameFromFile(conversionProfileFile, _ConversionProfiles.AsReadOnly());
			ConversionProfile newProfile = 
                CaldeviaInterop.LoadConversionProfile(conversionProfileFile, this);
			newProfile.ThrowIfSameID<ConversionProfile>(conversionProfileFile, _ConversionProfiles.AsReadOnly());
            newProfile.Name = name;
            newProfile._File = conversionProfileFile;
			// The insert runs the ownership, duplicate and read-only checks, so a read-only
			// application rejects the profile only after the file has been read.
			InsertConversionProfile(_ConversionProfiles.Count, newProfile);

			return newProfile;

		}


        ///<summary>Use this method to load a edit profile by providing a valid file path and an application.
		///</summary>
		///<param name="editProfileFile">Path to a edit profile</param>
		///<returns>EditProfile instance</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown 
		/// when edit profile does not exist or can't be opened.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same ID already present
		/// on application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same name already present
		/// on application.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal EditProfile LoadEditProfile(string editProfileFile)
		{
			EnsureFileExists(editProfileFile);
			Profile.ThrowIfSameFile(editProfileFile, _EditProfiles.AsReadOnly());
			string name = Profile.MakeNameFromFile(editProfileFile, _EditProfiles.AsReadOnly());
			// The edit profile is constructed here and filled in by the loader, whereas the loader
			// itself creates conversion profiles.
			EditProfile newProfile = new EditProfile(this);
			CaldeviaInterop.LoadEditProfile(newProfile, editProfileFile, this);
			newProfile.ThrowIfSameID<EditProfile>(editProfileFile, _EditProfiles.AsReadOnly());
			newProfile.Name = name;
            newProfile._File = editProfileFile;
			// InsertEditProfile requires every rule's document to belong to this application and
			// to have a record, so a profile that names unknown documents fails at this point.
			InsertEditProfile(_EditProfiles.Count, newProfile);

			return newProfile;
		}


        ///<summary>Use this method to load a Score profile by providing a valid file path and an application.
		///</summary>
		///<param name="scoreProfileFile">Path to a Score profile</param>
		///<returns>ScoreProfile instance</returns>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown 
		/// when Score profile does not exist or can't be opened.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same ID already present
		/// on application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same name already present
		/// on application.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal ScoreProfile LoadScoreProfile(string scoreProfileFile)
		{
			EnsureFileExists(scoreProfileFile);
			Profile.ThrowIfSameFile(scoreProfileFile, _ScoreProfiles.AsReadOnly());
			string name = Profile.MakeNameFromFile(scoreProfileFile, _ScoreProfiles.AsReadOnly());
			ScoreProfile newProfile = new ScoreProfile(this);
			CaldeviaInterop.LoadScoreProfile(newProfile, scoreProfileFile, this);
			newProfile.ThrowIfSameID<ScoreProfile>(scoreProfileFile, _ScoreProfiles.AsReadOnly());
			newProfile.Name = name;
            newProfile._File = scoreProfileFile;
			// The insert runs the ownership, duplicate and read-only checks after the file has
			// been read.
			InsertScoreProfile(_ScoreProfiles.Count, newProfile);

			return newProfile;
		}


        ///<summary>Loads the specified profile and adds the said profile to this application instance.
		///</summary>
        ///<exception cref="ArgumentNullException">profileFile parameter is null</exception>
        ///<exception cref="ArgumentException">profileFile parameter is an empty string</exception>
		///<exception cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.ApplicationDefinitionException">Thrown 
		/// when file does not exist.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same ID already present
		/// on application.</exception>
		///<exception cref="System.InvalidOperationException">Thrown when profile with same name already present
		/// on application.</exception>
        public T LoadProfile<T>(string profileFile) where T : Profile
		{
			Profile profile;
			// As in LoadProfiles, only the three exact profile types are accepted, and the result
			// is cast back with as.
			if (typeof(T) == typeof(EditProfile))
			{
				profile = LoadEditProfile(profileFile);
			}
			else if (typeof(T) == typeof(ConversionProfile))
			{
				profile = LoadConversionProfile(profileFile);
			}
			else if (typeof(T) == typeof(ScoreProfile))
			{
				profile = LoadScoreProfile(profileFile);
			}
			else
			{
				throw new InternalException("LoadProfile");
			}

			return profile as T;
		}


		///<summary> Specifies how complete pages and/or sheets are identified (FIND.EXE).
		///</summary>
		///<exception cref="System.InvalidOperationException">Thrown when application is set to read only but this property is changed.</exception>
		[DefaultValue(FormIdMatching.Normal)]
		public FormIdMatching FormIdMatching
		{
			get { return _FormIdMatching; }
			set 
			{
				// must be one of our defined enum values.
				if (! Enum.IsDefined(typeof(FormIdMatching), value))
				{
					// An enum value cast from an undefined integer, such as (FormIdMatching)99, is
					// rejected before the read-only check.
					throw new InvalidEnumArgumentException("value", (int)value, 
						typeof(FormIdMatching));
				}
				else
				{
					CheckReadOnly();
					_FormIdMatching = value;
				}                
			}
		}
		///<summary>Form id matching (aka form id positions)
		///</summary>
        private FormIdMatching _FormIdMatching;

		///<summary>Gets the length of each record.
		///</summary>
		public int RecordLength
		{
			get
			{
				// This is the length of the longest record, not the sum over all records. Example:
				// one record with fields of 10 and 5 and another with a single field of 20 gives
				// 20, and no records gives 0.
				int max = 0;
                foreach(Record record in _Records.AsReadOnly())
				{
					int total = 0;
                    foreach(Field field in record._Fields)
					{
						total += field.Length;
					}
					max = Math.Max(max,total);
				}
                return max;                             
			}
		}
		
		///<summary>Finds a compatible translate table from among the built-in and user defined tables.
		/// This is a work-alike to the corresponding method on TranslateTable.
		///</summary>
		///<param name="translateTable">A translate table.</param>
		///<returns>null, or the first compatible translate table.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TranslateTable FindEquivalent(TranslateTable translateTable)
		{
			if (translateTable != null)
			{
				// Tables are compared on Omit, Multiple, the system flag, the choice count and
				// then each choice position by position. The first match in collection order is
				// returned.
				foreach(TranslateTable equivTable in _TranslateTables.AsReadOnly())
				{
					// Skip non-equal translates
					if (equivTable.Omit == translateTable.Omit && 
						equivTable.Multiple == translateTable.Multiple && 
						equivTable.Choices != null && 						
						equivTable.Choices.Count == translateTable.Choices.Count &&
						equivTable.IsSystemTranslate == translateTable.IsSystemTranslate)
					{
						for (int i =0; i < equivTable.Choices.Count; i++)
						{
							if (equivTable.Choices[i] != translateTable.Choices[i])
							{	// choice mismatch, no need to keep comparing with current equiv
								break;
							}

							// The return is reached only on the last index, so tables with zero
							// choices never match and the method yields null for them.
							if (i == equivTable.Choices.Count-1)
							{	// At end of choice list and they all matched
								return equivTable;
							}

						}
					}
				}
			}
			return null;
		}

		
		///<summary>Called by the public Dispose method and the Finalize method.
		///</summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			// Explicit disposal still honors outstanding references: with a positive _HandleCount
			// the handle stays allocated. The finalizer path instead zeroes the count and forces
			// the release, because no caller remains to release it later.
			if (disposing)
			{
				// Releases the handle
				ReleaseHandleOnDispose();
			}
			else
			{
				// Finalizer doing damage control
				ForceReleaseHandle();
			}
		}
		
	
		///<summary>Releases the local unmanaged handle to the SDK.
		///</summary>
		public void Dispose()
		{
			Dispose(true);
			// After explicit disposal the finalizer is suppressed, so the forced release in
			// Dispose(false) does not run for this instance.
			GC.SuppressFinalize(this);
		}        

		///<summary>Member override for destructor calling finalizer
		///</summary>
		~Application()
		{
			// This runs only when Dispose was never called, and it takes the forced-release
			// branch.
			Dispose(false);
		}
	}
}
