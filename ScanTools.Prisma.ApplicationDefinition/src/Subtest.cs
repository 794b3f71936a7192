using System;
using System.Collections.Generic;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// A subtest of a score rule: the document it scores, the field its score is stored in and
	/// its answer keys.
	/// </summary>
	public sealed class Subtest : ApplicationElement
	{
		private readonly Document _Document;
		private readonly Field _SubtestScoreField;
		private string _Keys = string.Empty;

		internal Subtest(Application application, Document document, Field subtestScoreField) : base(application)
		{
			_Document = document;
			_SubtestScoreField = subtestScoreField;
		}

		public Document Document { get { return _Document; } }

		/// <summary>Formula scoring of the subtest, or null.</summary>
		public FormulaScoring FormulaScoring
		{
			get { return _FormulaScoring; }
			internal set
			{
				CheckReadOnly();
				_FormulaScoring = value;
				if (value != null)
					value.Subtest = this;
			}
		}
		private FormulaScoring _FormulaScoring;

		/// <summary>Score values translated into the text stored for them.</summary>
		internal Dictionary<string, string> Translations = new Dictionary<string, string>();

		internal void AddTranslation(string score, string text)
		{
			CheckReadOnly();
			Translations[score] = text;
		}

		public Field SubtestScoreField { get { return _SubtestScoreField; } }

		public string Keys
		{
			get { return _Keys; }
			internal set
			{
				CheckReadOnly();
				_Keys = value ?? string.Empty;
			}
		}

		public override void Validate()
		{
			if (_Application == null)
				throw new InvalidOperationException("Subtest must be associated with an application.");
			if (_Document == null)
				throw new InvalidOperationException("Subtest must be associated with a document.");
		}

		internal override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("\t\tSubtest: {0}\tScore field: {1}", _Name, _SubtestScoreField != null ? _SubtestScoreField.Name : string.Empty);
			desc.AppendLine();
		}
	}
}
