using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Provides members for initializing a new instance of the <see cref="MarkLocation"/> struct and defines its properties.
	/// </summary>
	[DebuggerDisplay( "SideOfSheet={SideOfSheet}, CellColumn={CellColumn}, TimingLine={TimingLine}" )]
	public struct MarkLocation : IEquatable<MarkLocation>, IComparable<MarkLocation>
	{
		SideOfSheet _SideOfSheet;						//<SideOfSheet ... />
		int _TimingLine;								//<TimingLine ... />
		int _CellColumn;								//<CellColumn ... />

		/// <summary>
		/// Initializes a new instance of the <see cref="MarkLocation"/> struct.
		/// That specifies the side of sheet, timing line and cell column.
		/// </summary>
		/// <param name="sideOfSheet">The side of sheet that contains the timing line and cell column.</param>
		/// <param name="cellColumn">The cell column that contains an element of a mark response.</param>
		/// <param name="timingLine">The timing line that represents the start of an element of a mark response.</param>
		public MarkLocation( SideOfSheet sideOfSheet, int cellColumn, int timingLine )
		{
			_SideOfSheet = sideOfSheet;
			_TimingLine = timingLine;
			_CellColumn = cellColumn;

			// Only this constructor runs the check. default(MarkLocation) holds zero for line and
			// column and never passes through here, so setters that take a location repeat the
			// test.
			Validate();
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void Validate() {
			if ( _TimingLine < 1 ) {
				throw new ApplicationDefinitionException( "Timing line value must be greater than 0." );
			}
			if ( _CellColumn < 1 ) {
				throw new ApplicationDefinitionException( "Cell column value must be greater than 0." );
			}
		}

		internal void AppendDescriptionTo( StringBuilder desc )
		{
			// Prints column before timing line, which is the reverse of ToString.
			desc.AppendFormat( "({0}, {1}, {2})", _CellColumn, _TimingLine, _SideOfSheet );
		}

		/// <summary>
		/// Retrieves a description, which includes the member names and their values
		/// that can be customized for an instance of the <see cref="MarkLocation"/> struct.
		/// </summary>
		/// <returns>A description of all the members of <see cref="MarkLocation"/></returns>
		public override string ToString( ) =>
			string.Format( "SideOfSheet={0}, CellColumn={1}, TimingLine={2}",
				_SideOfSheet, _CellColumn, _TimingLine
			);

		/// <summary>
		/// Gets a short description, likely tailored for the given application's definition, giving each member's value
		/// that can be customized for an instance of the <see cref="MarkLocation"/> struct.
		/// </summary>
		/// <value>A summary of all the members of <see cref="MarkLocation"/>.</value>
		public string Description {
			get {
				StringBuilder sb = new StringBuilder();
				AppendDescriptionTo( sb );
				return sb.ToString();
			}
		}

		/// <summary>
		/// Gets the side of the sheet, front or back, on which the mark location is defined.
		/// </summary>
		/// <value>The side of sheet.</value>
		[DefaultValue( SideOfSheet.Front )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public SideOfSheet SideOfSheet => _SideOfSheet;

		/// <summary>
		/// Gets the timing line where the mark locaiton is defined.
		/// </summary>
		/// <value>The timing line.</value>
		/// <remarks>Timing lines are numbered starting top to bottom on the front side of the sheet.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int TimingLine => _TimingLine;

		/// <summary>
		/// Gets the column of cells that contains the mark location.
		/// </summary>
		/// <value>The cell column.</value>
		/// <remarks>Cell columns are number starting left to right.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int CellColumn => _CellColumn;

		/// <summary>
		/// Determines whether a specified object is equal to the current instance that is a <see cref="MarkLocation"/> structure.
		/// </summary>
		/// <param name="obj">The specified object to test for equality.</param>
		/// <returns><strong>true</strong> if the objects are equal; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool Equals( object obj )
		{
			// Equality goes through CompareTo, so it matches Equals(MarkLocation): same side,
			// timing line and cell column.
			return !( obj == null || obj.GetType() != typeof( MarkLocation ) ) && this.CompareTo((MarkLocation) obj) == 0;
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current instance of the <see cref="MarkLocation"/> structure.
		/// </summary>
		/// <param name="first">The first specified object to test for equality.</param>
		/// <param name="second">The second specified object to test for equality.</param>
		/// <returns><strong>true</strong> if the objects are equal; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool Equals( FormId first, FormId second ) => first.Equals( second );

		/// <summary>
		/// Returns whether the other <see cref="MarkLocation"/> instance has a side of sheet, timing line and cell column as this instance.
		/// </summary>
		/// <param name="other">An <see cref="MarkLocation"/> to compare with this instance.</param>
		/// <returns><strong>true</strong> if the objects are equal; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool Equals( MarkLocation other )
		{
			return _SideOfSheet == other._SideOfSheet  &&
				_TimingLine == other._TimingLine &&
				_CellColumn == other._CellColumn;
		}

		/// <summary>
		/// When sorted, Mark Locations are grouped by side of sheet where the front comes before the back. Within a side,
		/// they are sorted by timing line and then by cell column.
		/// </summary>
		/// <param name="other">An <see cref="MarkLocation"/> to compare with the current instances.</param>
		/// <returns>The order of the two <see cref="MarkLocation"/> instances.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int CompareTo( MarkLocation other )
		{
			SideOfSheet sideOfSheet = _SideOfSheet;
			SideOfSheet originalSideOfSheet = other._SideOfSheet;

			if ( sideOfSheet != originalSideOfSheet ) {
				// Sorts by side first, so every front location comes before every back location
				// whatever its line or column.
				return ( ( int ) sideOfSheet ) - ( ( int ) originalSideOfSheet );
			}

			int timingLine = _TimingLine;
			int originalTimingLine = other._TimingLine;

			if ( timingLine != originalTimingLine ) {
				// Within one side the timing line decides, and the cell column only breaks ties.
				// For example, (column 9, line 2) sorts before (column 1, line 3).
				return timingLine - originalTimingLine;
			}

			int cellColumn = _CellColumn;
			int originalCellColumn = other._CellColumn;

			if ( cellColumn != originalCellColumn ) {
				return cellColumn - originalCellColumn;
			}

			return 0;
		}

		/// <summary>
		/// Gets the mark location's hash code used for hashing algorithms and data structures, such as a hash table.
		/// </summary>
		/// <returns>The hash code.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override int GetHashCode( )
		{
			// Equal locations always hash alike. Different ones can share a hash: on one side,
			// column 2 line 3 and column 3 line 2 both give the same sum, and Equals still tells
			// them apart.
			return ( ( int ) _SideOfSheet ) + _CellColumn + _TimingLine;
		}

		/// <summary>
		/// Determines whether the value of two instances of structure <see cref="MarkLocation"/> are the same.
		/// </summary>
		/// <param name="first">Structure instance that is to the left of the operator.</param>
		/// <param name="second">Structure instance that is to the right of the operator.</param>
		/// <returns><strong>true</strong> if the values of these instances are the same; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool operator ==( MarkLocation first, MarkLocation second ) => first.Equals( second );

		///<summary>
		/// Determines whether the value of two instances of <see cref="MarkLocation" /> are not the same.
		///</summary>
		/// <param name="first">Structure instance that is to the left of the operator.</param>
		/// <param name="second">Structure instance that is to the right of the operator.</param>
		/// <returns><strong>true</strong> if the values of these instances are not the same; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool operator !=( MarkLocation first, MarkLocation second ) => !first.Equals( second );

		///<summary>
		/// Determines whether the value of an instance of <see cref="MarkLocation"/> is less than the value of a
		/// second instance of <see cref="MarkLocation" />.
		///</summary>
		/// <param name="first">Structure instance that is to the left of the operator.</param>
		/// <param name="second">Structure instance that is to the right of the operator.</param>
		/// <returns><strong>true</strong> if the value of the first instance is less than the value of the second; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool operator <( MarkLocation first, MarkLocation second ) => first.CompareTo( second ) < 0;

		///<summary>
		/// Determines whether the value of an instance of <see cref="MarkLocation"/> is greater than the value of a
		/// second instance of <see cref="MarkLocation" />.
		///</summary>
		/// <param name="first">Structure instance that is to the left of the operator.</param>
		/// <param name="second">Structure instance that is to the right of the operator.</param>
		/// <returns><strong>true</strong> if the value of the first instance is greater than the value of the second; otherwise, <strong>false</strong>.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool operator >( MarkLocation first, MarkLocation second ) => first.CompareTo( second ) > 0;
	}



	/// <summary>
	/// Defines the class for mark response regions, such as dialogs and event numbers.
	/// </summary>
	[DebuggerDisplay( "Start.CellColumn={Start.CellColumn}, Start.TimingLine={Start.TimingLine}, End.CellColumn={End.CellColumn}, End.TimingLine={End.TimingLine}, ElementOrientation={ElementOrientation}, ElementSpacing={ElementSpacing}, ChoiceSpacing={ChoiceSpacing}" )]
	public sealed class MarkResponseRegion : ApplicationElement
	{
		MarkLocation _Start;												//<Start ... />
		MarkLocation _End;													//<End ... />

		MarkResponseElementOrientation _ElementOrientation = MarkResponseElementOrientation.TimingLine;

		int _ElementSpacing = 1;
		int _ChoiceSpacing  = 1;

		internal MarkResponseRegion( Application application ) : base( application )
		{
		}

		internal sealed override void AppendDescriptionTo( StringBuilder desc )
		{
			// Output is tab-separated: orientation, start and end column, a spacing, start and end
			// line, and the other spacing. Which spacing lands in which slot depends on the
			// orientation.
			desc.AppendFormat( "{0}\t {1}\t{2}\t{3}\t{4}\t{5}\t{6}",
				EnumHelper.GetDescription( _ElementOrientation ), _Start.CellColumn, _End.CellColumn,
				( _ElementOrientation == MarkResponseElementOrientation.TimingLine ) ? _ChoiceSpacing : _ElementSpacing,
				_Start.TimingLine, _End.TimingLine,
				( _ElementOrientation == MarkResponseElementOrientation.TimingLine ) ? _ElementSpacing : _ChoiceSpacing
			);
		}

		/// <summary>
		/// Retrieves a description, which includes the member names and their values
		/// that can be customized for an instance of the <see cref="ApplicationElement"/> class.
		/// </summary>
		/// <returns>A description of all the members of <see cref="MarkResponseRegion"/></returns>
		public sealed override string ToString( ) =>
			string.Format( "Start.CellColumn={0}, Start.TimingLine={1}, End.CellColumn={2}, End.TimingLine={3}, ElementOrientation={4}, ElementSpacing={5}, ChoiceSpacing={6}",
				_Start.CellColumn, _Start.TimingLine, _End.CellColumn, _End.TimingLine, _ElementOrientation, _ElementSpacing, _ChoiceSpacing
			);

		/// <summary>
		/// Gets or sets the element orientation for the mark response region.
		/// </summary>
		/// <value>The element orientation.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( MarkResponseElementOrientation.TimingLine )]
		public MarkResponseElementOrientation ElementOrientation {
			get {
				return _ElementOrientation;
			}
			set {
				CheckReadOnly();
				_ElementOrientation = value;
			}
		}

		/// <summary>
		/// Gets and sets the mark location for the beginning an mark response region.
		/// </summary>
		/// <value>The start location.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MarkLocation Start {
			get {
				return _Start;
			}
			set {
				// These range checks run before CheckReadOnly, so a bad location is reported as a
				// definition error even on a read-only region.
				if ( value.TimingLine < 1 ) {
					throw new ApplicationDefinitionException( "Timing line value must be greater than 0." );
				}
				if ( value.CellColumn < 1 ) {
					throw new ApplicationDefinitionException( "Cell column value must be greater than 0." );
				}
				CheckReadOnly();
				_Start = value;
			}
		}

		/// <summary>
		/// Gets and sets the mark location for the end an mark response region.
		/// </summary>
		/// <value>The end of grid location.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public MarkLocation End {
			get {
				return _End;
			}
			set {
				// Repeats the Start checks, because a default MarkLocation bypasses its own
				// Validate.
				if ( value.TimingLine < 1 ) {
					throw new ApplicationDefinitionException( "Timing line value must be greater than 0." );
				}
				if ( value.CellColumn < 1 ) {
					throw new ApplicationDefinitionException( "Cell column value must be greater than 0." );
				}
				CheckReadOnly();
				_End = value;
			}
		}

		/// <value>Element spacing count.</value>
		[DefaultValue( 1 )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int ElementSpacing {
			get {
				return _ElementSpacing;
			}
			set {
				// Spacing must be at least 1. ElementCount, ChoiceCount and Validate all divide by
				// it, and zero would throw there instead.
				if ( value < 1 ) {
					throw new ApplicationDefinitionException( "Element Spacing must be greater than 0." );
				}
				CheckReadOnly();
				_ElementSpacing = value;
			}
		}

		/// <value>Choice spacing count.</value>
		[DefaultValue( 1 )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int ChoiceSpacing {
			get {
				return _ChoiceSpacing;
			}
			set {
				if ( value < 1 ) {
					throw new ApplicationDefinitionException( "Choice Spacing must be greater than 0." );
				}
				CheckReadOnly();
				_ChoiceSpacing = value;
			}
		}

		/// <summary>
		/// Gets the calculated number of elements in the mark response region.
		/// </summary>
		/// <value>The element count.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int ElementCount {
			get {
				// Counts the stops from start to end, inclusive, at the given spacing. For
				// example, columns 2 to 8 with spacing 2 give (6 + 2) / 2 = 4 elements, at 2, 4, 6
				// and 8. A start equal to the end gives 1. Math.Abs lets the end lie before the
				// start.
				return ( _ElementOrientation == MarkResponseElementOrientation.TimingLine ) ?
					( Math.Abs( _End.CellColumn - _Start.CellColumn ) + _ElementSpacing ) / _ElementSpacing :
					( Math.Abs( _End.TimingLine - _Start.TimingLine ) + _ElementSpacing ) / _ElementSpacing;
			}
		}

		/// <summary>
		/// Gets the calculated number of choices in the mark response region.
		/// </summary>
		/// <value>The element count.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int ChoiceCount {
			get {
				// Uses the other axis from ElementCount. With TimingLine orientation, elements run
				// across cell columns and choices run down timing lines. For example, lines 5 to 9
				// with spacing 1 give 5 choices.
				return ( _ElementOrientation == MarkResponseElementOrientation.TimingLine ) ?
					( Math.Abs( _End.TimingLine - _Start.TimingLine ) + _ChoiceSpacing ) / _ChoiceSpacing :
					( Math.Abs( _End.CellColumn - _Start.CellColumn ) + _ChoiceSpacing ) / _ChoiceSpacing;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Validate( int frontTimingMarkCount, int frontCellColumnCount, int backTimingMarkCount, int backCellColumnCount ) {
			// A region must be attached to an application before validation; the sheet limits are
			// passed in as counts.
			if ( _Application == null ) {
				throw new InvalidOperationException( "Mark response regiond must be associated with an application." );
			}

			// Start and End are each checked against the limits of their own side, so a region may
			// begin on one side and end on the other without being rejected here.
			if ( _Start.SideOfSheet == SideOfSheet.Front ) {
				if ( _Start.TimingLine > frontTimingMarkCount ) {
					throw new ApplicationDefinitionException( "Invalid timing line." );
				}
			} else if ( _Start.TimingLine > backTimingMarkCount ) {
				throw new ApplicationDefinitionException( "Invalid timing line." );
			}

			if ( _Start.SideOfSheet == SideOfSheet.Front ) {
				if ( _Start.CellColumn > frontCellColumnCount ) {
					throw new ApplicationDefinitionException( "Invalid cell column." );
				}
			} else if ( _Start.CellColumn > backCellColumnCount ) {
				throw new ApplicationDefinitionException( "Invalid cell column." );
			}

			if ( _End.SideOfSheet == SideOfSheet.Front ) {
				if ( _End.TimingLine > frontTimingMarkCount ) {
					throw new ApplicationDefinitionException( "Invalid timing line." );
				}
			} else if ( _End.TimingLine > backTimingMarkCount ) {
				throw new ApplicationDefinitionException( "Invalid timing line." );
			}

			if ( _End.SideOfSheet == SideOfSheet.Front ) {
				if ( _End.CellColumn > frontCellColumnCount ) {
					throw new ApplicationDefinitionException( "Invalid cell column." );
				}
			} else if ( _End.CellColumn > backCellColumnCount ) {
				throw new ApplicationDefinitionException( "Invalid cell column." );
			}

			switch ( _ElementOrientation ) {
				case MarkResponseElementOrientation.TimingLine:
					// (span + spacing) % spacing equals span % spacing, so this rejects an end
					// that does not land on a spacing step. For example, a span of 5 with spacing
					// 2 fails, while a span of 6 passes.
					if ( ( Math.Abs( _End.CellColumn - _Start.CellColumn ) + _ElementSpacing ) % _ElementSpacing > 0 ) {
						throw new ApplicationDefinitionException( "Invalid element spacing." );
					}
					break;
				default:
					if ( ( Math.Abs( _End.TimingLine - _Start.TimingLine ) + _ElementSpacing ) % _ElementSpacing > 0 ) {
						throw new ApplicationDefinitionException( "Invalid element spacing." );
					}
					break;
			}

			switch ( _ElementOrientation ) {
				case MarkResponseElementOrientation.TimingLine:
					// Applies the same step rule to the choice axis. Without it ChoiceCount would
					// round down and silently drop the last line or column.
					if ( ( Math.Abs( _End.TimingLine - _Start.TimingLine ) + _ChoiceSpacing ) % _ChoiceSpacing > 0 ) {
						throw new ApplicationDefinitionException( "Invalid choice spacing." );
					}
					break;
				default:
					if ( ( Math.Abs( _End.CellColumn - _Start.CellColumn ) + _ChoiceSpacing ) % _ChoiceSpacing > 0 ) {
						throw new ApplicationDefinitionException( "Invalid choice spacing." );
					}
					break;
			}
		}

		/// <summary>
		/// Retrieves the region bounded by the <see cref="MarkLocation"/> values of <see cref="Start"/>
		/// and <see cref="End"/>.
		/// </summary>
		/// <returns>Region for this <see cref="MarkResponseRegion"/></returns>
		public Region GetEvaluationRegion( SideOfSheet sideOfSheet )
		{
			Position p0, p1;
			{
				// Normalises the corners so that the corner order in Start and End does not
				// matter.
				Position min = new Position( Math.Min( _Start.CellColumn, _End.CellColumn ), Math.Min( _Start.TimingLine, _End.TimingLine ) );
				Position max = new Position( Math.Max( _Start.CellColumn, _End.CellColumn ), Math.Max( _Start.TimingLine, _End.TimingLine ) );
				// Region receives min first when Position orders min below max. Otherwise the two
				// corners are passed in the reverse order.
				if ( min.op_LessThan( max ) ) {
					p0 = max; p1 = min;
				} else {
					p0 = min; p1 = max;
				}
			}

			// Uses the side passed in, not the sides stored in Start and End.
			return new Region( sideOfSheet, p1, p0 );
		}
	}
}
