/*
 * A recognition grid on a sheet that owns one AdvancedCharacterRecognition element, created in the
 * constructor, and exposes its settings as forwarding properties. The element must belong to the
 * same Application instance as the grid, which both the constructor and the CharacterRecognition
 * setter enforce. Reads go straight to the element and writes go through the element's own
 * setters, so its CheckReadOnly and length checks apply; BitoneEdgeContrast and EnableMod10Check
 * also run the grid's CheckReadOnly first.
 */
using System;
using System.ComponentModel;
using System.Text;

using Renvivik.ScanTools.Prisma.ApplicationDefinition.Recognition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	[System.Diagnostics.DebuggerDisplay( "CutoffValue={CutoffValue}, Orientation={Orientation}, EnableConditionalClipping={EnableConditionalClipping}, SideOfSheet={SideOfSheet}, Length={Length}" )]
	public sealed class RecognitionGrid : GrayboxGrid
	{
		public static readonly string Digits = "0123456789";
		public static readonly string UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public static readonly string LowerCase = "abcdefghijklmnopqrstuvwxyz";
		public static readonly string Punctuation = "'{}()[]:,!-.?\";";
		public static readonly string Miscellaneous = "&&\\/$¢@$=<>#%+_|";
		public static readonly int MaxCharacterFilterCustom = 100;

		internal RecognitionGrid( Application application, Sheet sheet )
			: base( application, sheet )
		{
			// Gives the grid its element during construction, so the forwarding properties below
			// have an element to read; a grid without an application throws here.
			this.SetAdvancedCharacterRecognition();
		}

		internal sealed override void AppendDescriptionTo( StringBuilder desc )
		{
			desc.Append( "ICR/OCR " );
			base.AppendDescriptionTo( desc );
		}

		public sealed override string ToString()
		{
			return string.Format( "CutoffValue={0}, EnableConditionalClipping={1}, SideOfSheet={2}, Length={3}", this.CutoffValue, this.EnableConditionalClipping, this.SideOfSheet, base.DataLength );
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public sealed override void Validate()
		{
			base.Validate();

			// In the shown code the field is only assigned non-null values, so this guards against
			// a grid whose element was never set.
			if ( this._CharacterRecognition == null )
			{
				throw new InvalidOperationException( "Character recognition must be specified." );
			}
		}

		internal Recognition.AdvancedCharacterRecognition CharacterRecognition
		{
			get { return this._CharacterRecognition; }
			set
			{
				if ( value == null )
				{
					throw new ArgumentNullException( "value", "Character recognition value cannot be null." );
				}
				Application app = base._Application;
				if ( app == null )
				{
					throw new InvalidOperationException( "Character recognition grid must be associated with application." );
				}
				Application app2 = value._Application;
				// Ownership is compared by reference through object casts, bypassing any
				// overloaded == on Application; an element with no application, or with a
				// different Application instance, falls through to the throw.
				if ( app2 != null && ( ( object )app2 ) == ( ( object )app ) )
				{
					// CheckReadOnly comes after the ownership checks, so a null or foreign element
					// reports its own error first.
					this.CheckReadOnly();
					this._CharacterRecognition = value;
					return;
				}
				throw new InvalidOperationException( "Character recognition must belong to this application." );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		private void SetAdvancedCharacterRecognition()
		{
			if ( this._Application == null )
			{
				throw new InvalidOperationException( "Character recognition grid must be associated with an application." );
			}
			// Replaces any existing element with a new one holding default settings.
			this.CheckReadOnly();
			this._CharacterRecognition = new Recognition.AdvancedCharacterRecognition( this._Application );
		}

		public Justification Justification
		{
			get { return this._CharacterRecognition.Justification; }
			set { this._CharacterRecognition.Justification = value; }
		}

		public PrintType PrintType
		{
			get { return this._CharacterRecognition.PrintType; }
			set { this._CharacterRecognition.PrintType = value; }
		}

		public bool BitoneEdgeContrast
		{
			get { return this._CharacterRecognition.BitoneEdgeContrast; }
			set
			{
				// The grid's check runs first, then the element's setter runs its own.
				this.CheckReadOnly();
				this._CharacterRecognition.BitoneEdgeContrast = value;
			}
		}

		public bool EnableMod10Check
		{
			get { return this._CharacterRecognition.EnableMod10Check; }
			set
			{
				this.CheckReadOnly();
				this._CharacterRecognition.EnableMod10Check = value;
			}
		}

		public int MinCharacterConfidence
		{
			get { return this._CharacterRecognition.MinCharacterConfidence; }
			set { this._CharacterRecognition.MinCharacterConfidence = value; }
		}

		public bool ExportSpaces
		{
			get { return this._CharacterRecognition.ExportSpaces; }
			set { this._CharacterRecognition.ExportSpaces = value; }
		}

		public FillMethod FillMethod
		{
			get { return this._CharacterRecognition.FillMethod; }
			set { this._CharacterRecognition.FillMethod = value; }
		}

		public HandprintStyle WritingStyle
		{
			get { return this._CharacterRecognition.WritingStyle; }
			set { this._CharacterRecognition.WritingStyle = value; }
		}

		public Filter CharacterFilterOptions
		{
			get { return this._CharacterRecognition.CharacterFilterOptions; }
			set { this._CharacterRecognition.CharacterFilterOptions = value; }
		}

		public string CharacterFilterCustom
		{
			get { return this._CharacterRecognition.CharacterFilterCustom; }
			// Forwards to the element's setter, so null throws ArgumentNullException and a length
			// of 100 or more throws InvalidOperationException.
			set { this._CharacterRecognition.CharacterFilterCustom = value; }
		}

		private Recognition.AdvancedCharacterRecognition _CharacterRecognition = null;
	}
}
