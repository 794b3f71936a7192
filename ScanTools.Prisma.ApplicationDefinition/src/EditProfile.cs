/*
 * Keeps an ordered list of edit rules tied to one Application and checks every rule as it is
 * inserted. Each rule's document must belong to the application, and its field and optional print
 * field must belong to that document's record. Validation checks the application first and then
 * each rule, wrapping failures in ApplicationDefinitionException. A native handle is obtained
 * lazily through CaldeviaInterop after taking a handle reference on the application, and
 * ReleaseHandle, Unload and Dispose give both back. SaveToFile checks the target directory and
 * validates the profile before writing through interop, then updates Name and _File.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Text;


namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Represents full in-memory object model of Prisma edit profile.
	/// </summary>
	[DebuggerDisplay("EditRules.Count={EditRules.Count}")]
	public sealed class EditProfile : Profile, IDisposable
	{
		/// <summary>
		/// Order matters: InsertEditRule places rules by index, and AppendDescriptionTo prints a
		/// document heading whenever consecutive rules change document.
		/// </summary>
		private List<EditRule>	_EditRules;

		#region File Extension

		/// <summary>
		/// Prisma Edit Profile file extension.
		/// </summary>
		public static readonly string	FileExtension	= ".CaldeviaEdtPrf";
		#endregion

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<EditRule> EditRules
		{
			// AsReadOnly wraps the live list rather than copying it, so callers cannot modify it
			// but do see later inserts and removals.
			get { return _EditRules.AsReadOnly(); }
		}

		public override string Name
		{
			// Only a setter is overridden here; it is internal so outside callers cannot rename
			// the profile, while SaveToFile sets it from the saved file name.
			internal set { _Name = value; }
		}

		#endregion

		#region Constructor

		private void	Init()
		{
			_EditRules	= new List<EditRule>();
		}

		#endregion

		#region Private Fields

		/// <summary>
		/// IntPtr.Zero means no native handle is held; GetHandle and ReleaseHandle both test
		/// against it.
		/// </summary>
		private IntPtr	_Handle	= IntPtr.Zero;

		#endregion

		#region Constructor

		/// <summary>
		/// The profile starts with an empty rule list; rules are added only through InsertEditRule,
		/// directly or via AddEditRule and NewEditRule.
		/// </summary>
		internal EditProfile(Application application)
			: base(application)
		{
			_EditRules	= new List<EditRule>();
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Both dispose paths do the same work: Unload releases the native handle and the
		/// application's handle reference.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void	DisposeManaged()
		{
			Unload();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void	DisposeUnmanaged()
		{
			Unload();
		}
		#endregion

		#region Validation

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void	ValidateEditProfileFile(string value)
		{
			// Whitespace-only strings are rejected as well as null and empty.
			if (String.IsNullOrWhiteSpace(value))
				throw new ArgumentException("editProfileFile cannot be null or empty string.");

			// File.Exists returns false rather than throwing for invalid or overlong paths, which
			// is why one message covers both cases.
			if (!System.IO.File.Exists(value))
				throw new ApplicationDefinitionException("Edit Profile file not found or path too long.");
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void	Validate()
		{
			if (_Application == null)
				throw new InvalidOperationException("Edit profile must be associated with an application.");

			// The index is raised before editRule.Validate runs, so the reported number depends on
			// which check fails. Example: for the rule at position 2, an application mismatch
			// reports 2, while a failure inside its own Validate reports 3.
			int	index	= 0;

			try
			{
				foreach (EditRule editRule in _EditRules)
				{
					Application	app	= editRule._Application;

					// Compares references, so a rule detached by RemoveEditRule or ClearEditRules
					// (application null) also fails here.
					if (_Application != app)
						throw new InvalidOperationException("Edit rule is associated with another application.");
				
					++index;

					editRule.Validate();
				}
			}
			catch (Exception e)
			{
				throw new ApplicationDefinitionException(
						$"Edit profile validation error in edit rule {index}.", e);
			}
			catch
			{
				throw new ApplicationDefinitionException(
						$"Edit profile validation error in edit rule {index}.");
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	ValidateProfile()
		{
			if (_Application == null)
				throw new InvalidOperationException("Edit profile must be associated with an application.");

			try
			{
				// The application is checked before the rules, so rule errors are only reported
				// against an application that validated.
				_Application.Validate();
			}
			catch (Exception e)
			{
				throw new ApplicationDefinitionException(
						"Edit profile is associated with an application that is incomplete and/or invalid.", e);
			}
			catch
			{
				throw new ApplicationDefinitionException(
						"Edit profile is associated with an application that is incomplete and/or invalid.");
			}

			Validate();
		}

		#endregion

		#region Descriptions

		internal sealed override void	AppendDescriptionTo(StringBuilder desc)
		{
			desc.Append($"Edit Profile File Name: {Name}");
			desc.AppendLine();

			// Dereferences _Application without a null check, so a description requires the
			// profile to be attached to an application.
			desc.Append($"Application: {_Application.AppNumber} - {_Application.Name}");
			desc.AppendLine();

			string	currDocumentName	= null;

			foreach (EditRule editRule in _EditRules.AsReadOnly())
			{
				// Rules on Header fields are left out of the description entirely.
				if (editRule.Field.DataType == FieldType.Header)
					continue;

				// A heading is written each time the document name differs from the last printed
				// one. A document whose rules are interleaved with another's therefore gets more
				// than one heading, and a blank name reprints the heading for every rule.
				if (String.IsNullOrWhiteSpace(currDocumentName)
						|| editRule.DocumentName != currDocumentName)
				{
					currDocumentName	= editRule.DocumentName;

					// The number is the document's position in the application plus one; the
					// second document prints as "2)". A document not in the list would print as 0.
					desc.Append($"\tDocument: {_Application.Documents.IndexOf(editRule.Document) + 1}) {currDocumentName}");
					desc.AppendLine();
				}

				editRule.AppendDescriptionTo(desc);
			}
		}
		#endregion

		#region ToString

		public sealed override string	ToString()
		{
			return $"EditRules.Count={_EditRules.Count}";
		}

		#endregion

		#region Interop Handles

		/// <summary>
		/// The first successful call adds a reference on the application and caches the native
		/// handle. Later calls return the cached handle without adding references. With no
		/// application, Zero is returned and nothing is acquired.
		/// </summary>
		internal IntPtr	GetHandle()
		{
			if (_Handle == IntPtr.Zero)
			{
				Application	app	= _Application;

				if (app != null)
				{
					app.AddHandleReference();

					IntPtr	handle = _Application.GetHandle();
					_Handle = CaldeviaInterop.GetEditProfileHandle(this, handle);
				}
			}

			return _Handle;
		}

		internal void	ReleaseHandle()
		{
			// Does nothing when no handle is held. Otherwise it resets the field before dropping
			// the application's reference, so repeated calls release only once.
			if (_Handle != IntPtr.Zero)
			{
				CaldeviaInterop.ReleaseEditProfileHandle(_Handle);
				_Handle = IntPtr.Zero;
				_Application.ReleaseHandleReference();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected sealed override void	Unload()
		{
			ReleaseHandle();
		}
		#endregion

		#region Edit Rules

		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="InvalidOperationException"></exception>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	AddEditRule(EditRule editRule)
		{
			// Appending goes through InsertEditRule at index Count, so every insertion check
			// applies here too.
			ReadOnlyCollection<EditRule>	editRules	= _EditRules.AsReadOnly();

			InsertEditRule(editRules.Count, editRule);
		}

		/// <exception cref="InvalidOperationException"></exception>		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	ClearEditRules()
		{
			CheckReadOnly();

			// Each rule is detached from the application before the list is emptied, so it fails
			// the application check if it is validated through another profile.
			foreach (EditRule editRule in _EditRules)
				editRule._Application	= null;

			_EditRules.Clear();
		}

		/// <summary>
		/// Creates edit rule object bound to edit profile (must not exist within the application) and with required properties assigned to default values based on field.
		/// </summary>
		/// <param name="document">Document object defined within the application object.</param>
		/// <param name="field">Field object (document must have record).</param>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EditRule	CreateEditRule(Document document, Field field)
		{
			if (document == null)
				throw new ArgumentNullException("document");

			if (field == null)
				throw new ArgumentNullException("field");

			// The rule is built but not added; the caller must still pass it to AddEditRule or
			// InsertEditRule, as NewEditRule does.
			Application	application	= _Application;

			if (application == null)
				throw new InvalidOperationException("Edit profile must be associated with an application before creating edit rule.");

			if (!application.Documents.Contains(document))
				throw new ArgumentException("Document must belong to the application.");

			if (document.Record == null)
				throw new InvalidOperationException("Record for document must be specified.");

			if (!document.Record._Fields.Contains(field))
				throw new InvalidOperationException("Field must belong to the record for document.");

			// Any existing PartialEdit rule for the same document and field is ignored here.
			// InsertEditRule is stricter and allows a duplicate only when both rules are
			// PartialEdit.
			foreach (EditRule editRule in _EditRules)
				if (editRule.Document == document && editRule.EditRuleType != EditRuleType.PartialEdit && field == editRule.Field)
					throw new InvalidOperationException("Edit rule already exists for field.");

			CheckReadOnly();

			EditRule editRuleNew	= new EditRule(_Application, this, document, field);

			// Default completeness comes from the field type. Example: a Date field gets Complete,
			// while any type not listed gets LeftJustified.
			switch (field.DataType)
			{
			// no completeness edit
			case FieldType.OneDigitItem:
				editRuleNew.Completeness	= EditCompleteness.NoCompletenessEdit;
				break;

			// left-justified
			case FieldType.TwoDigitItem:
				editRuleNew.Completeness	= EditCompleteness.LeftJustified;
				break;

			// completed
			case FieldType.Date:
				editRuleNew.Completeness	= EditCompleteness.Complete;
				break;

			// no multiple marks
			case FieldType.Alphanumeric:
				editRuleNew.Completeness	= EditCompleteness.NoMultipleMarks;
				break;

			case FieldType.Header:
				editRuleNew.Completeness	= EditCompleteness.NoCompletenessEdit;
				break;

			// left-justified
			default:
				editRuleNew.Completeness	= EditCompleteness.LeftJustified;
				break;
			}

			return editRuleNew;
		}

		/// <param name="indexAt">Zero-based index to insert; zero inserts at beginning, {EditRules.Count} inserts at end.</param>
		/// <param name="editRule">EditRule object.</param>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentOutOfRangeException"></exception>		
		/// <exception cref="InvalidOperationException"></exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void InsertEditRule(int indexAt, EditRule editRule)
		{
			if (editRule == null)
				throw new ArgumentNullException("editRule");

			// The valid range is 0 through Count inclusive. With 3 rules, index 3 appends and
			// index 4 throws.
			if (indexAt < 0 || indexAt > _EditRules.Count)
				throw new ArgumentOutOfRangeException("indexAt", indexAt, String.Format(Application.FormatProvider, "indexAt argument must be greater than or equal to 0 and less than {0}.", _EditRules.Count));

			if (_EditRules.IndexOf(editRule) >= 0)
				throw new InvalidOperationException("Edit rule is already present within the edit profile.");

			// A rule made by CreateEditRule already names this profile, so it passes this check.
			if (editRule.EditProfile != null && editRule.EditProfile != this)
				throw new InvalidOperationException("Edit rule is associated with another edit profile.");

			if (editRule.Document == null)
				throw new InvalidOperationException("Document in edit rule must be specified.");

			if (_Application == null)
				throw new InvalidOperationException("Edit profile must be associated with an application before adding an edit rule.");

			if (!_Application.Documents.Contains(editRule.Document))
				throw new InvalidOperationException("Document in edit rule must belong to the application.");

			Application	app	= editRule._Application;

			if (app != null && app != _Application)
				throw new InvalidOperationException("Edit rule is associated with another application.");

			if (editRule.Document.Record == null)
				throw new InvalidOperationException("Record for document in edit rule must be specified.");

			if (editRule.Field == null)
				throw new InvalidOperationException("Field in edit rule must be specified.");

			if (!editRule.Document.Record._Fields.Contains(editRule.Field))
				throw new InvalidOperationException("Field must belong to record for document in edit rule.");

			// The same document and field may appear more than once only when both the new rule
			// and the existing one are PartialEdit.
			foreach (EditRule er in _EditRules)
				if (editRule.Document == er.Document && editRule.Field == er.Field
						&& !(editRule.EditRuleType == EditRuleType.PartialEdit
						&& er.EditRuleType == EditRuleType.PartialEdit))
					throw new InvalidOperationException("Edit rule already exists for field.");

			// The print field is optional, but when set it must come from the same record as the
			// field.
			if (editRule.PrintField != null
					&& !editRule.Document.Record._Fields.Contains(editRule.PrintField))
				throw new InvalidOperationException("Print field must belong to record for document in edit rule.");

			CheckReadOnly();

			// The rule is bound only after every check and CheckReadOnly pass, so a rejected rule
			// keeps its previous associations.
			editRule._Application	= _Application;
			editRule.EditProfile	= this;

			_EditRules.Insert(indexAt, editRule);
		}

		/// <param name="document">Document object defined within the application object.</param>
		/// <param name="field">Field object (document must have record).</param>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EditRule	NewEditRule(Document document, Field field)
		{
			EditRule	editRule	= CreateEditRule(document, field);

			AddEditRule(editRule);

			return editRule;
		}

		/// <summary>
		/// Removes edit rule and does not assigned edit rule to edit profile.
		/// </summary>
		/// <param name="editRule">EditRule object.</param>
		/// <exception cref="ArgumentNullException"></exception>
		/// <exception cref="InvalidOperationException"></exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	RemoveEditRule(EditRule editRule)
		{
			if (editRule == null)
				throw new ArgumentNullException("editRule");

			// A rule not in this profile is rejected rather than silently ignored.
			if (_EditRules.IndexOf(editRule) < 0)
				throw new InvalidOperationException("Edit rule was not found within the edit profile.");

			CheckReadOnly();

			_EditRules.Remove(editRule);
			// Both links are cleared after removal, so the rule can later be inserted into another
			// profile.
			editRule.EditProfile	= null;
			editRule._Application	= null;
		}
		#endregion

		#region Save

		/// <exception cref="ArgumentException"></exception>
		/// <exception cref="ApplicationDefinitionException"></exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void	SaveToFile(string editProfileFile)
		{
			if (String.IsNullOrWhiteSpace(editProfileFile))
				throw new ArgumentException("editProfileFile cannot be null or empty string.");

			string	editProfilePath	= null;

			try
			{
				// The full path is used only to find and check the directory. SaveEditProfile
				// still receives the string exactly as the caller passed it.
				editProfilePath	= Path.GetFullPath(editProfileFile);
			}
			catch (Exception e)
			{
				throw new ApplicationDefinitionException("Unable to get full path for file.", e);
			}

			if (String.IsNullOrEmpty(editProfilePath))
				throw new ApplicationDefinitionException("Unable to get full path for file.");

			try
			{
				editProfilePath	= Path.GetDirectoryName(editProfilePath);
			}
			catch (Exception e)
			{
				throw new ApplicationDefinitionException("Unable to get directory for file.", e);
			}

			if (String.IsNullOrEmpty(editProfilePath))
				throw new ApplicationDefinitionException("Unable to get directory for file.");

			// Only the directory must exist; the file itself is created or overwritten by the
			// save.
			if (!Directory.Exists(editProfilePath))
				throw new ApplicationDefinitionException(String.Format(Application.FormatProvider, "Directory not found for '{0}'.", editProfilePath));

			// Validation runs before anything is written, so an invalid profile or application
			// never reaches SaveEditProfile.
			ValidateProfile();

			try
			{
				CaldeviaInterop.SaveEditProfile(this, editProfileFile);
				// Name and _File change only after SaveEditProfile returns without throwing.
				// Saving "Claims.CaldeviaEdtPrf" sets Name to "Claims".
				Name	= Path.GetFileNameWithoutExtension(editProfileFile);
				// Stores the path as passed, which may be relative, not the resolved full path.
				_File	= editProfileFile;
			}
			catch (Exception e)
			{
				throw new ApplicationDefinitionException("SaveEditProfile Error", e);
			}
			catch
			{
				throw new ApplicationDefinitionException("SaveEditProfile Error");
			}
		}
		#endregion

		#region IDisposable

		/// <exclude/>
		[HandleProcessCorruptedStateExceptions]
		protected void	Dispose(bool disposing)
		{
			if (disposing)
				DisposeManaged();
			else
				DisposeUnmanaged();
		}

		#endregion

		#region IDisposable Members

		public void	Dispose()
		{
			// Dispose(bool disposing) executes in two distinct scenarios.
			// If disposing equals true, the method has been called directly
			// or indirectly by a user's code. Managed and unmanaged resources
			// can be disposed.
			// If disposing equals false, the method has been called by the
			// runtime from inside the finalizer and you should not reference
			// other objects. Only unmanaged resources can be disposed.
			Dispose(true);

			// This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
