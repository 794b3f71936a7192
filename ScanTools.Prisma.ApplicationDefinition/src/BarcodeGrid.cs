using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Defines a grid which is configured to read software bar codes.
	/// </summary>
	[DebuggerDisplay("Orientations={Orientations}, BarcodeTypes={BarcodeTypes}, AllowedSkew={AllowedSkew}, SideOfSheet={SideOfSheet}")]
	public sealed class BarcodeGrid : ResolvedGrid
	{
		private BarcodeOrientations _Orientations = BarcodeOrientations.Any;
		private BarcodeTypes _BarcodeTypes = BarcodeTypes.Code39 | BarcodeTypes.Code128 | BarcodeTypes.Code25;
		private SkewDegree _AllowedSkew = SkewDegree.Degree5;
		private Region _EvaluationRegion = Region.Empty;

		internal BarcodeGrid(Application application, Sheet sheet)
			: base(application, sheet)
		{
			// The base setter is called directly, bypassing this class's override and its
			// CheckReadOnly call during construction.
			base.DataLength = 10;
		}

		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			Region regionClip = _EvaluationRegion;

			// This is the tab layout used by default. The metric and thousandth-inch units below
			// switch to a tighter layout for columns 2 to 5.
			string format = "{0,-20}\t{1}\t {2}\t{3}\t\t{4}\t{5}\t\t{6}\t{7}\t{8}\t{9}\t{10}";
			switch (ClipRegion.UnitOfMeasure)
			{
				case UnitOfMeasure.World001Inches:
				case UnitOfMeasure.World01MM:
					format = "{0,-20}\t{1}\t {2} {3}\t{4} {5}\t{6}\t{7}\t{8}\t{9}\t{10}";
					break;
			}

			desc.AppendFormat(format,
				"Software bar code",               // 0
				EnumHelper.GetDescription(_Orientations), //1
				regionClip.Start.X,                // 2
				regionClip.End.X,                  // 3
				regionClip.Start.Y,                // 4
				regionClip.End.Y,                  // 5
				EnumHelper.GetDescription(SideOfSheet),   // 6
				FieldNumber,                       // 7
				StartPositionInField,              // 8
				DataLength,                        // 9
				"Bar code"                         // 10
			   );

			AppendClipDescriptionTo(desc, _EvaluationRegion, false);
			desc.AppendLine();

			SkewDegree allowedSkew = _AllowedSkew;
			BarcodeTypes barcodeTypes = _BarcodeTypes;
			desc.AppendFormat("\t\t\tBar code Type: {0}  Max skew: {1} degrees", EnumHelper.GetDescriptionFlags(barcodeTypes, GlobalHelpers.GetBarcodeTypes()), EnumHelper.GetDescription(allowedSkew));

			// Keeps this instance reachable until the description has been fully built.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public sealed override string ToString()
		{
			return string.Format("Orientations=\"{0}\", BarcodeTypes=\"{1}\", AllowedSkew={2}, SideOfSheet={3}",
				(BarcodeOrientations)_Orientations,
				(BarcodeTypes)_BarcodeTypes,
				_AllowedSkew,
				SideOfSheet);
		}

		// Properties

		/// <summary>
		/// Gets or sets a value that represents the types of bar codes that can be read in this grid. 
		/// </summary>
		/// <value>
		/// A <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeOrientations">BarcodeOrientations</see> value that represents 
		/// the types of bar codes that can be read in this grid.
		/// </value>
		[DefaultValue(BarcodeOrientations.Any)]
		public BarcodeOrientations Orientations
		{
			get { return _Orientations; }
			set
			{
				CheckReadOnly();
				_Orientations = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that represents the bar code formats that can be read in this grid.
		/// </summary>
		/// <value>
		/// A <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes">BarcodeTypes</see> value which specifies one or more bar code 
		/// formats that can be read by this grid. By default, this is
		/// <see cref="F:Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes.Code39 | Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes.Code128 | Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes.Code25">BarcodeTypes.Code39 | Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes.Code128 | Renvivik.ScanTools.Prisma.ApplicationDefinition.BarcodeTypes.Code25</see>.
		/// </value>
		[DefaultValue(BarcodeTypes.Code39 | BarcodeTypes.Code128 | BarcodeTypes.Code25)]
		public BarcodeTypes BarcodeTypes
		{
			get { return _BarcodeTypes; }
			set
			{
				CheckReadOnly();
				_BarcodeTypes = value;
			}
		}

		/// <summary>
		/// Gets or sets how much the bar codes in this grid can diverge from a vertical or horizontal orientation.
		/// </summary>
		/// <value>
		/// A <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.SkewDegree">SkewDegree</see>
		/// value that specifies the number of degrees of divergence allowed from a horizontal or vertical orientation.
		/// By default, this is <see cref="F:Renvivik.ScanTools.Prisma.ApplicationDefinition.SkewDegree.Degree5">SkewDegree.Degree5</see>.
		/// </value>
		[DefaultValue(SkewDegree.Degree5)]
		public SkewDegree AllowedSkew
		{
			get { return _AllowedSkew; }
			set
			{
				CheckReadOnly();
				_AllowedSkew = value;
			}
		}

		/// <summary>
		///  Sets <see cref="P:Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid.DataLength">DataLength</see> to a default 
		/// of 10, as <i>required</i> by the Prisma. When enabled, bar codes that read fewer characters 
		/// are right padded with spaces without generating any errors. Note that when you set this property, 
		/// it becomes read-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue(10)]
		public override int DataLength
		{
			internal set
			{
				CheckReadOnly();
				base.DataLength = value;
			}
		}

		/// <summary>
		/// Gets or sets a rectanglular <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.Region">Region</see> in which to 
		/// search for a bar code.
		/// </summary>
		/// <value>
		/// A rectangular  <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.Region">Region</see> in which to search for a 
		/// bar code.
		/// </value>
		public Region EvaluationRegion
		{
			get { return _EvaluationRegion; }
			set
			{
				CheckReadOnly();
				_EvaluationRegion = value;
			}
		}

		/// <summary>
		/// Gets the side of the sheet where this Grid is located.
		/// </summary>
		/// <value>
		/// A <see cref="T:Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet">SideOfSheet</see>
		/// value that describes which side of the sheet is the <see cref="P:Renvivik.ScanTools.Prisma.ApplicationDefinition.ResolvedGrid.Sheet">Sheet</see> for this component.
		/// </value>
		public override SideOfSheet SideOfSheet
		{
			get
			{
				Region region = _EvaluationRegion;
				// A missing region counts as the front of the sheet.
				if (region == null) return SideOfSheet.Front;
				return region.Side;
			}
		}
	}
}
