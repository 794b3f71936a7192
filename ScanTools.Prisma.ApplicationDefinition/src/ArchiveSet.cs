using System;
using System.Collections.Generic;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// One image clipped into an archive set: a resolved grid, or a whole side of a sheet.
	/// </summary>
	public sealed class ClipItem
	{
		internal ClipItem(Grid grid, Side side)
		{
			Grid = grid;
			Side = side;
		}

		public Grid Grid { get; }
		public Side Side { get; }
	}

	/// <summary>
	/// A named set of clips archived for each scanned document: the image format they are
	/// written in, and the items that make up the archive's path and file name.
	/// </summary>
	public sealed class ArchiveSet : ApplicationElement
	{
		internal List<ClipItem> ClipItems = new List<ClipItem>();
		internal List<ArchiveItem> PathItems = new List<ArchiveItem>();
		internal List<ArchiveItem> FileItems = new List<ArchiveItem>();

		internal ArchiveSet(Application application) : base(application)
		{
		}

		public ImageFileType ArchiveType { get; internal set; }
		public ImageBitDepth ImageBitDepth { get; internal set; } = ImageBitDepth.Bitone;
		public ImageCompression ImageCompression { get; internal set; } = ImageCompression.None;
		public ImageScaling ImageScaling { get; internal set; }
		public int JpegQuality { get; internal set; } = 75;
		public bool CombineToMultiPage { get; internal set; }
		public BitoneThresholdMethod BitoneThresholdMethod { get; internal set; }
		public int BitoneThresholdValue { get; internal set; }
		public bool UseBitoneEdgeEnhancement { get; internal set; }
		public bool UseGrayscaleBackgroundOffset { get; internal set; }
		public int GrayscaleBackgroundOffset { get; internal set; }
		public bool MergeBackgroundFormImage { get; internal set; }
		public bool DisableImageEnhancement { get; internal set; }

		/// <summary>The compression of TIFF clips: ImageCompression.</summary>
		public ImageCompression TiffCompression { get { return ImageCompression; } }
		/// <summary>The quality factor of JPEG clips: JpegQuality.</summary>
		public int JpegCompression { get { return JpegQuality; } }

		internal ClipItem CreateClipItem(ResolvedGrid grid)
		{
			if (grid == null)
				throw new ArgumentNullException("grid");
			return new ClipItem(grid, null);
		}

		internal ClipItem CreateClipItem(Side side)
		{
			if (side == null)
				throw new ArgumentNullException("side");
			return new ClipItem(null, side);
		}

		internal void AddClipItem(ClipItem item)
		{
			CheckReadOnly();
			ClipItems.Add(item);
		}

		internal void AddPathItem(ArchiveItem item)
		{
			CheckReadOnly();
			PathItems.Add(item);
		}

		internal void AddFileItem(ArchiveItem item)
		{
			CheckReadOnly();
			FileItems.Add(item);
		}

		public override void Validate()
		{
			if (_Application == null)
				throw new InvalidOperationException("Archive set must be associated with an application.");
			if (string.IsNullOrWhiteSpace(_Name))
				throw new ApplicationDefinitionException("Archive set name cannot be null or empty string.");
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("Archive set: {0}\tType: {1}\tClips: {2}", _Name, ArchiveType, ClipItems.Count);
			desc.AppendLine();
		}
	}
}
