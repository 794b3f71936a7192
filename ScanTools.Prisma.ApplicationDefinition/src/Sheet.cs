using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// One side of a sheet: its timing marks, the name its full-page clip gets, its background
	/// image and its dynamic threshold.
	/// </summary>
	public sealed class Side : ApplicationElement
	{
		internal Side(Sheet sheet, SideOfSheet sideOfSheet) : base(sheet.Application)
		{
			Sheet = sheet;
			SideOfSheet = sideOfSheet;
		}

		public Sheet Sheet { get; }
		public SideOfSheet SideOfSheet { get; }
		public int TimingMarkCount { get; internal set; }

		/// <summary>
		/// The name of the side's full-page clip; it is the side's name.
		/// </summary>
		public string ClipName { get { return _Name; } internal set { CheckReadOnly(); _Name = value ?? string.Empty; } }
		public ClipRotation ClipRotation { get; internal set; }
		public DynamicThresholdType DynamicThresholdType { get; internal set; }
		public int ManualGrayscaleThreshold { get; internal set; }
		public int EZDataBiasBarLocation { get; internal set; }
		public string BackgroundImageFile { get; internal set; } = string.Empty;
		public ClipRotation BackgroundImageRotation { get; internal set; }
		public bool BackgroundImageCanUseForMerge { get; internal set; }

		/// <summary>
		/// Cell columns across the paper: 200 thousandths of an inch apart at five to the inch,
		/// 166 otherwise.
		/// </summary>
		public int CellColumnCount
		{
			get
			{
				ReadCellSpacing spacing = Application != null && Application.ImageScannerSettings != null ? Application.ImageScannerSettings.ReadCellSpacing : ReadCellSpacing.SixToInch166;
				bool fiveToInch = spacing == ReadCellSpacing.FiveToInch200 || spacing == ReadCellSpacing.Offset200 || spacing == ReadCellSpacing.LineRead200;
				return Sheet.PaperWidth / (fiveToInch ? 200 : 166);
			}
		}

		/// <summary>
		/// The resolved grids read from this side.
		/// </summary>
		public List<ResolvedGrid> Grids
		{
			get { return Sheet.Grids.OfType<ResolvedGrid>().Where(g => g.SideOfSheet == SideOfSheet).ToList(); }
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("\t\t{0}: {1}\tTiming marks: {2}", SideOfSheet, _Name, TimingMarkCount);
			desc.AppendLine();
		}
	}

	/// <summary>
	/// A sheet of a document: its form IDs, its two sides and its grids.
	/// </summary>
	public sealed class Sheet : ApplicationElement
	{
		public static readonly int MaxTimingMarks = 63;
		public static readonly int MaxGrids = 999;
		public static readonly int MaxHardwareBarcodes = 2;

		internal Document _Document;
		internal List<Grid> _Grids = new List<Grid>();

		public System.Collections.ObjectModel.ReadOnlyCollection<Grid> Grids { get { return _Grids.AsReadOnly(); } }
		internal List<FormId> FormIds = new List<FormId>();
		internal List<MarkLocation> SkewMarks = new List<MarkLocation>();

		internal Sheet(Application application, Document document) : base(application)
		{
			_Document = document;
			Front = new Side(this, SideOfSheet.Front);
			Back = new Side(this, SideOfSheet.Back);
		}

		public Document Document { get { return _Document; } }
		public Side Front { get; }
		public Side Back { get; }

		/// <summary>Paper size in thousandths of an inch.</summary>
		public int PaperWidth { get; internal set; } = 8500;
		public int PaperHeight { get; internal set; } = 11000;
		/// <summary>Expected thickness in mils; 0 leaves it unchecked.</summary>
		public int Thickness { get; internal set; }
		public Stacker? Stacker { get; internal set; }
		public StackerOption StackerOption { get; internal set; }
		public bool RemoveDarkFromBackgroundImages { get; internal set; }
		public int PaperEliminatingDynamicThreshold { get; internal set; }

		public int HardwareBarcodeCount { get { return Grids.OfType<HardwareBarcodeGrid>().Count(); } }

		internal bool HasFormIds() { return FormIds.Count > 0; }

		internal void SetFormIds(IEnumerable<FormId> formIds)
		{
			CheckReadOnly();
			FormIds = new List<FormId>(formIds);
		}

		internal void SetSkewMarks(IEnumerable<MarkLocation> skewMarks)
		{
			CheckReadOnly();
			SkewMarks = new List<MarkLocation>(skewMarks);
		}

		/// <summary>
		/// True when every skew mark lies on its side's timing lines and cell columns (1-based).
		/// </summary>
		internal bool CheckSkewMarks()
		{
			foreach (MarkLocation mark in SkewMarks)
			{
				Side side = mark.SideOfSheet == SideOfSheet.Front ? Front : Back;
				if (mark.TimingLine < 1 || mark.TimingLine > side.TimingMarkCount || mark.CellColumn < 1 || mark.CellColumn > side.CellColumnCount)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The grids that fill the field, in the order of the sheet.
		/// </summary>
		internal List<Grid> get_Grids(Field field)
		{
			return Grids.Where(g => g.Field == field).ToList();
		}

		/// <summary>
		/// Adds the grid at the index, or at the end when the index is negative or past the end.
		/// </summary>
		internal void AddGrid(Grid grid, int index)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			CheckReadOnly();
			if (Grids.Count >= MaxGrids)
				throw new ApplicationDefinitionException(string.Format("A sheet holds at most {0} grids.", MaxGrids));
			if (grid is HardwareBarcodeGrid && HardwareBarcodeCount >= MaxHardwareBarcodes)
				throw new ApplicationDefinitionException(string.Format("A sheet holds at most {0} hardware barcodes.", MaxHardwareBarcodes));
			if (_Application != null)
				_Application.CheckInsertGrid(grid);
			if (index < 0 || index > Grids.Count)
				index = Grids.Count;
			_Grids.Insert(index, grid);
			grid.PhysicalIndexInSheet = index;
		}

		private T InitGrid<T>(T grid, string name, Field field, int length) where T : Grid
		{
			grid.Document = _Document;
			grid.Field = field;
			grid.Name = name;
			if (length > 0)
				grid.DataLength = length;
			return grid;
		}

		internal BarcodeGrid CreateBarcodeGrid(string name, Field field, Region clipRegion, int length)
		{
			BarcodeGrid grid = InitGrid(new BarcodeGrid(_Application, this), name, field, length);
			grid.ClipRegion = clipRegion;
			return grid;
		}

		internal HardwareBarcodeGrid CreateHardwareBarcodeGrid(string name, Field field, int length)
		{
			return InitGrid(new HardwareBarcodeGrid(_Application, this), name, field, length);
		}

		internal RecognitionGrid CreateRecognitionGrid(string name, Field field, int length)
		{
			return InitGrid(new RecognitionGrid(_Application, this), name, field, length);
		}

		internal GrayboxGrid NewGrayboxGrid(string name, Field field, int length)
		{
			GrayboxGrid grid = InitGrid(new GrayboxGrid(_Application, this), name, field, length);
			grid.StartingPositionOnLoad = field.LengthInDocument - grid.DataLength;
			AddGrid(grid, -1);
			return grid;
		}

		internal MarkResponseGrid CreateMarkResponseGrid(string name, Field field)
		{
			return InitGrid(new MarkResponseGrid(_Application, this), name, field, 0);
		}

		internal MarkResponseGrid NewMarkResponseGrid(string name, Field field, MarkResponseRegion evalRegion, Region clipRegion, TranslateTable translateTable, MarkResponseStyle responseStyle, int minSum = 0, int maxSum = 0)
		{
			return NewMarkResponseGrid(name, field, new List<MarkResponseRegion> { evalRegion }, clipRegion, translateTable, responseStyle, minSum, maxSum);
		}

		internal MarkResponseGrid NewMarkResponseGrid(string name, Field field, IList<MarkResponseRegion> evalRegions, Region clipRegion, TranslateTable translateTable, MarkResponseStyle responseStyle, int minSum = 0, int maxSum = 0)
		{
			MarkResponseGrid grid = CreateMarkResponseGrid(name, field);
			grid.StartingPositionOnLoad = field.LengthInDocument;
			grid.ResponseStyle = responseStyle;
			grid.TranslateTable = translateTable;
			grid.SetEvaluationRegions(evalRegions);
			grid.ClipRegion = clipRegion;
			if (maxSum > 0)
			{
				grid.MaxSum = maxSum;
				grid.MinSum = minSum;
			}
			AddGrid(grid, -1);
			return grid;
		}

		internal MarkResponseGrid NewMarkResponseGrid(string name, Field field, IList<MarkResponseRegion> evalRegions, Region clipRegion, int translateTableIndex, MarkResponseStyle responseStyle, int minSum = 0, int maxSum = 0)
		{
			return NewMarkResponseGrid(name, field, evalRegions, clipRegion, _Application.TranslateTables[translateTableIndex], responseStyle, minSum, maxSum);
		}

		internal LiteralGrid NewLiteralGrid(Field field, string text)
		{
			LiteralGrid grid = InitGrid(new LiteralGrid(_Application, this), field.Name, field, 0);
			grid.StartingPositionOnLoad = field.LengthInDocument;
			grid.Text = text;
			field.LengthInDocument += grid.DataLength;
			AddGrid(grid, -1);
			return grid;
		}

		internal MarkResponseRegion CreateEvaluationRegion(MarkLocation start, MarkLocation end, MarkResponseElementOrientation orientation, int choiceSpacing = 1, int elementSpacing = 1)
		{
			MarkResponseRegion region = new MarkResponseRegion(_Application);
			region.ElementOrientation = orientation;
			region.Start = start;
			region.End = end;
			region.ChoiceSpacing = choiceSpacing;
			region.ElementSpacing = elementSpacing;
			return region;
		}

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
