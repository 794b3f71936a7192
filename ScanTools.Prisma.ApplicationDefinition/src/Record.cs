using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// The ordered fields of a record.
	/// </summary>
	public sealed class FieldCollection : List<Field>
	{
	}

	/// <summary>
	/// The record's fields, read-only, by position or by name.
	/// </summary>
	public sealed class ReadOnlyFieldCollection : ReadOnlyCollection<Field>
	{
		internal ReadOnlyFieldCollection(IList<Field> fields) : base(fields)
		{
		}

		/// <summary>
		/// The field of that name, or null.
		/// </summary>
		public Field this[string name]
		{
			get
			{
				foreach (Field field in this)
				{
					if (CaldeviaInterop.Duplicates(field.Name, name))
						return field;
				}
				return null;
			}
		}
	}

	/// <summary>
	/// A record: the ordered fields that make up a document's data line.
	/// </summary>
	public sealed class Record : ApplicationElement
	{
		public static readonly int MaxFields = 255;
		public static int MaxLength { get { return CaldeviaInterop.MaxRecordLength; } }
		public static int MaxName { get { return CaldeviaInterop.MaxFieldName; } }

		internal FieldCollection _Fields = new FieldCollection();

		internal Record(Application application) : base(application)
		{
		}

		public ReadOnlyFieldCollection Fields { get { return new ReadOnlyFieldCollection(_Fields); } }

		public Field this[string name] { get { return Fields[name]; } }

		/// <summary>
		/// Adds a field of the type at the end of the record; a fixed length of 0 lets the
		/// grids that fill the field set its length.
		/// </summary>
		internal Field NewField(string name, FieldType fieldType, int fixedLength)
		{
			CheckReadOnly();
			if (_Fields.Count >= MaxFields)
				throw new ApplicationDefinitionException(string.Format("Record {0} holds at most {1} fields.", _Name, MaxFields));
			if (!IsFieldNameUnique(name))
				throw new InvalidOperationException("Field name must be unique with the record.");
			if (Length + fixedLength > MaxLength)
				throw new ApplicationDefinitionException(string.Format("Record {0} cannot be longer than {1}.", _Name, MaxLength));
			Field field = new Field(_Application);
			field.Name = name;
			if (fieldType != field.DataType)
				field.DataType = fieldType;
			if (fixedLength > 0)
				field.FixedLength = fixedLength;
			if (_Application != null)
				_Application.CheckInsertField(field);
			field.Record = this;
			_Fields.Add(field);
			return field;
		}

		/// <summary>
		/// Total length of the record's fields.
		/// </summary>
		public int Length
		{
			get
			{
				int length = 0;
				foreach (Field field in _Fields)
					length += field.Length;
				return length;
			}
		}

		/// <summary>
		/// 0-based position of the field's first character within the record.
		/// </summary>
		internal int StartPosition(Field field)
		{
			int position = 0;
			foreach (Field f in _Fields)
			{
				if (f == field)
					return position;
				position += f.Length;
			}
			throw new ArgumentException("Field does not belong to the record.", "field");
		}

		/// <summary>
		/// 0-based position of the field's last character within the record.
		/// </summary>
		internal int EndPosition(Field field)
		{
			return StartPosition(field) + field.Length - 1;
		}

		internal bool IsFieldNameUnique(string name)
		{
			foreach (Field field in _Fields)
			{
				if (CaldeviaInterop.Duplicates(field.Name, name))
					return false;
			}
			return true;
		}

		public override void Validate()
		{
			if (_Application == null)
				throw new InvalidOperationException("Record must be associated with an application.");
			if (string.IsNullOrWhiteSpace(_Name))
				throw new ApplicationDefinitionException("Record name cannot be null or empty string.");
			foreach (Field field in _Fields)
				field.Validate();
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("Record: {0}\tLength: {1}", _Name, Length);
			desc.AppendLine();
			desc.AppendLine("Num\tField name                   \tField type  \tLength\tStart\tEnd\tAttributes");
			foreach (Field field in _Fields)
			{
				field.AppendDescriptionTo(desc);
				desc.AppendLine();
			}
		}
	}
}
