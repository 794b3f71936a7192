/*
 * Holds the recognition settings for the "Lead" engine on top of the base CharacterRecognition
 * settings, adding character filters, input style, number style and space export. Each setter runs
 * CheckReadOnly before it writes its backing field, so a field changes only after that check
 * passes; CharacterFilterCustom validates its value before that check. AppendDescriptionTo
 * replaces the base description rather than extending it, writing General, Characters and
 * Miscellaneous sections from the current field values.
 */
using System;
using System.ComponentModel;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Recognition
{
	[System.Diagnostics.DebuggerDisplay( "Fill={Fill}, MinCharacterConfidence={MinCharacterConfidence}, CharacterFilterOptions={CharacterFilterOptions}, FillMethod={FillMethod}" )]
	internal sealed class AdvancedCharacterRecognition : CharacterRecognition
	{
		public static readonly string Digits = "0123456789";
		public static readonly string UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public static readonly string LowerCase = "abcdefghijklmnopqrstuvwxyz";
		public static readonly string Punctuation = "'{}()[]:,!-.?\";";
		public static readonly string Miscellaneous = "&&\\/$¢@$=<>#%+_|";
		/// <summary>
		/// Length bound for CharacterFilterCustom: the setter rejects a string whose length equals
		/// or exceeds it, so 99 characters is the longest accepted.
		/// </summary>
		public static readonly int MaxCharacterFilterCustom = 100;

		internal AdvancedCharacterRecognition( Application application )
			: base( application )
		{
			// The constructor fixes the engine identity: Signature becomes "Lead" and Engine moves
			// from the base default Unknown to Lead, with Engine's setter running CheckReadOnly
			// here as well.
			this.Signature = "Lead";
			base.Engine = EngineType.Lead;
		}

		/// <summary>
		/// Does not call the base version, so the base "Special." heading never appears for this
		/// type; the Edge Contrast and Mod 10 lines are written here under Miscellaneous instead.
		/// </summary>
		internal sealed override void AppendDescriptionTo( StringBuilder desc )
		{
			desc.AppendFormat( "\t\tRecognition Engine: {0}", EnumHelper.GetDescription( base.Engine ) );
			desc.AppendLine();

			desc.AppendLine( "\t\tGeneral" );
			
			desc.AppendFormat( "\t\t\tPrint Type: {0}", EnumHelper.GetDescription( this.PrintType ) );
			desc.AppendLine();

			FillMethod fillMethod = this._FillMethod;
			desc.AppendFormat( "\t\t\tInput Style: {0}", EnumHelper.GetDescription( fillMethod ) );
			desc.AppendLine();

			desc.AppendLine( "\t\tCharacters" );
			// With no filter flags set, a single line shows the description of Filter.None, and
			// any custom filter text is not printed even if one was assigned.
			if ( this._CharacterFilterOptions == Filter.None )
			{
				desc.AppendFormat( "\t\t\t{0}", EnumHelper.GetDescriptionFlags( Filter.None ) );
				desc.AppendLine();
			}
			else
			{
				// Whitespace-only custom text counts as absent, so the default empty string adds
				// no Custom line.
				bool customFilterSpecified = !string.IsNullOrWhiteSpace( this._CharacterFilterCustom );
				// Enum.GetValues yields the values sorted by numeric value, so flag lines come out
				// in that order; with the default Digit | UpperCase | LowerCase, three lines are
				// written.
				foreach ( Filter value in Enum.GetValues( typeof( Filter ) ) )
				{
					// None is skipped because HasFlag with a zero value returns true for every
					// options value and would otherwise always be listed.
					if ( value == Filter.None )
					{
						continue;
					}
					if ( this._CharacterFilterOptions.HasFlag( value ) )
					{
						// A set Plus flag gets no line of its own.
						if ( value == Filter.Plus )
						{
							continue;
						}
						desc.AppendFormat( "\t\t\t{0}", EnumHelper.GetDescriptionFlags( value ) );
						desc.AppendLine();
					}
				}
				if ( customFilterSpecified )
				{
					desc.AppendFormat( "\t\t\tCustom: {0}", this._CharacterFilterCustom );
					desc.AppendLine();
				}
			}

			desc.AppendLine( "\t\tMiscellaneous" );
			// The percent sign is literal, so the default confidence of 35 prints as "Min Char
			// Confidence: 35%".
			desc.AppendFormat( "\t\t\tMin Char Confidence: {0}%", base.MinCharacterConfidence );
			desc.AppendLine();

			desc.AppendFormat( "\t\t\tJustification: {0}", EnumHelper.GetDescription( this.Justification ) );
			desc.AppendLine();

			HandprintStyle writingStyle = this._WritingStyle;
			desc.AppendFormat( "\t\t\tNumber Style: {0}", EnumHelper.GetDescription( writingStyle ) );
			desc.AppendLine();

			string value3 = (this._ExportSpaces) ? "Yes" : "No";
			desc.AppendFormat( "\t\t\tExport Spaces: {0}", value3 );
			desc.AppendLine();

			string value3a = (this.BitoneEdgeContrast) ? "Yes" : "No";
			desc.AppendFormat( "\t\t\tEdge Contrast Adjustment: {0}", value3a );
			desc.AppendLine();

			string value2 = (this.EnableMod10Check) ? "Yes" : "No";
			desc.AppendFormat( "\t\t\tMod 10 check: {0}", value2 );
			desc.AppendLine();
		}

		public sealed override string ToString()
		{
			return string.Format( "Fill={0}, MinCharacterConfidence={1}, CharacterFilterOptions={2}, FillMethod={3}", new object[] { this.Fill, base.MinCharacterConfidence, this._CharacterFilterOptions, this._FillMethod } );
		}

		public bool ExportSpaces
		{
			get { return this._ExportSpaces; }
			set
			{
				this.CheckReadOnly();
				this._ExportSpaces = value;
			}
		}

		public FillMethod FillMethod
		{
			get { return this._FillMethod; }
			set
			{
				this.CheckReadOnly();
				this._FillMethod = value;
			}
		}

		public HandprintStyle WritingStyle
		{
			get { return this._WritingStyle; }
			set
			{
				this.CheckReadOnly();
				this._WritingStyle = value;
			}
		}

		public Filter CharacterFilterOptions
		{
			get { return this._CharacterFilterOptions; }
			set
			{
				this.CheckReadOnly();
				this._CharacterFilterOptions = value;
			}
		}

		public string CharacterFilterCustom
		{
			get { return this._CharacterFilterCustom; }
			set
			{
				// These checks run before CheckReadOnly, so a null or overlong value fails with
				// its own exception even on a read-only element; an empty string passes both.
				if ( value == null )
				{
					throw new ArgumentNullException( "value" );
				}
				// Example: a 99-character string is stored, while a 100-character string throws
				// because 100 >= 100.
				if ( value.Length >= AdvancedCharacterRecognition.MaxCharacterFilterCustom )
				{
					throw new InvalidOperationException( string.Format( "CharacterFilterCustom length must be less than {0}.", AdvancedCharacterRecognition.MaxCharacterFilterCustom ) );
				}
				this.CheckReadOnly();
				this._CharacterFilterCustom = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal Performance Performance
		{
			get { return this._Performance; }
			set
			{
				this.CheckReadOnly();
				this._Performance = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal int CharacterSpacing
		{
			get { return this._CharacterSpacing; }
			set
			{
				this.CheckReadOnly();
				this._CharacterSpacing = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal int CharacterWidth
		{
			get { return this._CharacterWidth; }
			set
			{
				this.CheckReadOnly();
				this._CharacterWidth = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal int CharacterHeight
		{
			get { return this._CharacterHeight; }
			set
			{
				this.CheckReadOnly();
				this._CharacterHeight = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal bool EnableSpellCheck
		{
			get { return this._EnableSpellCheck; }
			set
			{
				this.CheckReadOnly();
				this._EnableSpellCheck = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal bool EnableCorrection
		{
			get { return this._EnableCorrection; }
			set
			{
				this.CheckReadOnly();
				this._EnableCorrection = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal int SpellCheckDictionaryID
		{
			get { return this._SpellCheckDictionaryID; }
			set
			{
				this.CheckReadOnly();
				this._SpellCheckDictionaryID = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal ZoneType ZoneType
		{
			get { return this._ZoneType; }
			set
			{
				this.CheckReadOnly();
				this._ZoneType = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal Language Language
		{
			get { return this._Language; }
			set
			{
				this.CheckReadOnly();
				this._Language = value;
			}
		}

		private int _CharacterSpacing = 0;
		private int _CharacterWidth = 0;
		private int _CharacterHeight = 0;
		private bool _EnableSpellCheck = false;
		private bool _EnableCorrection = false;
		/// <summary>
		/// Defaults: spaces are exported, and the filter allows digits and both letter cases with
		/// no custom characters.
		/// </summary>
		private bool _ExportSpaces = true;
		private FillMethod _FillMethod = Renvivik.ScanTools.Prisma.ApplicationDefinition.FillMethod.Default;
		private HandprintStyle _WritingStyle = HandprintStyle.US;
		private ZoneType _ZoneType;
		private Language _Language;
		private Performance _Performance;
		private Filter _CharacterFilterOptions = Filter.Digit | Filter.UpperCase | Filter.LowerCase;
		private string _CharacterFilterCustom = string.Empty;
		private int _SpellCheckDictionaryID = 0;
	}
}
