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
	/// A named set of clips archived for each scanned document.
	/// </summary>
	public sealed class ArchiveSet : ApplicationElement
	{
		internal List<ClipItem> ClipItems = new List<ClipItem>();

		internal ArchiveSet(Application application) : base(application)
		{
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
			desc.AppendFormat("Archive set: {0}\tClips: {1}", _Name, ClipItems.Count);
			desc.AppendLine();
		}
	}
}
