using System;
using System.Collections.Generic;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// One side of a sheet, with the number of its timing marks.
	/// </summary>
	public sealed class Side
	{
		internal Side(Sheet sheet, SideOfSheet sideOfSheet)
		{
			Sheet = sheet;
			SideOfSheet = sideOfSheet;
		}

		public Sheet Sheet { get; }
		public SideOfSheet SideOfSheet { get; }
		public int TimingMarkCount { get; internal set; }
	}

	/// <summary>
	/// A sheet of a document: its form IDs, its two sides and its grids.
	/// </summary>
	public sealed class Sheet : ApplicationElement
	{
		internal Document _Document;
		internal List<Grid> Grids = new List<Grid>();
		internal List<FormId> FormIds = new List<FormId>();

		internal Sheet(Application application, Document document) : base(application)
		{
			_Document = document;
			Front = new Side(this, SideOfSheet.Front);
			Back = new Side(this, SideOfSheet.Back);
		}

		public Document Document { get { return _Document; } }
		public Side Front { get; }
		public Side Back { get; }

		/// <summary>
		/// Two sheets can't be told apart by the scanner when they carry the same set of form IDs.
		/// </summary>
		internal bool MatchesFormIds(Sheet other)
		{
			if (other == null || FormIds.Count != other.FormIds.Count)
				return false;
			foreach (FormId id in FormIds)
			{
				if (!other.FormIds.Contains(id))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Moves the length of a resolved grid from the field it leaves to the field it gets.
		/// </summary>
		internal void UpdateResolvedGridAutoLength(Grid grid, Field newField, Field oldField, int length)
		{
			if (oldField != null)
				oldField.LengthInDocument = Math.Max(0, oldField.LengthInDocument - length);
			if (newField != null)
				newField.LengthInDocument = newField.LengthInDocument + length;
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("\tSheet: {0}\tTiming marks: {1}/{2}\tGrids: {3}", _Name, Front.TimingMarkCount, Back.TimingMarkCount, Grids.Count);
			desc.AppendLine();
		}
	}
}
