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
	/// A record: the ordered fields that make up a document's data line.
	/// </summary>
	public sealed class Record : ApplicationElement
	{
		internal FieldCollection _Fields = new FieldCollection();

		internal Record(Application application) : base(application)
		{
		}

		public ReadOnlyCollection<Field> Fields { get { return _Fields.AsReadOnly(); } }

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
