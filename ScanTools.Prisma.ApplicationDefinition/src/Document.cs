using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// A document of the application: its record and the sheets that carry it.
	/// </summary>
	public sealed class Document : ApplicationElement
	{
		public static readonly int MaxSheets = 16;

		private Record _Record;
		internal List<Sheet> _Sheets = new List<Sheet>();

		public System.Collections.ObjectModel.ReadOnlyCollection<Sheet> Sheets { get { return _Sheets.AsReadOnly(); } }

		internal Document(Application application) : base(application)
		{
		}

		public static int MaxName { get { return CaldeviaInterop.MaxFieldName; } }

		/// <summary>
		/// A document name becomes a table name, so it can't hold the characters a field name
		/// can't.
		/// </summary>
		public static char[] GetInvalidNameChars() { return Field.GetInvalidNameChars(); }

		public static bool IsValidName(string name)
		{
			return !string.IsNullOrWhiteSpace(name) && name.Length <= MaxName && name.IndexOfAny(GetInvalidNameChars()) < 0;
		}

		public Record Record
		{
			get { return _Record; }
			internal set
			{
				CheckReadOnly();
				_Record = value;
			}
		}

		public string RecordName { get { return _Record != null ? _Record.Name : string.Empty; } }

		public BookletSequence BookletSequence { get; internal set; }
		public bool ClipSheetsOnEdit { get; internal set; }
		public bool SuppressDataOutput { get; internal set; }

		internal Sheet CreateSheet()
		{
			CheckReadOnly();
			return new Sheet(_Application, this);
		}

		internal Sheet NewSheet()
		{
			Sheet sheet = CreateSheet();
			AddSheet(sheet);
			return sheet;
		}

		internal void AddSheet(Sheet sheet)
		{
			if (sheet == null)
				throw new ArgumentNullException("sheet");
			CheckReadOnly();
			if (Sheets.Count >= MaxSheets)
				throw new ApplicationDefinitionException(string.Format("Document {0} holds at most {1} sheets.", _Name, MaxSheets));
			if (_Application != null)
				_Application.CheckInsertSheet(sheet);
			sheet._Document = this;
			_Sheets.Add(sheet);
		}

		/// <summary>
		/// The grids that fill the field, sheet by sheet, in the order they fill it.
		/// </summary>
		private IEnumerable<Grid> GridsOf(Field field)
		{
			return Sheets.SelectMany(s => s.get_Grids(field)).OrderBy(g => g.StartingPositionOnLoad);
		}

		/// <summary>
		/// The field's grid at the index (0-based), or null.
		/// </summary>
		internal Grid GetGridAt(Field field, int index)
		{
			return GridsOf(field).Skip(index).FirstOrDefault();
		}

		/// <summary>
		/// The grid that holds the character at the offset within the field, or null.
		/// </summary>
		internal T GetGrid<T>(Field field, int charOffsetInField) where T : Grid
		{
			int start = 0;
			foreach (Grid grid in GridsOf(field))
			{
				if (charOffsetInField >= start && charOffsetInField < start + grid.DataLength)
					return grid as T;
				start += grid.DataLength;
			}
			return null;
		}

		/// <summary>
		/// Index in the document's data of the field's first character, plus the offset.
		/// </summary>
		internal int StartIndexOfField(Field field, int charOffsetInField = 0)
		{
			return _Record.StartPosition(field) + charOffsetInField;
		}

		/// <summary>
		/// True when any sheet has no timing marks on either side.
		/// </summary>
		internal bool HasSheetWithNoTimingMarks()
		{
			foreach (Sheet sheet in Sheets)
			{
				if (sheet.Front.TimingMarkCount == 0 && sheet.Back.TimingMarkCount == 0)
					return true;
			}
			return false;
		}

		public override void Validate()
		{
			if (_Application == null)
				throw new InvalidOperationException("Document must be associated with an application.");
			if (string.IsNullOrWhiteSpace(_Name))
				throw new ApplicationDefinitionException("Document name cannot be null or empty string.");
			if (_Record == null)
				throw new InvalidOperationException(string.Format("Document {0} has no record.", _Name));
			if (!_Application.Records.Contains(_Record))
				throw new InvalidOperationException(string.Format("Record of document {0} is not associated with application.", _Name));
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("Document: {0}\tRecord: {1}\tSheets: {2}", _Name, _Record != null ? _Record.Name : string.Empty, Sheets.Count);
			desc.AppendLine();
			foreach (Sheet sheet in Sheets)
			{
				sheet.AppendDescriptionTo(desc);
			}
		}
	}
}
