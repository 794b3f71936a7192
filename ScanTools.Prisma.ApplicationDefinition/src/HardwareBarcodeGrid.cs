/*
 * Describes a bar code the scanner itself decodes, as a ResolvedGrid tied to an Application and
 * Sheet. It adds a hardware bar code number, pins the side of sheet to Front and limits DataLength
 * to Grid.MaxLength. Validate extends the base check by requiring that number to be positive. Both
 * setters run their range checks before CheckReadOnly.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Represents a hardware bar code.  This is a bar code detected and interpreted by the scanner, NOT one that is 
    /// returned in an image.
	/// </summary>
	[
	DebuggerDisplay("HardwareBarcodeNumber={HardwareBarcodeNumber}, SideOfSheet={SideOfSheet}, Length={Length}")
	]
	public sealed class HardwareBarcodeGrid: ResolvedGrid
	{
	
		internal HardwareBarcodeGrid(Application application, Sheet sheet) : base(application, sheet)
		{
		}

		
		[EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate()
		{
		    base.Validate();
		    // The setter allows 0, so a number of 0 is accepted when set and only rejected here.
		    if (_HardwareBarcodeNumber <= 0)
		    {
		        throw new InvalidOperationException("Hardware barcode number must be specified.");
		    }
		}

		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			// Writes one tab-separated row: the label and number, an empty column, then field
			// number, start position, data length and a fixed type label.
			desc.AppendFormat("{0} {1}\t\t\t\t\t\t\t\t\t{2}\t{3}\t{4}\t{5}\t{6}",
				"Hardware bar code", _HardwareBarcodeNumber,
				"", FieldNumber, StartPositionInField, DataLength, "Bar code");
			
			// Passes a null region and false to the base clip description.
			Region reg = null;
			AppendClipDescriptionTo(desc, reg, false);
		}

		public sealed override string ToString()
		{
			return string.Format("HardwareBarcodeNumber={0}, SideOfSheet={1}, Length={2}",
			 _HardwareBarcodeNumber, SideOfSheet, DataLength);
		}
		

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public sealed override Int32 DataLength
		{
			// Only the setter is overridden; the getter is inherited. Out-of-range lengths throw
			// before the read-only check, so they raise ArgumentOutOfRangeException even on a
			// read-only grid.
			internal set
			{
				if (value < 0 || value > Grid.MaxLength)
				{
					throw new ArgumentOutOfRangeException("value", string.Format("Length must be between 0 and {0}.", Grid.MaxLength));
				}
				CheckReadOnly();
				base.DataLength = value;
			}
		}
		
		
		public Int32 HardwareBarcodeNumber
		{
			get
			{
				return _HardwareBarcodeNumber;
			}
			internal set
			{
				if (value < 0)
				{
					throw new InvalidOperationException("Hardware barcode number must be greater than or equal to 0.");
				}
				
				CheckReadOnly();
				this._HardwareBarcodeNumber = value;
			}
		}

		public override SideOfSheet SideOfSheet
		{
			get
			{
				// Returns Front whatever the sheet holds, so this grid never reports the back
				// side.
				return ApplicationDefinition.SideOfSheet.Front;
			}
		}


		/// <summary>
		/// Starts at 1 so a newly created grid passes Validate without the number being set.
		/// </summary>
		private Int32 _HardwareBarcodeNumber = 1;
	}
}
