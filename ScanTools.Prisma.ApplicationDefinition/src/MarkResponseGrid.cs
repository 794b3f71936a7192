using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Defines the class mark response grids, such as the Social Security Number or a multiple-choice test response.
	/// </summary>
	[DebuggerDisplay( "ResponseStyle={ResponseStyle}, MarkStyle={MarkStyle}, MinSum={MinSum}, MaxSum={MaxSum}, TranslateTableName={TranslateTableName}" )]
	public sealed partial class MarkResponseGrid : ResolvedGrid
	{
		MarkStyle _MarkStyle = MarkStyle.Bubble;								//<MarkStyle ... />
		MarkResponseStyle _ResponseStyle = MarkResponseStyle.SingleResponsePerMark;
		int _MinSum = 0, _MaxSum = 0;

		public static readonly int MaxMarkResponseRegions = 64;

		List<MarkResponseRegion> _EvaluationRegions = new List<MarkResponseRegion>();
		TranslateTable _TranslateTable = null;

		internal MarkResponseGrid( Application application, Sheet sheet ) : base( application, sheet )
		{
		}

		internal void AppendDescriptionTo( StringBuilder desc, int indexLink )
		{
			// Only the last region in the list prints the full grid details, such as field,
			// length, mark style, clip, threshold and response style. Earlier regions print a
			// short line ending in "Link".
			int lastOne = _EvaluationRegions.AsReadOnly().Count - 1;
			if ( indexLink >= 0 && indexLink <= lastOne ) {
				MarkResponseRegion _eval = _EvaluationRegions.AsReadOnly()[indexLink];
				if ( indexLink == lastOne ) {
					// The table name is cut to 24 characters here and to 20 on link lines, so the
					// columns stay aligned.
					desc.AppendFormat( "{0,-24}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
						( TranslateTableName ?? string.Empty ).Substring( 0, Math.Min( ( TranslateTableName ?? string.Empty ).Length, 24 ) ), _eval.Description,
						EnumHelper.GetDescription( SideOfSheet ), FieldNumber, StartPositionInField, DataLength, EnumHelper.GetDescription( _MarkStyle )
					);
					AppendClipDescriptionTo( desc, _eval.GetEvaluationRegion( SideOfSheet ), false );
					desc.AppendLine();
					desc.AppendFormat( "\t\t\t\t\tOMR Threshold Offset: {0}", _OmrThresholdOffset );
					if ( _ResponseStyle != MarkResponseStyle.SingleResponsePerMark ) {
						MarkResponseStyle responseStyle = _ResponseStyle;
						desc.AppendFormat( "\t{0}", EnumHelper.GetDescription( responseStyle ) );
					}
					if ( _ResponseStyle == MarkResponseStyle.Summation ) {
						int maxSum = _MaxSum;
						// The summation bounds print only when a maximum is set. MaxSum 0 means no
						// bound is shown.
						if ( maxSum > 0 ) {
							desc.AppendFormat( " ({0}, {1})", _MinSum, maxSum );
						}
					}
				} else {
					desc.AppendFormat( "{0,-20}\t{1}\t{2}\t{3}\t{4}\t\t{5}",
						( TranslateTableName ?? string.Empty ).Substring( 0, Math.Min( ( TranslateTableName ?? string.Empty ).Length, 20 ) ), _eval.Description,
						EnumHelper.GetDescription( SideOfSheet ), FieldNumber, StartPositionInField, "Link"
					);
				}
			}
			else {
				throw new ArgumentOutOfRangeException( "indexList", indexLink, string.Format( "Must be greater than or equal to 0 and less than {0}", lastOne + 1 ) );
			}
		}

		internal sealed override void AppendDescriptionTo( StringBuilder desc )
		{
			for ( int i = 0; i < _EvaluationRegions.AsReadOnly().Count ; i++ ) {
				AppendDescriptionTo( desc, i );
			}
		}

		/// <summary>
		/// Retrieves a description, which includes the member names and their values
		/// that can be customized for an instance of the <see cref="ApplicationElement"/> class.
		/// </summary>
		/// <returns>A description of all the members of <see cref="MarkResponseGrid"/></returns>
		public sealed override string ToString( ) =>
			string.Format( "ResponseStyle={0}, MarkStyle={1}, MinSum={2}, MaxSum={3}, TranslateTableName={4}",
				_ResponseStyle, _MarkStyle, _MinSum, _MaxSum, TranslateTableName
			);

		/// <summary>
		/// Gets or sets the type of marks used.
		/// </summary>
		/// <value>How the answers are shown.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( MarkStyle.Bubble )]
		public MarkStyle MarkStyle {
			get {
				return _MarkStyle;
			}
			set {
				CheckReadOnly();
				_MarkStyle = value;
			}
		}

		/// <summary>
		/// Gets or sets the style of the response using the <see cref="MarkResponseStyle"/> enumeration.
		/// </summary>
		/// <value>The response style.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( MarkResponseStyle.SingleResponsePerMark )]
		public MarkResponseStyle ResponseStyle {
			get {
				return _ResponseStyle;
			}
			set {
				if ( value == MarkResponseStyle.Summation ) {
					// With no table set, ?. yields null rather than false, so Summation is
					// accepted, and the check happens later in the TranslateTable setter.
					if ( _TranslateTable?.IsSummationCompatible() == false ) {
						double maxSum = _TranslateTable.ComputeSumOfChoices( _TranslateTable.Choices.Count );
						// ComputeSumOfChoices reports 0 for an entry that is not a usable integer,
						// and a negative value when the total overflowed. Any other
						// incompatibility falls through to the generic message.
						if ( maxSum == 0 ) {
							throw new ApplicationDefinitionException( "Translate table is not summation compatible. One or more entries could not be parsed as an integer between 1 and 2147483647." );
						}
						if ( maxSum < 0 ) {
							throw new ApplicationDefinitionException( "Translate table is not summation compatible. Maximum sum exceeds storage for signed 32-bit integer, 2147483647." );
						}
						throw new ApplicationDefinitionException( "Translate table is not summation compatible." );
					}
				}
				CheckReadOnly();
				_ResponseStyle = value;
				// The output length depends on the response style, so it is recomputed after every
				// change.
				ComputeDataLength( true );
			}
		}

		/// <summary>
		/// Gets or sets the minimum sum for mark response grids that .
		/// </summary>
		/// <value>The minimum sum.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( 0 )]
		public int MinSum {
			get {
				return _MinSum;
			}
			set {
				if ( value < 0 ) {
					throw new ApplicationDefinitionException( "Value cannot be negative." );
				}
				CheckReadOnly();
				_MinSum = value;
			}
		}

		/// <summary>
		/// Gets or sets the maximum sum for mark response grids with Summation selected for ResponseStyle.
		/// </summary>
		/// <value>The maximum sum.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( 0 )]
		public int MaxSum {
			get {
				return _MaxSum;
			}
			set {
				if ( value < 0 ) {
					throw new ApplicationDefinitionException( "Value cannot be negative." );
				}
				CheckReadOnly();
				_MaxSum = value;
				ComputeDataLength( true );
			}
		}

		/// <summary>
		/// Gets an unmodifiable version of the evaluation regions for the grid.
		/// </summary>
		/// <value>The evaluation regions.</value>
		/// <remarks>This is unmodifiable to ensure a common element count is shared across all evaluation regions.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ReadOnlyCollection<MarkResponseRegion> EvaluationRegions => _EvaluationRegions.AsReadOnly();


		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( "Unused system translate" )]
		public string TranslateTableName => _TranslateTable?.Name;

		/// <summary>
		/// Gets and sets the <see cref="TranslateTable"/> to apply to the mark response grid.
		/// </summary>
		/// <value>The translate tables.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TranslateTable TranslateTable {
			get {
				return _TranslateTable;
			}
			set {
				if ( value == null ) {
					throw new ArgumentNullException( "value" );
				}
				// Enforces the same rule from the other side: once Summation is chosen, only a
				// compatible table can be assigned.
				if ( _ResponseStyle == MarkResponseStyle.Summation && !value.IsSummationCompatible() ) {
					throw new ApplicationDefinitionException( "Translate table is not summation compatible." );
				}
				CheckReadOnly();
				_TranslateTable = value;
				ComputeDataLength( true );
			}
		}

		/// <value>Choice count.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int ChoiceCount
		{
			get {
				int choiceCount = 0;
				// Sums across all regions, so two regions of 5 choices each give 10.
				foreach ( MarkResponseRegion region in _EvaluationRegions ) {
					choiceCount += region.ChoiceCount;
				}
				return choiceCount;
			}
		}

		/// <value>Element count.</value>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int ElementCount {
			get {
				// Reading the first region is enough because SetEvaluationRegions requires every
				// region to have the same element count. An empty grid reports 0.
				return _EvaluationRegions.Count > 0 ? _EvaluationRegions[0].ElementCount : 0;
			}
		}

		/// <summary>
		/// Gets the side of sheet where the mark response grid is located.
		/// </summary>
		/// <value>The side of sheet.</value>
		/// <remarks>
		/// If a mark response region in the grid specifies a different end point side of sheet than the starting point,
		/// the front side where the starting point side of sheet is shown.
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( SideOfSheet.Front )]
		public override SideOfSheet SideOfSheet {
			get {
				// The first region's start side stands for the whole grid. Front is reported when
				// there are no regions.
				return ( _EvaluationRegions.Count > 0 ) ?
					_EvaluationRegions[0].Start.SideOfSheet :
					SideOfSheet.Front;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Validate( int frontTimingMarkCount, int frontCellColumnCount, int backTimingMarkCount, int backCellColumnCount ) {
			base.Validate( );

			int numRegions = 0;
			foreach ( MarkResponseRegion region in _EvaluationRegions ) {
				++numRegions;
				// Validate repeats the 64-region cap because the list can also come from outside
				// SetEvaluationRegions.
				if ( numRegions > MaxMarkResponseRegions ) {
					throw new InvalidOperationException( "Exceeded maximum number of mark response regions for grid." );
				}
				region.Validate( frontTimingMarkCount, frontCellColumnCount, backTimingMarkCount, backCellColumnCount );
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public void SetEvaluationRegions( IList<MarkResponseRegion> evaluationRegions ) {
			if ( evaluationRegions == null ) {
				throw new ArgumentNullException( "evaluationRegions" );
			}
			// Takes 1 to MaxMarkResponseRegions (64) regions. An empty list is refused, so
			// ElementCount and SideOfSheet always have a first region to read.
			if ( evaluationRegions.Count < 1 ) {
				throw new ApplicationDefinitionException( "No mark response region specified." );
			}
			if ( evaluationRegions.Count > MaxMarkResponseRegions ) {
				throw new ApplicationDefinitionException( "Exceeded maximum number of mark response regions." );
			}

			int elementCount = 0;
			foreach ( MarkResponseRegion region in evaluationRegions ) {
				// ElementCount is at least 1 whenever spacing is at least 1, so the first region
				// always sets the reference count and every later region must match it.
				if ( elementCount == 0 ) {
					elementCount = region.ElementCount;
				} else if ( elementCount != region.ElementCount ) {
					throw new ApplicationDefinitionException( "Regions in mark response grid must have the same number of elements." );
				}
			}
			CheckReadOnly();
			//Note: even though ReadOnlyCollection is used for the read accessor, create a duplicate using List
			// to assure the collection is not changed after this method's success
			_EvaluationRegions = new List<MarkResponseRegion>( evaluationRegions );
			ComputeDataLength( true );
		}

		/// <summary>
		/// Summation writes one sum per element, as wide as the largest sum its choices can give:
		/// the choice values added up, or for a computed (binary-style) table every choice bit set.
		/// </summary>
		private int ComputeSummationLength( )
		{
			int choices = Math.Min( ChoiceCount, _TranslateTable.Choices.Count );
			double maxSum = _TranslateTable.IsComputed( ) ? Math.Pow( 2, ChoiceCount ) - 1 : _TranslateTable.ComputeSumOfChoices( choices );
			int digits = Math.Max( 1, ( ( long )Math.Max( 0, maxSum ) ).ToString( ).Length );
			return digits * ElementCount;
		}

		internal int ComputeDataLength( [MarshalAs( UnmanagedType.U1 )] bool update )
		{
			int dataLength = 0;

			// With no translate table the length stays 0.
			TranslateTable translateTable = _TranslateTable;
			if ( translateTable != null ) {
				switch ( _ResponseStyle ) {
					case MarkResponseStyle.SingleResponsePerMark:
						int lengthPerResponse;
						// Binary-style tables and LithoCode pack the marks instead of writing one
						// table entry per element, so they use the summation length even in
						// single-response mode.
						if ( _TranslateTable == TranslateTable.Binary ||
							 _TranslateTable == TranslateTable.BinaryScoring ||
							 _TranslateTable == TranslateTable.BinaryWithParity ||
							 _TranslateTable == TranslateTable.BinaryCodedDecimal
						) {
							dataLength = ComputeSummationLength( );
							break;
						}
						if ( _TranslateTable == TranslateTable.LithoCode ) {
							dataLength = ComputeSummationLength( );
							break;
						}
						lengthPerResponse = translateTable.Length;
						// One table entry per element. For example, a table length of 1 with 10
						// elements gives 10.
						dataLength = lengthPerResponse * ElementCount;
						break;
					case MarkResponseStyle.MarkAllThatApply:
						// Every choice of every element gets a slot. For example, table length 1,
						// 10 choices and 4 elements give 40.
						int lengthForOneElement = ( translateTable.Length * ChoiceCount );
						dataLength = ElementCount * lengthForOneElement;
						break;
					case MarkResponseStyle.MarkAllThatApplyLeftJustified:
						int allChoicesLength = ( translateTable.Length * ChoiceCount );
						dataLength = ElementCount * allChoicesLength;
						if ( Field.FixedLength > 0 ) {
							int fixedChoicesLength = ( _TranslateTable.Length * ChoiceCount );
							dataLength = ElementCount * fixedChoicesLength;
							// If the field has a fixed length that this data would overrun, and
							// auto length is off, the grid falls back to one entry per element.
							if ( Field.LengthInDocument + dataLength > Field.FixedLength && Field.AutoLength == 0 ) {
								dataLength = _TranslateTable.Length * ElementCount;
							}
						}
						break;
					case MarkResponseStyle.Summation:
						dataLength = ComputeSummationLength( );
						break;
				}
			}

			if ( update ) {
				// DataLength is written only when the value actually changes. With update false
				// the length is just returned.
				if ( DataLength != dataLength ) {
					DataLength = dataLength;
				}
			}
			return dataLength;
		}

		public static readonly int MinOmrThresholdOffset = -2;
		public static readonly int MaxOmrThresholdOffset = +2;

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[DefaultValue( 0 )]
		public int OmrThresholdOffset {
			get { return _OmrThresholdOffset; }
			set {
				// The offset must lie in the closed range -2 to +2.
				if ( value < MinOmrThresholdOffset || value > MaxOmrThresholdOffset ) {
					throw new ArgumentOutOfRangeException( "newValue", string.Format( "Must be between in closed range {0} to {1}.", MinOmrThresholdOffset, MaxOmrThresholdOffset ) );
				}
				_OmrThresholdOffset = value;
			}
		}
		internal int _OmrThresholdOffset = 0;
	}
}
