using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Describes an alternate Prisma translate table that can be installed in the Prisma. 
	/// Translate tables determine the symbol mappings that are reported from each bubble 
	/// response field. The first ten translate tables are installed in the Prisma and are not 
	/// settable by the user. The remaining translate tables (11 thru 99) can be set up by the user.
	/// </summary>
	/// <seealso cref="Application.TranslateTables">Application.TranslateTables</seealso>
	[DebuggerDisplay("Name={Name}, Omit={Omit}, Multiple={Multiple}, Choices.Count={Choices.Count}")]
	public sealed class TranslateTable : ApplicationElement
	{
		/// <summary>
		/// These ten built-in tables are created with no application; IsComputed tells five of them
		/// apart by reference, so each must stay a distinct instance.
		/// </summary>
		private static readonly TranslateTable _Binary = new TranslateTable();
		private static readonly TranslateTable _BinaryCodedDecimal = new TranslateTable();
		private static readonly TranslateTable _BinaryScoring = new TranslateTable();
		private static readonly TranslateTable _BinaryWithParity = new TranslateTable();
		private static readonly TranslateTable _LithoCode = new TranslateTable();
		private static readonly TranslateTable _Numeric = new TranslateTable();
		private static readonly TranslateTable _Alphanumeric = new TranslateTable();
		private static readonly TranslateTable _OneDigitResponse = new TranslateTable();
		private static readonly TranslateTable _TwoDigitResponse = new TranslateTable();
		private static readonly TranslateTable _AlphabeticNoSpace = new TranslateTable();

		/// <summary>
		/// Names the built-in tables and gives the ones that aren't computed their choices.
		/// </summary>
		static TranslateTable()
		{
			string digits = "0123456789", letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			System.Func<string, IEnumerable<string>> each = s => s.Select(c => c.ToString());
			BuiltIn(_Binary, "Binary");
			BuiltIn(_BinaryCodedDecimal, "BCD");
			BuiltIn(_BinaryScoring, "Binary (Scoring)");
			BuiltIn(_BinaryWithParity, "Binary with parity");
			BuiltIn(_LithoCode, "Litho-code");
			BuiltIn(_Numeric, "Numeric", each(digits));
			BuiltIn(_Alphanumeric, "Alphanumeric", each(letters + digits));
			BuiltIn(_OneDigitResponse, "One Digit Response", each("1234567890"));
			BuiltIn(_TwoDigitResponse, "Two Digit Response", Enumerable.Range(1, 99).Select(i => i.ToString("00")));
			BuiltIn(_AlphabeticNoSpace, "Alphabetic No Space", each(letters));
		}

		private static void BuiltIn(TranslateTable table, string name, IEnumerable<string> choices = null)
		{
			table._IsSystemTranslate = true;
			table._Name = name;
			table._Choices = new List<string>(choices ?? new string[0]);
		}

		/// <summary>
		/// Specifies the maximum length of a translate table name.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxName = 40;

		/// <summary>
		/// Specifies the maximum length of a translate table choice.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxChoice = 99;

		/// <summary>
		/// Specifies the maximum number of choices in a translate table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxEntries = 10000;

		/// <summary>
		/// Checks in order: non-blank, at most MaxName (40) characters, not the reserved name
		/// unless this is a system table, then unique within the owning application. A
		/// whitespace-only name also throws ArgumentNullException.
		/// </summary>
		private void ValidateName(string value)
		{
			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentNullException("value");
			}

			if (value.Length > MaxName)
			{
				throw new ArgumentOutOfRangeException("value", (object)value, string.Format(Application.FormatProvider, "String length {0} exceeded maximum {1}", value.Length, MaxName));
			}

			// System tables are exempt here, so a built-in table may carry the reserved name that
			// user tables may not.
			if (!_IsSystemTranslate)
			{
				if (CaldeviaInterop.Duplicates(value, "Unused system translate"))
				{
					throw new ApplicationDefinitionException("Translate Table name \"Unused system translate\" is reserved.");
				}
			}

			// A table with no application, such as a built-in one, skips the uniqueness check.
			Application application = _Application;
			if (application != null)
			{
				if (!application.IsTranslateTableNameUnique(value))
				{
					throw new ApplicationDefinitionException(string.Format(Application.FormatProvider, "Translate Table name '{0}' must be unique within the application.", value));
				}
			}
		}

		/// <summary>
		/// Rules: the list is non-null and holds at most MaxEntries (10000) items, each non-null
		/// and 1 to MaxChoice (99) characters long. An empty list is accepted only for a system
		/// table.
		/// </summary>
		private void ValidateChoices(IList<string> choices)
		{
			if (choices == null)
			{
				throw new ArgumentNullException("choices", "");
			}

			if (choices.Count < 1)
			{
				if (!_IsSystemTranslate)
				{
					throw new ApplicationDefinitionException("Translate Table has no choices defined.");
				}
			}

			if (choices.Count > MaxEntries)
			{
				throw new ApplicationDefinitionException(string.Format("Maximum entries per translate table {0} exceeded.", MaxEntries));
			}

			foreach (string choice in choices)
			{
				if (choice == null)
					throw new ArgumentOutOfRangeException("choices", null, string.Format(Application.FormatProvider, "String cannot be null"));
				if (choice.Length < 1 || choice.Length > MaxChoice)
					throw new ArgumentOutOfRangeException("choices", choice, string.Format(Application.FormatProvider, "String length {0} must be between {1} and {2}", choice.Length, 1, MaxChoice));
			}
		}

		/// <summary>
		/// Unlike the choices, an empty string passes here; only null and lengths over MaxChoice
		/// are rejected.
		/// </summary>
		private static void ValidateChoice(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value", "");
			}

			if (value.Length > MaxChoice)
			{
				throw new ArgumentOutOfRangeException("value", (object)value, string.Format(Application.FormatProvider, "String length {0} exceeded maximum {1}", value.Length, MaxChoice));
			}
		}

		private string _Omit = " ";

		private string _Multiple = "*";

		private bool _IsSystemTranslate = false;

		private List<string> _Choices = new List<string>();

		internal TranslateTable(Application application)
			: base(application)
		{
		}

		internal TranslateTable()
			: base(null)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			// nothing extra to verify on this object
		}

		/// <summary>
		/// Every value is left-aligned to the width of the longest entry, so the angle brackets
		/// line up. With Length 3, "*" prints as "&lt;*  &gt;".
		/// </summary>
		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("{0}\tLength: {1}\tFlags: {2}", Name, Length, 0);
			desc.AppendLine();

			// The doubled braces produce a composite format such as "{0,-3}" when Length is 3.
			string choiceFormat = string.Format("{{0,-{0}}}", Length);

			{
				string omit = _Omit;
				desc.AppendFormat("\tOmit:    \t<{0}>", string.Format(choiceFormat, omit));
				desc.AppendLine();
			}

			{
				string multiple = _Multiple;
				desc.AppendFormat("\tMultiple:\t<{0}>", string.Format(choiceFormat, multiple));
				desc.AppendLine();
			}

			int choiceNumber = 0;
			foreach (string choice in _Choices.AsReadOnly())
			{
				string entry = choice;
				++choiceNumber;
				desc.AppendFormat("\t{0}:\t\t<{1}>", choiceNumber, string.Format(choiceFormat, entry));
				desc.AppendLine();
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public sealed override string ToString()
		{
			return string.Format("Name=\"{0}\", Omit={1}, Multiple={2}, Choices.Count={3}", _Name, _Omit, _Multiple, _Choices.Count);
		}

		/// <summary>
		/// Gets a value indicating a brief description of this instance.
		/// </summary>
		/// <value>   
		/// A string that reports the name of the translate table and the translations that it performs.
		/// </value>
		public override string Description
		{
			get
			{
				StringBuilder desc = new StringBuilder();

				Application application = _Application;
				if (application == null)
				{
					desc.Append("This is a built-in translate table (Tables 1 through 10 are reserved for system defined translations.)");
				}
				else
				{
					// Table numbers shown to users are one-based, so the first table in the list
					// prints as "Table 1".
					desc.AppendFormat("Table {0}: ", application.TranslateTables.IndexOf(this) + 1);
				}
				desc.AppendLine();
				AppendDescriptionTo(desc);

				return desc.ToString();
			}
		}

		/// <summary>
		/// Gets or sets the Name of this TranslateTable. Translate table names must be unique 
		/// within an application, and cannot duplicate 'Unused system translate'. If null or the empty string 
		/// is specified, an exception is thrown.
		/// </summary>
		/// <value>The name of the translate table.</value>
		/// <seealso cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.MaxName">TranslateTable.MaxName</seealso>
		[DefaultValue("")]
		public override string Name
		{
			internal set
			{
				// Assigning the current name again does nothing, so that table cannot fail the
				// uniqueness check against itself.
				if (!string.Equals(value, _Name))
				{
					// Validation runs before CheckReadOnly, so a bad name reports a validation
					// error even on a read-only table.
					ValidateName(value);
					CheckReadOnly();
					_Name = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value that is reported by the Prisma to software, 
		/// indicating that the field was not used.
		/// </summary>
		/// <value>
		/// The omit.
		/// </value>
		[DefaultValue(" ")]
		public string Omit
		{
			get { return _Omit; }
			set
			{
				ValidateChoice(value);
				CheckReadOnly();
				_Omit = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that is reported by the Prisma to software,
		/// indicating that the field has multiple answers.
		/// </summary>
		/// <value>
		/// The multiple.
		/// </value>
		[DefaultValue("*")]
		public string Multiple
		{
			get { return _Multiple; }
			set
			{
				ValidateChoice(value);
				CheckReadOnly();
				_Multiple = value;
			}
		}

		/// <summary>
		/// Gets the maximum <see cref="string.Length"/> of the <see cref="Choices"/>, as well as
		/// the <see cref="Omit"/> and <see cref="Multiple"/> character(s).
		/// </summary>
		/// <value>
		/// The length of the choices.
		/// </value>
		public int Length
		{
			// The longest of Omit, Multiple and every choice. With Omit " ", Multiple "*" and
			// choices "10" and "100", this gives 3.
			get
			{
				int value = Math.Max(_Omit.Length, _Multiple.Length);

				foreach (string choice in _Choices)
				{
					value = Math.Max(value, choice.Length);
				}
				return value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this table provide a translation that is computed in software.
		/// </summary>
		/// <value>
		///   <c>true</c> if this <see cref="TranslateTable"/> provide a computed translation; otherwise, <c>false</c>.
		/// </value>
		public bool IsSystemTranslate
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return _IsSystemTranslate; }
			[param: MarshalAs(UnmanagedType.U1)]
			internal set { _IsSystemTranslate = value; }
		}


		/// <summary>
		/// Gets or sets the collection of choices that constitute this translate table. If all
		/// choices cannot be set because they exceed <see cref="MaxName"/> or 
		/// if <see cref="MaxChoice"/> is exceeded, an exception is thrown. <see cref="MaxEntries"/>
		/// must not be exceeded in the colleciton or setting this property fails.
		/// </summary>
		/// <value>The collection of strings available as the translations or choices.</value>
		/// <seealso cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.MaxEntries">TranslateTable.MaxEntries</seealso>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<string> Choices
		{
			get { return _Choices.AsReadOnly(); }
		}

		/// <summary>
		/// Gets the <i>Binary</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Binary</i> translate table.
		/// </value>
		public static TranslateTable Binary
		{
			get { return _Binary; }
		}

		/// <summary>
		/// Gets the <i>Binary Coded Decimal</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Binary Coded Decimal</i> translate table.
		/// </value>
		public static TranslateTable BinaryCodedDecimal
		{
			get { return _BinaryCodedDecimal; }
		}

		/// <summary>
		/// Gets the <i>Binary Scoring</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Binary Scoring</i> translate table.
		/// </value>
		public static TranslateTable BinaryScoring
		{
			get { return _BinaryScoring; }
		}

		/// <summary>
		/// Gets the <i>Binary With Parity</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Binary With Parity</i> translate table.
		/// </value>
		public static TranslateTable BinaryWithParity
		{
			get { return _BinaryWithParity; }
		}

		/// <summary>
		/// Gets the <i>Litho Code</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Litho Code</i> translate table.
		/// </value>
		public static TranslateTable LithoCode
		{
			get { return _LithoCode; }
		}

		/// <summary>
		/// Gets the <i>Numeric</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Numeric</i> translate table.
		/// </value>
		public static TranslateTable Numeric
		{
			get { return _Numeric; }
		}

		/// <summary>
		/// Gets the <i>Alphanumeric</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Alphanumeric</i> translate table.
		/// </value>
		public static TranslateTable Alphanumeric
		{
			get { return _Alphanumeric; }
		}

		/// <summary>
		/// Gets the <i>1 Digit Response</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>1 Digit Response</i> translate table.
		/// </value>
		public static TranslateTable OneDigitResponse
		{
			get { return _OneDigitResponse; }
		}

		/// <summary>
		/// Gets the <i>2 Digit Response</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>2 Digit Response</i> translate table.
		/// </value>
		public static TranslateTable TwoDigitResponse
		{
			get { return _TwoDigitResponse; }
		}

		/// <summary>
		/// Gets the <i>Alphabetic No Space</i> translate table.
		/// </summary>
		/// <value>
		/// A read-only instance of the <i>Alphabetic No Space</i> translate table.
		/// </value>
		public static TranslateTable AlphabeticNoSpace
		{
			get { return _AlphabeticNoSpace; }
		}

		/// <summary>
		/// Sets the readable translate table choices, overwriting any existing values. If all
		/// choices cannot be set because they exceed <see cref="MaxName"/> or 
		/// if <see cref="MaxChoice"/> is exceeded, an exception is thrown. <see cref="MaxEntries"/>
		/// must not be exceeded in the given array or setting this property fails.
		/// </summary>
		/// <param name="choices">The array of strings used as readable responses in the translate table.</param>
		/// <seealso cref="Renvivik.ScanTools.Prisma.ApplicationDefinition.TranslateTable.MaxEntries">TranslateTable.MaxEntries</seealso>
		public void SetChoices(IList<string> choices)
		{
			ValidateChoices(choices);
			CheckReadOnly();
			// The caller's list is copied, so later changes to it do not reach this table.
			_Choices = new List<string>(choices);
		}

		/// <summary>
		/// Computes the summation of the first numeric choices.
		/// </summary>
		/// <param name="forCountChoices">The number of leading choices to sum.</param>
		/// <returns>
		/// The summation of the numeric choices, or 0 when a choice is not numeric.
		/// </returns>
		/// <exception cref="System.ArgumentException">
		/// The value of 'forCountChoices' exceeds the number for the defined choices.
		/// </exception>
		public double ComputeSumOfChoices(int forCountChoices)
		{
			// The count may equal Choices.Count. A zero or negative count returns 0, because the
			// loop stops at once.
			ReadOnlyCollection<string> choices = _Choices.AsReadOnly();
			if (forCountChoices > choices.Count)
			{
				throw new ArgumentException("'forCountChoices' exceeds the number of choices.");
			}

			double sumOfChoices = 0;
			foreach (string choice in _Choices.AsReadOnly())
			{
				// The post-decrement counts down the remaining choices, so exactly forCountChoices
				// items are summed.
				if (forCountChoices-- <= 0)
					break;

				int cv;
				// A single non-integer choice makes the whole result 0. For choices "1", "2", "A",
				// the sum of two is 3, but the sum of three is 0.
				if (!int.TryParse(choice, System.Globalization.NumberStyles.Integer, null, out cv))
					return 0;

				sumOfChoices += cv;
			}
			// The total is truncated to an integer before being returned as a double.
			return (int)sumOfChoices;
		}

		/// <summary>
		/// Gets a value indicating whether this table provide a translation that is computed in software.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this <see cref="TranslateTable"/> provide a computed translation; otherwise, <c>false</c>.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsComputed()
		{
			return object.ReferenceEquals(this, _Binary) ||
				object.ReferenceEquals(this, _BinaryWithParity) ||
				object.ReferenceEquals(this, _BinaryScoring) ||
				object.ReferenceEquals(this, _BinaryCodedDecimal) ||
				object.ReferenceEquals(this, _LithoCode);
		}

		/// <summary>
		/// Gets a value indicating whether this table will compute a sum when multiple choices
		/// are found in its associated bubble field.
		/// </summary>
		/// <returns>
		///   <c>true</c> if this table sums multiple responses; otherwise, <c>false</c>.
		/// </returns>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSummationCompatible()
		{
			// Computed tables are never summation compatible, whatever their choices hold.
			if (IsComputed())
				return false;
			ReadOnlyCollection<string> choices = _Choices.AsReadOnly();
			// Choices must all parse as integers and add up to more than zero. "0", "0" therefore
			// counts as incompatible.
			if (ComputeSumOfChoices(choices.Count) > 0)
				return true;
			return false;
		}
	}
}
