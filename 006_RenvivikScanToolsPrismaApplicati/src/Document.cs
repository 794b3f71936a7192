using System;
using System.Collections.Generic;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// A document of the application: its record and the sheets that carry it.
	/// </summary>
	public sealed class Document : ApplicationElement
	{
		private Record _Record;
		internal List<Sheet> Sheets = new List<Sheet>();

		internal Document(Application application) : base(application)
		{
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
