using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
	/// <summary>
	/// represents a document
	/// </summary>
	public partial class Document : IDisposable
	{
		#region Private Fields
		internal EditProfile _EditProfile = null;
		internal IntPtr _impl;
		internal OleDbConnection _Connection;
		internal string _IcrFile;
		internal IntPtr DocContext;
		internal ClipFile _clipFile;
		internal Renvivik.ScanTools.Prisma.ApplicationDefinition.Document _DocDefinition;
		internal bool _IsDirty;
		internal string _ConvertedDataRecord;
		internal string _SQLDocument;
		internal string _SQLSimpleDocument;
		internal string _SQLArchiveIndices;
		internal string _SQLSimpleArchiveIndices;
		#endregion Private Fields

		#region Internal Properties
		internal EditProfile EditProfile
		{
			get { return this._EditProfile; }
			set { this._EditProfile = value; }
		}
		#endregion Internal Properties

		#region public document methods
		/// <summary>
		/// Applies the given <see cref="EditProfile"/> to the Document without changing the original.
		/// </summary>
		/// <returns>a list of <see cref="EditError"/>s</returns>
		/// <exception cref="ArgumentException">
		/// <para>When the edit profile references a different Document.</para>
		/// <para>Or when an invalid edit ordinal is encountered.</para>
		/// </exception>
		public IList<EditError> ApplyEditProfile()
		{
			OleDbDataReader reader;
			var retVal = new List<EditError>();

			var profile = _EditProfile;
			// With no profile assigned, no query runs and the result is an empty list.
			if (profile == null)
			{
				return retVal;
			}

			var rules = profile.EditRules;
			EditError error;
			EditRule rule;
			int sheetOrdinal;
			int multiples,
					omits,
					failureMode,
					editOrdinal;

			Renvivik.ScanTools.Prisma.ApplicationDefinition.Document thisDef;

			string
				message;

			var factory = new EditErrorFactory();

			//no parameters
			using (var cmd = new OleDbCommand(SQLEditFailures, this._Connection))
			using (reader = cmd.ExecuteReader())
			{

				// Each row of the edit-failure query becomes one EditError, in the order the reader
				// returns them. When no rows come back, the result is an empty list.
				if (reader.Read())
				{
					do
					{
						message = reader.GetString(reader.GetOrdinal("Message"));
						var value = reader.GetString(reader.GetOrdinal("Value"));
						failureMode = reader.GetInt32(reader.GetOrdinal("FailureMode"));
						omits = reader.GetInt32(reader.GetOrdinal("Omits"));
						multiples = reader.GetInt32(reader.GetOrdinal("Multiples"));
						editOrdinal = reader.GetInt32(reader.GetOrdinal("Edit Ordinal"));
						// Edit ordinals are 1-based, so the highest valid ordinal equals rules.Count.
						// For example, with 5 rules, ordinal 5 maps to rules[4] and ordinal 6 is
						// rejected.
						if(editOrdinal > rules.Count)
						{
							throw new ArgumentException("Invalid edit ordinal. Are you using the correct edit profile?", "editProfile");
						}
						// Converts the 1-based ordinal from the failure row to the 0-based list index.
						rule = rules[editOrdinal - 1];
						thisDef = this._DocDefinition;
						// Every failing rule must belong to this document's definition. A profile
						// built for another document is rejected on the first row, before any error is
						// added.
						if(rule.Document != thisDef)
						{
							throw new ArgumentException("Does not reference this document!", "editProfile");
						}
						sheetOrdinal = reader.GetInt32(reader.GetOrdinal("Sheet Number"));
						// The FailureMode integer is cast straight to EditErrorCode, so the stored
						// codes and the enum values must match.
						error = factory.MakeEditError(rule, sheetOrdinal, (EditErrorCode)failureMode, message, value, omits, multiples);
						retVal.Add(error);

					}
					while (reader.Read());
				}
			}
			return retVal;
		}

		internal Document(IntPtr _impl)
		{
			this._impl = _impl;
			this._IsDirty = false;

			// The SQL and record strings start empty rather than null, so their getters never
			// return null before they are assigned.
			this._ConvertedDataRecord = string.Empty;
			this._SQLDocument = string.Empty;
			this._SQLSimpleDocument = string.Empty;
			this._SQLArchiveIndices = string.Empty;
			this._SQLSimpleArchiveIndices = string.Empty;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void ReleaseResources()
		{
			// Closing the connection and deleting the ICR file sit in separate try blocks, so a
			// failed close still lets the file be removed. Failures are only written to the
			// console and never rethrown.
			try
			{
				if (this._Connection != null)
				{
					this._Connection.Close();
				}
			}
			catch (Exception ex)
			{ 
				System.Console.WriteLine(ex.Message);
			}
			finally
			{ }

			try
			{
				if (!string.IsNullOrWhiteSpace(this._IcrFile))
				{
					if (System.IO.File.Exists(this._IcrFile))
					{
						System.IO.File.Delete(this._IcrFile);
					}
				}
			}
			catch (Exception ex)
			{
				System.Console.WriteLine(ex.Message);
			}
			finally { this._IcrFile = null; }
		}//ReleaseResources

		/// <summary>
		/// Releases the resources held by this document.
		/// </summary>
		/// <param name="disposing">true when called from <see cref="Dispose()"/>.</param>
		protected virtual void Dispose(bool disposing)
		{
			// Resources are released only on the explicit Dispose path. A call with false does
			// nothing.
			if (disposing)
			{
				this.ReleaseResources();
			}
		}

		/// <summary>
		/// Releases the resources held by this document.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
		#region properties
		/// <summary>
		/// Gets the Document connection to database.
		/// </summary>
		public OleDbConnection Connection
		{
			get { return this._Connection; }
			internal set { this._Connection = value; }
		}

		/// <exclude/>
		internal void EnsureClipFile()
		{
			// The render methods do not call this. They return null instead of throwing when no
			// clip file is open.
			if (this._clipFile == null)
			{
				throw new InvalidOperationException("Did you forget to call OpenClipFile()?");
			}
		}

		internal int GetSerialNumber()
		{
			// The serial number is stored as text. A non-numeric value, or one outside the Int32
			// range, makes int.Parse throw, and every render method depends on this.
			return int.Parse(this["Serial Number"]);
		}

		/// <summary>
		/// Renders a grid with the given <see cref="Grid"/> name
		/// </summary>
		/// <param name="clipName">Name of the grid to render.</param>
		/// <param name="clipRenderOptions">The clip render options.</param>
		/// <returns>a clip object.</returns>
		/// <remarks>
		/// <para>The given grid is first looked for in the page with the "ActiveFront" </para>
		/// <para> attribute set to true. Should the grid not be found, then the <see cref="Sheet"/> with the </para>
		/// <para> alternate "ActiveFront" attribute setting is than searched for that grid.</para>
		/// </remarks>
		public Clip RenderGrid(string clipName, ClipRenderOptions clipRenderOptions)
		{
			// A missing clip file returns null before any argument is checked, so invalid
			// arguments go unreported in that state.
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(clipName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(clipName));
			}
			if (clipRenderOptions == null)
			{
				throw new ArgumentNullException(nameof(clipRenderOptions));
			}

			// Sheets are searched in definition order and the first matching grid wins. Only
			// ResolvedGrid entries are considered, and names are compared ordinally, ignoring
			// case.
			foreach (var sheet in _DocDefinition.Sheets)
			{
				foreach (var item in sheet.Grids)
				{
					if (item is ResolvedGrid grid)
					{
						if (string.Compare(grid.Name, clipName, StringComparison.OrdinalIgnoreCase) == 0)
						{
							return this._clipFile.GetClip(this.GetSerialNumber(), sheet, grid, clipRenderOptions);
						}
					}
				}
			}

			throw new ArgumentException(string.Format("Resolved grid with Clip Name '{0}' not found in document '{1}'",
				clipName, _DocDefinition.Name), nameof(clipName));
		}

		/// <summary>
		/// Renders a grid with the given <see cref="Grid"/> name
		/// </summary>
		/// <param name="clipName">Name of the grid to render.</param>
		/// <returns>a <see cref="Clip"/> object</returns>
		/// <exception cref="ArgumentException">No grid was found with the specified name.</exception>
		/// <remarks>
		/// <para>The given grid is first looked for in the page with the "ActiveFront" </para>
		/// <para> attribute set to true. Should the grid not be found, then the <see cref="Sheet"/> with the </para>
		/// <para> alternate "ActiveFront" attribute setting is than searched for that grid.</para>
		/// </remarks>
		public Clip RenderGrid(string clipName)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(clipName))
			{
				throw new ArgumentException("Cannot be null or empty", "gridName");
			}

			foreach (var sheet in _DocDefinition.Sheets)
			{
				foreach (var item in sheet.Grids)
				{
					if (item is ResolvedGrid grid)
					{
						if (string.Compare(grid.Name, clipName, StringComparison.OrdinalIgnoreCase) == 0)
						{
							return this._clipFile.GetClip(this.GetSerialNumber(), sheet, grid);
						}
					}
				}
			}

			throw new ArgumentException(string.Format("Resolved grid with Clip Name '{0}' not found in document '{1}'",
				clipName, _DocDefinition.Name), nameof(clipName));
		}

		/// <summary>
		/// Renders the first or only grid that contains the widget for the given <see cref="Field"/>.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="clipRenderOptions">The clip render options.</param>
		/// <returns>a clip object</returns>
		public Clip RenderFirstOrOnlyGridForField(string fieldName, ClipRenderOptions clipRenderOptions)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(fieldName));
			}
			if (clipRenderOptions == null)
			{
				throw new ArgumentNullException(nameof(clipRenderOptions));
			}

			// The first field whose name matches, ignoring case, is used. Which grid is rendered
			// for it is decided by the clip file.
			foreach (var item in this._DocDefinition.Record.Fields)
			{
				if (string.Compare(item.Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					var doc = this._DocDefinition;
					return this._clipFile.GetClip(this.GetSerialNumber(), doc, item, clipRenderOptions);
				}
			}
			throw new ArgumentException(string.Format("Field '{0}' not found in record format '{1}'",
				fieldName, this.Definition.Record.Name), nameof(fieldName));
		}

		/// <summary>
		/// Renders the first or only grid that contains the widget for the given <see cref="Field"/>.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>a clip object</returns>
		public Clip RenderFirstOrOnlyGridForField(string fieldName)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(fieldName));
			}

			foreach (var item in this._DocDefinition.Record.Fields)
			{
				if (string.Compare(item.Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					var doc = this._DocDefinition;
					return this._clipFile.GetClip(this.GetSerialNumber(), doc, item);
				}
			}
			throw new ArgumentException(string.Format("Field '{0}' not found in record format '{1}'",
				fieldName, this.Definition.Record.Name), nameof(fieldName));
		}

		/// <summary>
		/// Renders the first or only grid that contains the widget for the given <see cref="Field"/>,
		/// with the character at the specified offset highlighted.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="charOffsetInField">Specifies the character offset indicating where the string
		/// should be visually highlighted in the rendered grid.
		/// The character is highlighted with a black rectangle, so the offset
		/// value must be non-negative.</param>
		/// <param name="clipRenderOptions">The clip render options.</param>
		/// <returns>a clip object</returns>
		public Clip RenderGridForFieldHighlight(string fieldName, int charOffsetInField, ClipRenderOptions clipRenderOptions)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(fieldName));
			}
			if (clipRenderOptions == null)
			{
				throw new ArgumentNullException(nameof(clipRenderOptions));
			}

			foreach (var item in this._DocDefinition.Record.Fields)
			{
				if (string.Compare(item.Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					var doc = this._DocDefinition;
					// The offset is passed through unchecked. The documented non-negative rule is
					// not enforced here.
					return this._clipFile.GetClip(this.GetSerialNumber(), doc, item, charOffsetInField, clipRenderOptions);
				}
			}
			throw new ArgumentException(string.Format("Field '{0}' not found in record format '{1}'",
				fieldName, this.Definition.Record.Name), nameof(fieldName));
		}

		/// <summary>
		/// Renders the first or only grid that contains the widget for the given <see cref="Field"/>,
		/// with the character at the specified offset highlighted.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <param name="charOffsetInField">Specifies the character offset indicating where the
		/// string should be visually highlighted in the rendered grid.
		/// The character is highlighted with a black rectangle, so the offset
		/// value must be non-negative.</param>
		/// <returns>a clip object</returns>
		public Clip RenderGridForFieldHighlight(string fieldName, int charOffsetInField)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(fieldName));
			}

			foreach (var item in this._DocDefinition.Record.Fields)
			{
				if (string.Compare(item.Name, fieldName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					var doc = this._DocDefinition;
					return this._clipFile.GetClip(this.GetSerialNumber(), doc, item, charOffsetInField);
				}
			}
			throw new ArgumentException(string.Format("Field '{0}' not found in record format '{1}'",
				fieldName, this.Definition.Record.Name), nameof(fieldName));
		}

		/// <summary>
		/// Renders a side with the given <see cref="Sheet"/> clip name given.
		/// </summary>
		/// <param name="clipName">Name of the clip. see <see cref="Page.ClipName"/></param>
		/// <param name="clipRenderOptions">The clip render options.</param>
		/// <returns>a clip object</returns>
		public Clip RenderSide(string clipName, ClipRenderOptions clipRenderOptions)
		{
			if (this._clipFile == null)
			{
				return null;
			}
			if (string.IsNullOrWhiteSpace(clipName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(clipName));
			}
			if (clipRenderOptions == null)
			{
				throw new ArgumentNullException(nameof(clipRenderOptions));
			}

			foreach (var sheet in _DocDefinition.Sheets)
			{
				// The front is checked before the back of each sheet. The caller's clipName, in
				// the caller's casing, is passed on rather than the sheet's own ClipName.
				if (string.Compare(sheet.Front.ClipName, clipName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return this._clipFile.GetClip(this.GetSerialNumber(), clipName, clipRenderOptions);
				}
				if (string.Compare(sheet.Back.ClipName, clipName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return this._clipFile.GetClip(this.GetSerialNumber(), clipName, clipRenderOptions);
				}
			}

			throw new ArgumentException(string.Format("Sheet with Clip Name '{0}' not found in document '{1}'",
				clipName, _DocDefinition.Name), nameof(clipName));
		}
		#endregion properties

		#region public properties
		/// <summary>
		/// Gets the <see cref="Document"/> definition object.
		/// </summary>
		public Renvivik.ScanTools.Prisma.ApplicationDefinition.Document Definition
		{
			get { return this._DocDefinition; }
			internal set { this._DocDefinition = value; }
		}

		/// <summary>
		/// Gets the value of the given <see cref="Field"/>.
		/// </summary>
		/// <param name="fieldName">Name of the field to get.</param>
		/// <returns>a string</returns>
		/// <exception cref="InvalidOperationException">No data connection available.</exception>
		/// <exception cref="ArgumentNullException">fieldName</exception>
		/// <exception cref="ArgumentException">fieldName</exception>
		public string get_FieldValues(string fieldName)
		{
			string retVal;

			if (this._Connection == null)
			{
				throw new InvalidOperationException("No data connection available");
			}
			if (this._DocDefinition == null)
			{
				throw new InvalidOperationException();
			}
			if (fieldName == null)
			{
				throw new ArgumentNullException(nameof(fieldName));
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("Cannot be null or empty", nameof(fieldName));
			}

			// The names "NCS Header" and "CR/LF" are answered without querying the view. They
			// match in any case.
			if (string.Compare(fieldName, "NCS Header", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				// The header is the first 40 characters of the Raw column. This call sits outside
				// the try block, so a Raw value shorter than 40 characters raises
				// ArgumentOutOfRangeException unwrapped.
				return this["Raw"].Substring(0, 40);
			}
			if (string.Compare(fieldName, "CR/LF", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				// CR/LF is a constant line break, not stored data.
				return "\r\n";
			}

			var bAsciiFieldName = string.Compare(fieldName, "ASCII", StringComparison.InvariantCultureIgnoreCase) == 0;
			string sql;
			if (bAsciiFieldName)
			{
				// ASCII is read from the Master table itself rather than from the document's
				// simple view.
				sql = "select [ASCII] from [Master]";
			}
			else
			{
				// A "]" in the field name is doubled so it stays inside the bracketed identifier.
				// For example, "A]B" becomes [A]]B].
				sql = string.Format("select [{0}] from [Simple View of {1}]", fieldName.Replace("]", "]]"), this._DocDefinition.Name);

			}
			try
			{
				using (var cmd = new OleDbCommand(sql, this._Connection))
				{
					var val = cmd.ExecuteScalar();
					// ExecuteScalar returns the first column of the first row. It returns null
					// when the view has no rows, and that null is returned to the caller. A
					// non-string value such as DBNull fails this cast and is reported through the
					// general handler as an internal error.
					retVal = (string)val;
				}
			}
			catch (OleDbException ex)
			{
				throw Engine.ConvertToRuntimeException(string.Format("Unable to get the value for field '{0}'. {1}",
					fieldName, ex.Message), ex);
			}
			catch (Exception ex)
			{
				throw Engine.ConvertToInternalErrorException(string.Format("Internal Exception occurred in Document::FieldValues::get method. See Inner exception for details"),
						ex);
			}
			return retVal;
		}


		/// <summary>
		/// Gets the value of the given <see cref="Field"/> with the zero-based index.
		/// </summary>
		/// <param name="fieldIndex">Index of the field</param>
		/// <returns>a string</returns>
		/// <exception cref="IndexOutOfRangeException">Thrown when fieldIndex is out of bounds of the array.</exception>
		public string get_FieldValues(int fieldIndex)
		{
			var doc = this._DocDefinition;
			if (doc == null)
			{
				throw new InvalidOperationException();
			}
			// The index is zero-based over Record.Fields, valid from 0 to Count - 1. The name
			// found is passed on, so the special names above also apply here.
			if (fieldIndex >= 0 && fieldIndex < doc.Record.Fields.Count)
			{
				return this.get_FieldValues(this._DocDefinition.Record.Fields[fieldIndex].Name);
			}
			throw new IndexOutOfRangeException(
				string.Format("Unable to get the value for the FieldValues[{0}], fieldIndex out of range. ", fieldIndex));
		}

		/// <summary>
		/// Sets the value of the given <see cref="Field"/>.
		/// </summary>
		/// <param name="fieldName">Name of the field to set.</param>
		/// <param name="newValue">new field value.</param>
		public void set_FieldValues(string fieldName, string newValue)
		{
			if (this._Connection == null)
			{
				throw new InvalidOperationException("No data connection available");
			}
			if (this._DocDefinition == null)
			{
				throw new InvalidOperationException();
			}
			if (fieldName == null)
			{
				throw new ArgumentNullException(nameof(fieldName));
			}
			if (string.IsNullOrWhiteSpace(fieldName))
			{
				throw new ArgumentException("fieldName is empty or whitespace");
			}
			// This code covers the case when NCS Header and CR/LF are in the Record Format.
			// The code then falls through to the generic setter.
			if (string.Compare(fieldName, "NCS Header", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				// NCS Header and CR/LF are derived values with no column to write, so any attempt
				// to set them is refused.
				throw new InvalidOperationException(string.Format("Column [{0}] may NOT be written to", fieldName));
			}
			if (string.Compare(fieldName, "CR/LF", StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				throw new InvalidOperationException(string.Format("Column [{0}] may NOT be written to", fieldName));
			}
			string sql;

			var bAsciiFieldName = string.Compare(fieldName, "ASCII", StringComparison.InvariantCultureIgnoreCase) == 0;
			if (bAsciiFieldName)
			{
				// As in the getter, ASCII lives in the Master table and not in the simple view.
				sql = "update [Master] set [ASCII] = ? ";
			}
			else
			{
				sql = string.Format("update [Simple View of {0}] set [{1}] = ? ", this._DocDefinition.Name, fieldName.Replace("]", "]]"));
			}

			// The null check on the value comes after the field-name checks, so a read-only or
			// empty name is reported first.
			if (newValue == null)
			{
				throw new ArgumentNullException(nameof(newValue));
			}

			try
			{
				int result;
				using (var cmd = new OleDbCommand(sql, this._Connection))
				{
					// OleDb binds "?" placeholders by position, so the parameter name has no
					// effect on which value is written.
					cmd.Parameters.AddWithValue("@newValue", newValue);
					result = cmd.ExecuteNonQuery();
				}
				// The update has no WHERE clause, so the target must hold exactly one row. Any
				// other count raises InternalException. That exception is caught by the general
				// handler below and rethrown as an internal error.
				if (result != 1)
				{
					throw new InternalException(string.Format("Operation failed; number of records updated = {0}, expected 1 | Method: Document::FieldValues::set", result));
				}

				// IsDirty is set only after exactly one row was updated.
				this._IsDirty = true;
			}
			catch (OleDbException ex)
			{
				throw Engine.ConvertToRuntimeException(string.Format("Unable to set the value for field '{0}'. {1}",
					fieldName, ex.Message), ex);
			}
			catch (Exception ex)
			{
				throw Engine.ConvertToInternalErrorException(string.Format("Internal Exception occurred in Document::FieldValues::set method. See Inner exception for details"),
						ex);
			}
		}

		/// <summary>
		/// Sets the value of the given <see cref="Field"/> with the zero-based index.
		/// </summary>
		/// <param name="fieldIndex">Index of the field</param>
		/// <param name="newValue">new field value.</param>
		public void set_FieldValues(int fieldIndex, string newValue)
		{
			var doc = this._DocDefinition;
			if (doc == null)
			{
				throw new InvalidOperationException();
			}
			// This uses the same zero-based range as the getter. An out-of-range index throws
			// before any connection or field-name check.
			if (fieldIndex >= 0 && fieldIndex < doc.Record.Fields.Count)
			{
				this.set_FieldValues(this._DocDefinition.Record.Fields[fieldIndex].Name, newValue);
				// Throws OleDBException
			}
			else
			{
				throw new System.IndexOutOfRangeException(string.Format("Unable to set the value for the FieldValues[{0}], fieldIndex out of range. ", fieldIndex));
			}
		}

		/// <summary>
		/// Gets/sets an indicator as to whether a field value was changed in this document.
		/// </summary>
		/// <value>a boolean.</value>
		/// <returns>a boolean</returns>
		public bool IsDirty
		{
			get 
			{
				return _IsDirty;
			}
			internal set
			{
				_IsDirty = value;
			}
		}

		/// <summary>
		/// Gets the value of the given NCS Header Field
		/// </summary>
		/// <param name="field">NCS Header Field to get the value for.</param>
		/// <value>a string.</value>
		/// <returns>a string</returns>
		/// <exception cref="ArgumentOutOfRangeException">field;
		/// Reserved for future use
		/// or
		/// This value is reserved; Obsolete but preserved for compatibility.</exception>
		[IndexerName("NCSHeader")]
		public string this[NCSHeaderFields field] //read only
		{
			get
			{
				switch (field)
				{
					// These three header fields are refused, both here and in
					// get_NCSHeaderFieldName, so the two lists must stay the same.
					case NCSHeaderFields.CRLF:
					case NCSHeaderFields.CheckSum:
					case NCSHeaderFields.OriginalFullFileLength:
						throw new ArgumentOutOfRangeException("field", field, "Obsolete or Reserved for future use.");
				}
				// The enum's description is used as the column name in the master simple view.
				var name = EnumHelper.GetDescription(field);
				return this[name];
			}
		}


		/// <summary>
		/// Gets the value of the NCS Header field with the specified name.
		/// </summary>
		/// <param name="fieldName">Name of the NCS Header Field as in the data.</param>
		/// <value>a single string.</value>
		/// <returns>a single string</returns>
		[IndexerName("NCSHeader")]
		public string this[string fieldName] //read only
		{
			get
			{
				if (this._Connection == null)
				{
					throw new InvalidOperationException("No data connection available");
				}
				if (this._DocDefinition == null)
				{
					throw new InvalidOperationException();
				}
				if (fieldName == null)
				{
					throw new ArgumentNullException(nameof(fieldName));
				}

				if (string.IsNullOrWhiteSpace(fieldName))
				{
					throw new ArgumentException("fieldName is empty or whitespace");
				}

				string retVal;

				// Header fields always come from the simple view of Master, whatever the document
				// definition is. The name is not checked against the record format, so an unknown
				// column surfaces as a database error.
				var sql = string.Format("select [{0}] from [Simple View of {1}]", fieldName.Replace("]", "]]"), "Master");

				try
				{
					using (var cmd = new OleDbCommand(sql, this._Connection))
					{
						var val = cmd.ExecuteScalar();
						retVal = (string)val;
					}
				}
				catch (OleDbException ex)
				{
					throw Engine.ConvertToRuntimeException(string.Format("Unable to get the NCSHeader field '{0}'. {1}",
						fieldName, ex.Message), ex);
				}
				catch (Exception ex)
				{
					throw Engine.ConvertToInternalErrorException(string.Format("Internal Exception occurred in Document::NCSHeader::get method. See Inner exception for details"),
							ex);
				}
				return retVal;
			}
		}

		/// <summary>
		/// Gets the name of the NCS header field from the identifier.
		/// </summary>
		/// <param name="field">The field.</param>
		/// <returns>the name of the field, as a string.</returns>
		/// <exception cref="ArgumentOutOfRangeException">field;
		/// Reserved for future use
		/// or
		/// This value is reserved; Obsolete but preserved for compatibility.</exception>
		public static string get_NCSHeaderFieldName(NCSHeaderFields field)
		{
			// This rejects the same fields as the NCSHeader indexer and maps the rest through the
			// same description lookup.
			switch (field)
			{
				case NCSHeaderFields.CRLF:
				case NCSHeaderFields.CheckSum:
				case NCSHeaderFields.OriginalFullFileLength:
					throw new ArgumentOutOfRangeException("field", field, "Obsolete or Reserved for future use.");
			}
			return EnumHelper.GetDescription(field);
		}

		/// <summary>
		/// Gets the data record in ncs format.
		/// </summary>
		/// <value>a string.</value>
		public string DataRecordInNCSFormat
		{
			get { return this["Raw"]; }
		}


		/// <summary>
		/// Gets the value of the Document ASCII field.
		/// </summary>
		/// <value>string</value>
		/// <exception cref="InvalidOperationException">No data connection available.</exception>
		public string Data
		{
			get
			{
				// Goes through the ASCII special case of the field getter and its error handling.
				return get_FieldValues("ASCII"); // Throws InvalidOperationException, an
					// OleDbException (wrapped in a
					// RuntimeException), and an InternalException
			}
			set
			{
				// Goes through the ASCII special case of the field setter, so a successful write
				// also sets IsDirty.
				set_FieldValues("ASCII", value); 

				// Throws InvalidOperationException, an
				//an OleDbException (wrapped in a RuntimeException), and an InternalException
			}
		}

		/// <summary>
		/// Gets the XML document raw.
		/// </summary>
		/// <value>an XMLDocument.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Xml.XmlDocument XmlDocumentRaw
		{
			get
			{
				// FOR XML RAW is SQL Server syntax, so this needs a provider backed by SQL Server.
				// The result rows are joined into a single string.
				var sql = string.Format("select * from [{0}] for xml {1}", "Master", "raw");

				var retVal = new System.Xml.XmlDocument();
				string xmlString;
				using (var cmd = new OleDbCommand(sql, this._Connection))
				{
					xmlString = ReadChunkedScalar(cmd);
				}
				retVal.LoadXml(xmlString);
				return retVal;
			}
		}
		/// <summary>
		/// Gets the XML document path style.
		/// </summary>
		/// <value>an XMLDocument.</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Xml.XmlDocument XmlDocumentPath
		{
			get
			{
				// FOR XML PATH produces one element per row of the document's simple view.
				var sql = string.Format("select * from [Simple View of {0}] for xml {1}", this._DocDefinition.Name, "path");

				var retVal = new System.Xml.XmlDocument();
				string xmlString;
				using (var cmd = new OleDbCommand(sql, this._Connection))
				{
					xmlString = ReadChunkedScalar(cmd);
				}
				retVal.LoadXml(xmlString);
				return retVal;
			}
		}

		/// <summary>
		/// Gets the json representation of the data using SQL Server object notation (sqljson)
		/// </summary>
		/// <value>a string</value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string DataJson
		{
			get
			{
				// FOR JSON is SQL Server syntax, and the result is returned as the text the server
				// produced.
				var sql = string.Format("select * from [Simple View of {0}] for json", this._DocDefinition.Name);

				using (var cmd = new OleDbCommand(sql, this._Connection))
				{
					var val = ReadChunkedScalar(cmd);
					return val;
				}
			}
		}

		private static string ReadChunkedScalar(OleDbCommand cmd)
		{
			using (var reader = cmd.ExecuteReader())
			{
				System.Text.StringBuilder sb = null;
				while (reader.Read())
				{
					if (sb == null)
					{
						sb = new System.Text.StringBuilder();
					}
					sb.Append((string)reader.GetValue(0));
				}
				return sb == null ? null : sb.ToString();
			}
		}

		/// <summary>
		/// Gets the document's Serial Number field contents.
		/// </summary>
		/// <value>a string.</value>
		public string SerialNumber
		{
			get
			{
				return this["Serial Number"];
			}
		}


		/// <summary>
		/// The Document's NCS formated Data Record
		/// </summary>
		/// <value>a string.</value>
		public string ConvertedDataRecord
		{
			get { return this._ConvertedDataRecord; }
			internal set { this._ConvertedDataRecord = value; }
		}

		/// <summary>
		/// Gets the SQL string used to run stored procedures for document in the archive.
		/// </summary>
		/// <value>a string.</value>
		public string SQLDocument
		{
			get { return this._SQLDocument; }
			internal set { this._SQLDocument = value; }
		}

		/// <summary>
		/// Gets the SQL string used to run stored procedures for document in the archive with simple parameters.
		/// </summary>
		/// <value>a string.</value>
		public string SQLSimpleDocument
		{
			get { return this._SQLSimpleDocument; }
			internal set { this._SQLSimpleDocument = value; }
		}

		/// <summary>
		/// Gets the SQL string used to run stored procedures for document "select-from" directly on archived index table.
		/// </summary>
		/// <value>a string.</value>
		public string SQLArchiveIndices
		{
			get { return this._SQLArchiveIndices; }
			internal set { this._SQLArchiveIndices = value; }
		}

		/// <summary>
		/// Gets the SQL string used to run stored procedures for document "select-from" directly on archived index table with simple parameters.
		/// </summary>
		/// <value>a string.</value>
		public string SQLSimpleArchiveIndices
		{
			get { return this._SQLSimpleArchiveIndices; }
			internal set { this._SQLSimpleArchiveIndices = value; }
		}


		#endregion public properties

		#region public recognition data methods
		/// <summary>
		/// Gets the recognition field data serialized into JSON formatted string.
		/// </summary>
		/// <param name="fieldName">Name of the field to get.</param>
		/// <returns>JSON formatted string</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string RecognitionOutputJson(string fieldName)
		{
			return String.Empty;
		}
		#endregion public recognition data methods




	}//class Document
}//namespace
