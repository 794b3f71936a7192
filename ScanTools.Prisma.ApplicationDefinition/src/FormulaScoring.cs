using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Formula scoring of a subtest: the raw score is multiplied by a factor, and fractional
	/// scores are rounded or truncated.
	/// </summary>
	public sealed class FormulaScoring
	{
		internal FormulaScoring(Subtest subtest, short factor, bool roundFractionalScores)
		{
			Subtest = subtest;
			Factor = factor;
			RoundFractionalScores = roundFractionalScores;
		}

		public Subtest Subtest { get; internal set; }
		public short Factor { get; }
		public bool RoundFractionalScores { get; }
	}
}
