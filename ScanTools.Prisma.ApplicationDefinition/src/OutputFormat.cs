/*
 * Describes how a conversion profile writes records out. Each format takes its application from
 * its conversion profile. The delimited ASCII and fixed formats each own a collection that builds
 * their converted records by reflection. A converted record checks that a field belongs to its
 * record before storing it. These two formats describe themselves as a record-delimiter line
 * followed by each converted record's name and fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Record delimiters the output formats start with.
	/// </summary>
	public static class ControlCharacters
	{
		/// <summary>
		/// FriendlyDelimiter shows this empty delimiter as "None".
		/// </summary>
		public const string None = "";
		public const string CRLF = "\r\n";
	}

	/// <summary>
	/// Base of the output formats of a conversion profile.
	/// </summary>
	public abstract class OutputFormat : ApplicationElement
	{
		public static readonly int MaxDelimiterLength = 4;
		/// <summary>
		/// With the invariant culture, numbers formatted through it do not change with the
		/// machine's regional settings.
		/// </summary>
		internal static readonly IFormatProvider FormatProvider = CultureInfo.InvariantCulture;

		internal readonly ConversionProfile _ConversionProfile;
		private readonly OutputFormatType _OutputFormatType;

		/// <summary>
		/// A null profile gives the base a null application rather than throwing here.
		/// </summary>
		internal OutputFormat(ConversionProfile conversionProfile, OutputFormatType outputFormatType)
			: base(conversionProfile != null ? conversionProfile._Application : null)
		{
			_ConversionProfile = conversionProfile;
			_OutputFormatType = outputFormatType;
		}

		public OutputFormatType OutputFormatType { get { return _OutputFormatType; } }

		/// <summary>
		/// Shows control characters by name, e.g. "\r\n" as "CR/LF".
		/// </summary>
		internal static string FriendlyDelimiter(string delimiter)
		{
			if (string.IsNullOrEmpty(delimiter))
				return "None";
			// The order of replacements matters: "\r\n" becomes "CR\n", then "CRLF", then "CR/LF".
			// A lone "\r" stays "CR", "\t" becomes "Tab", and other characters pass through
			// unchanged, so "|\t" shows as "|Tab".
			return delimiter.Replace("\r", "CR").Replace("\n", "LF").Replace("CRLF", "CR/LF").Replace("\t", "Tab");
		}
	}

	/// <summary>
	/// Output as delimited ASCII.
	/// </summary>
	public sealed class DelimitedAsciiOutputFormat : OutputFormat
	{
		internal DelimitedAsciiOutputFormat(ConversionProfile conversionProfile)
			: base(conversionProfile, OutputFormatType.DelimitedAscii)
		{
			// The collection keeps the profile so that each record it creates gets the profile's
			// application.
			ConvertedRecords = new ConvertedRecordCollection<DelimitedAsciiConvertedRecord>(conversionProfile);
		}

		public ConvertedRecordCollection<DelimitedAsciiConvertedRecord> ConvertedRecords { get; }
		public bool OutputFieldNames { get; internal set; }
		public OutputExtensionType OutputExtension { get; internal set; } = OutputExtensionType.Txt;
		public string FieldDelimiter { get; internal set; } = ",";
		public string TextEnvelope { get; internal set; } = "\"";
		public string RecordDelimiter { get; internal set; } = ControlCharacters.CRLF;

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			// With the default delimiter this appends "\tRecord delimiter: CR/LF".
			desc.AppendFormat(Properties.Resources.ODE_OutFormat_RecDelimiter, FriendlyDelimiter(RecordDelimiter));
			desc.AppendLine();
			foreach (DelimitedAsciiConvertedRecord record in ConvertedRecords)
				record.AppendDescriptionTo(desc);
		}
	}

	/// <summary>
	/// Output as fixed-length records.
	/// </summary>
	public sealed class FixedOutputFormat : OutputFormat
	{
		internal FixedOutputFormat(ConversionProfile conversionProfile)
			: base(conversionProfile, OutputFormatType.Fixed)
		{
			ConvertedRecords = new ConvertedRecordCollection<FixedConvertedRecord>(conversionProfile);
		}

		public ConvertedRecordCollection<FixedConvertedRecord> ConvertedRecords { get; }
		public string RecordDelimiter { get; internal set; } = ControlCharacters.CRLF;

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat(Properties.Resources.ODE_OutFormat_RecDelimiter, FriendlyDelimiter(RecordDelimiter));
			desc.AppendLine();
			foreach (FixedConvertedRecord record in ConvertedRecords)
				record.AppendDescriptionTo(desc);
		}
	}

	/// <summary>
	/// A record of the application as an output format writes it: the record and the fields taken.
	/// </summary>
	public abstract class ConvertedRecord : ApplicationElement
	{
		/// <summary>
		/// Fields are kept in the order they are added, and that is the order the description lists
		/// them in.
		/// </summary>
		internal List<Field> _Fields = new List<Field>();

		internal ConvertedRecord(Application application, Record record) : base(application)
		{
			Record = record;
		}

		public Record Record { get; }

		public ReadOnlyCollection<Field> Fields { get { return _Fields.AsReadOnly(); } }

		/// <summary>
		/// Adds a field of the record to the converted output.
		/// </summary>
		internal void AddFieldsIncluded(Field field)
		{
			if (field == null)
				throw new ArgumentNullException("field");
			// When Record is null the membership check is skipped, so any field is accepted. The
			// read-only check comes only after both argument checks.
			if (Record != null && !Record._Fields.Contains(field))
				throw new ApplicationDefinitionException(string.Format("Field {0} is not in record {1}.", field.Name, Record.Name));
			CheckReadOnly();
			_Fields.Add(field);
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			// A null Record prints an empty name instead of failing.
			desc.AppendFormat("\tRecord: {0}", Record != null ? Record.Name : string.Empty);
			desc.AppendLine();
			foreach (Field field in _Fields)
			{
				desc.AppendFormat("\t\t{0}", field.Name);
				desc.AppendLine();
			}
		}
	}

	/// <summary>
	/// This subclass and the four below add nothing to the base. They fix the record type a
	/// collection builds, and each constructor's parameters (application, record) must match what
	/// NewConvertedRecord passes.
	/// </summary>
	public sealed class DelimitedAsciiConvertedRecord : ConvertedRecord
	{
		internal DelimitedAsciiConvertedRecord(Application application, Record record) : base(application, record) { }
	}

	public sealed class FixedConvertedRecord : ConvertedRecord
	{
		internal FixedConvertedRecord(Application application, Record record) : base(application, record) { }
	}

	public sealed class DossierConvertedRecord : ConvertedRecord
	{
		internal DossierConvertedRecord(Application application, Record record) : base(application, record) { }
	}

	public sealed class Ibm3881ConvertedRecord : ConvertedRecord
	{
		internal Ibm3881ConvertedRecord(Application application, Record record) : base(application, record) { }
	}

	public sealed class SpssConvertedRecord : ConvertedRecord
	{
		internal SpssConvertedRecord(Application application, Record record) : base(application, record) { }
	}

	/// <summary>
	/// The converted records of one output format.
	/// </summary>
	public sealed class ConvertedRecordCollection<T> : IEnumerable<T> where T : ConvertedRecord
	{
		private readonly ConversionProfile _ConversionProfile;
		internal List<T> _ConvertedRecords = new List<T>();

		internal ConvertedRecordCollection(ConversionProfile conversionProfile)
		{
			_ConversionProfile = conversionProfile;
		}

		/// <summary>
		/// AsReadOnly wraps the live list, so a view taken earlier still shows records added later.
		/// </summary>
		public ReadOnlyCollection<T> ConvertedRecords { get { return _ConvertedRecords.AsReadOnly(); } }

		public int Count { get { return _ConvertedRecords.Count; } }

		/// <summary>
		/// The limit is a fixed value, the same for every collection.
		/// </summary>
		public int MaxConvertedRecords { get { return 255; } }

		/// <summary>
		/// Adds the converted form of a record of the application.
		/// </summary>
		internal T NewConvertedRecord(Record record)
		{
			if (record == null)
				throw new ArgumentNullException("record");
			// The count is checked before anything is created. With 255 records held, the next
			// call throws and the list is left unchanged.
			if (_ConvertedRecords.Count >= MaxConvertedRecords)
				throw new ApplicationDefinitionException(string.Format("At most {0} converted records.", MaxConvertedRecords));
			// The profile's application wins, and the record's own application is used only when
			// the collection has no profile.
			Application application = _ConversionProfile != null ? _ConversionProfile._Application : record._Application;
			// NonPublic binding is needed because the constructors are internal. A T without an
			// internal (Application, Record) constructor makes Activator throw at run time.
			T converted = (T)Activator.CreateInstance(typeof(T), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { application, record }, null);
			_ConvertedRecords.Add(converted);
			return converted;
		}

		public IEnumerator<T> GetEnumerator() { return _ConvertedRecords.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}
}
