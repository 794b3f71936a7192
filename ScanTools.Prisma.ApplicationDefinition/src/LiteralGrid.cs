using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Represents a grid that has a literal value or text, and indicates that that literal value should be injected
    /// into the data stream at the appropriate point.
	/// </summary>
	[
	DebuggerDisplay("Text={Text}")
	]
	public sealed class LiteralGrid: Grid
	{
	
		/// <summary>
		/// A fixed text inserted into the output data. Its length decides DataLength.
		/// </summary>
		internal LiteralGrid(Application application, Sheet sheet) : base(application, sheet)
		{
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			base.Validate();
			// _Text starts as an empty string, so a grid whose Text was never set fails here.
			if (string.IsNullOrEmpty(this._Text))
			{
				throw new ArgumentException("Text cannot be null or empty string.");
			}
		}

		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			// The name is cut to 12 characters and padded to a width of 12 so that the columns
			// stay aligned.
			desc.AppendFormat("{0}: {1,-12}\t\t\t\t\t\t\t\t\t\t{2}\t{3}\t{4}",
				"Literal", _Text.Substring(0, Math.Min(12, _Text.Length)),
				FieldNumber, StartPositionInField, DataLength);
		}

		public sealed override string ToString()
		{
			return string.Format("Text={0}", _Text);
		}

		/// <summary>Name is never <c>null</c> or empty string -- if none is specified in an application definition file, 
		/// an exception will be thrown.  Name cannot be changed.</summary>
		public override string Name
		{
			get
			{
				return _Text;
			}
		}
		
		/// <summary>Must be no more than <see cref="MaxText"/> characters long; otherwise, an 
		/// <see cref="System.ArgumentOutOfRangeException"/> will be thrown.  The length of the text automatically 
		/// determines the value of this grid's <see cref="Grid.DataLength"/>.</summary>
		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("Text cannot be null or empty string.");
				}

				if (value.Length > MaxText)
				{
					throw new ArgumentOutOfRangeException("value", value, string.Format(
						Application.FormatProvider, "String length {0} exceeded maximum {1}", value.Length, MaxText));
				}
				
				CheckReadOnly();
				this._Text = value;
				// DataLength follows the text length, from 1 to MaxText. Setting the text is the
				// only way this class sets it.
				this.DataLength = value.Length;
			}
		}
	
		public static readonly Int32 MaxText = 99;

		private string _Text = string.Empty;
}
}
