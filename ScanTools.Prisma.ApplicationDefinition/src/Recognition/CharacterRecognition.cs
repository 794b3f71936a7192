/*
 * Base recognition settings for recognition elements: engine identity, print type, justification,
 * bitone conversion, rotation, alternates, a confidence threshold and a mod 10 check flag. Every
 * setter except Signature's calls CheckReadOnly before writing its backing field.
 * AppendDescriptionTo renders the common settings as indented text, and derived types can override
 * it, as AdvancedCharacterRecognition does.
 */
using System;
using System.ComponentModel;
using System.Text;

using Renvivik.ScanTools.Prisma.ApplicationDefinition.Recognition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Recognition
{
	[System.Diagnostics.DebuggerDisplay( "Engine={Engine}, Fill={Fill}, MinCharacterConfidence={MinCharacterConfidence}" )]
	internal class CharacterRecognition : ApplicationElement
	{
		internal CharacterRecognition( Application application )
			: base( application )
		{
		}

		/// <summary>
		/// Unlike the other setters, this one does not call CheckReadOnly; the field holds "Nill"
		/// until a derived constructor assigns a signature.
		/// </summary>
		internal string Signature
		{
			get { return this._Signature; }
			set { this._Signature = value; }
		}

		internal int Sentinel
		{
			get { return this._Sentinel; }
			set
			{
				this.CheckReadOnly();
				this._Sentinel = value;
			}
		}

		internal EngineType Engine
		{
			get { return this._Engine; }
			set
			{
				this.CheckReadOnly();
				this._Engine = value;
			}
		}

		public Justification Justification
		{
			get { return this._Justification; }
			set
			{
				this.CheckReadOnly();
				this._Justification = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal Rotation Rotation
		{
			get { return this._Rotation; }
			set
			{
				this.CheckReadOnly();
				this._Rotation = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal AlternatesSupported AlternatesSupported
		{
			get { return this._AlternatesSupported; }
			set
			{
				this.CheckReadOnly();
				this._AlternatesSupported = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal char QuestionableCharacter
		{
			get { return this._QuestionableCharacter; }
			set
			{
				this.CheckReadOnly();
				this._QuestionableCharacter = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal byte[] Blob
		{
			get { return this._Blob; }
			// The array is stored by reference, not copied, so later changes to the caller's array
			// show through this property.
			set
			{
				this.CheckReadOnly();
				this._Blob = value;
			}
		}

		/// <summary>
		/// Writes engine and print type under General, then confidence, justification, edge
		/// contrast and mod 10 under a "Special." heading; enum values go through
		/// EnumHelper.GetDescription and booleans print as Yes or No.
		/// </summary>
		internal override void AppendDescriptionTo( StringBuilder desc )
		{
			EngineType engine = this._Engine;
			desc.AppendFormat( "\t\tRecognition Engine: {0}", EnumHelper.GetDescription( engine ) );
			desc.AppendLine();

			desc.AppendLine( "\t\tGeneral" );
			
			PrintType printType = this._PrintType;
			desc.AppendFormat( "\t\t\tPrint Type: {0}", EnumHelper.GetDescription( printType ) );
			desc.AppendLine();

			desc.AppendLine( "\t\tSpecial." );
			// The percent sign is literal, so the default 35 prints as "35%".
			desc.AppendFormat( "\t\t\tMin Char Confidence: {0}%", this._MinCharacterConfidence );
			desc.AppendLine();

			Justification justification = this._Justification;
			desc.AppendFormat( "\t\t\tJustification: {0}", EnumHelper.GetDescription( justification ) );
			desc.AppendLine();

			string value2 = (this._BitoneEdgeContrast) ? "Yes" : "No";
			desc.AppendFormat( "\t\t\tEdge Contrast Adjustment: {0}", value2 );
			desc.AppendLine();

			string value1 = (this._EnableMod10Check) ? "Yes" : "No";
			desc.AppendFormat( "\t\t\tMod 10 check: {0}", value1 );
			desc.AppendLine();
		}

		public override string ToString()
		{
			// Reads the backing fields directly and gives the same three values as the
			// DebuggerDisplay attribute.
			return string.Format( "Engine={0}, Fill={1}, MinCharacterConfidence={2}", this._Engine, this._Fill, this._MinCharacterConfidence );
		}

		public PrintType PrintType
		{
			get { return this._PrintType; }
			set
			{
				this.CheckReadOnly();
				this._PrintType = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal BitoneConversionType BitoneConversion
		{
			get { return this._BitoneConversion; }
			set
			{
				this.CheckReadOnly();
				this._BitoneConversion = value;
			}
		}

		public bool BitoneEdgeContrast
		{
			get { return this._BitoneEdgeContrast; }
			set
			{
				this.CheckReadOnly();
				this._BitoneEdgeContrast = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal short BitoneManualThreshold
		{
			get { return this._BitoneManualThreshold; }
			set
			{
				this.CheckReadOnly();
				this._BitoneManualThreshold = value;
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal FillType Fill
		{
			get { return this._Fill; }
			set
			{
				this.CheckReadOnly();
				this._Fill = value;
			}
		}

		public bool EnableMod10Check
		{
			get { return this._EnableMod10Check; }
			set
			{
				this.CheckReadOnly();
				this._EnableMod10Check = value;
			}
		}

		/// <summary>
		/// Exposed as int but kept in a short field; the setter narrows the value with a cast after
		/// CheckReadOnly.
		/// </summary>
		public int MinCharacterConfidence
		{
			get { return this._MinCharacterConfidence; }
			set
			{
				this.CheckReadOnly();
				this._MinCharacterConfidence = (short)value;
			}
		}

		/// <summary>
		/// Engine stays Unknown unless a derived type or caller assigns one.
		/// </summary>
		private EngineType _Engine = EngineType.Unknown;
		private int _Sentinel = 0;
		private PrintType _PrintType = Renvivik.ScanTools.Prisma.ApplicationDefinition.PrintType.MachinePrint;
		private Justification _Justification = Renvivik.ScanTools.Prisma.ApplicationDefinition.Justification.Left;
		private byte[] _Blob = null;
		private bool _EnableMod10Check = false;
		private bool _BitoneEdgeContrast = true;
		private short _BitoneManualThreshold = 0;
		private string _Signature = "Nill";
		/// <summary>
		/// '?' is the default questionable character, and three alternates is the default support
		/// level.
		/// </summary>
		private char _QuestionableCharacter = '?';
		private BitoneConversionType _BitoneConversion = BitoneConversionType.Adaptive;
		private FillType _Fill = FillType.Spaces;
		private Rotation _Rotation = Rotation._0;
		private AlternatesSupported _AlternatesSupported = AlternatesSupported._3;
		private short _MinCharacterConfidence = 35;
	}
}
