/*
 * Collects mark response regions for one translate table, keeping all of them on one sheet and
 * with one element count. The constructor's OMRSource supplies the default sheet, mark style and
 * threshold offset. InitCommon captures the sheet and mark style only before the first region is
 * added, but updates the threshold offset on every call. Each MarkResponseRegion overload has the
 * source create a region, checks the running choice total, then calls AddLink, which enforces the
 * region cap and matching sheet and element count. Internal members expose the gathered regions
 * and context to the caller that builds the grid.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Collections.Generic;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class EvaluationRegion
    {
        private readonly TranslateTable TranslateTable;

        public static readonly int MaxCountMarkResponseRegions = MarkResponseGrid.MaxMarkResponseRegions;

        /// <summary>
        /// Stays 0 until the first region is added, so it also marks an empty evaluation region.
        /// </summary>
        private int ElementCount = 0;
        private int ChoiceCountToDate = 0;
        private ApplicationDefinition.Sheet _Sheet = null;
        private MarkStyle _MarkStyle;
        private int _ThresholdOffset = 0;

        // Must be called to initialize mark/thresh context before any use.
        private void InitCommon(OMRSource source)
        {
            if (ElementCount == 0)
            {
                _Sheet = source.Sheet?._Sheet;
                _MarkStyle = source._MarkStyle;
            }

            _ThresholdOffset = source._ThresholdOffset;
        }

        /// <summary>
        /// A source with its own sheet must match the captured sheet once regions exist. A source
        /// without one borrows the constructor source's sheet through OMRSource.WithSheet.
        /// </summary>
        private OMRSource EffectiveSource(OMRSource omrSource)
        {
            if (omrSource == null)
                throw new ArgumentNullException("omrSource");

            if (omrSource.Sheet != null)
            {
                if (ElementCount != 0 && omrSource.Sheet._Sheet != _Sheet)
                    throw new InvalidOperationException("All links must be for the same sheet.");

                return omrSource;
            }

            if (Source.Sheet == null)
                throw new InvalidOperationException("No Sheet context.");

            return OMRSource.WithSheet(omrSource, Source.Sheet);
        }

        private List<MarkResponseRegion> EvalRegion = new List<MarkResponseRegion>();

        internal EvaluationRegion(OMRSource source, TranslateTable translateTable)
        {
            TranslateTable = translateTable;
            Source = source;
            InitCommon(source);
        }

        private readonly OMRSource Source;

        /// <summary>
        /// For a computed table the limit comes from OMRSource.MaxChoices. With a maximum of 10 and
        /// 8 choices so far, a region with 3 choices gives 11 and is refused. Otherwise the total
        /// is compared with the table's choices, and an empty choice list skips the check.
        /// </summary>
        private void VerifyChoiceCount(MarkResponseRegion link, string paramName)
        {
            if (TranslateTable.IsComputed())
            {
                var max = OMRSource.MaxChoices(TranslateTable);

                if (ChoiceCountToDate == max)
                    throw new InvalidOperationException(string.Format("Cannot add link with {0} choices. Choice count for the grid is at the maximum value {1}.", link._MarkResponseRegion.ChoiceCount, max));

                if (Math.Abs(ChoiceCountToDate + link._MarkResponseRegion.ChoiceCount) > max)
                    throw new InvalidOperationException(string.Format("Cannot add link with {0} choices. Choice count for the grid (currently {1}) would exceed the maximum value {2}.", link._MarkResponseRegion.ChoiceCount, ChoiceCountToDate, max));
            }
            else
            {
                if (TranslateTable.Choices.Count > 0 && ChoiceCountToDate + link._MarkResponseRegion.ChoiceCount > TranslateTable.Choices.Count)
                    throw new ArgumentException("Cannot add link. Not enough choices in translate table.", paramName);
            }
        }

        private void VerifyChoiceCount(int choiceCount, string paramName)
        {
            if (TranslateTable.IsComputed())
                return;

            if (TranslateTable.Choices.Count > 0 && ChoiceCountToDate + choiceCount > TranslateTable.Choices.Count)
                throw new ArgumentException("Cannot add link. Not enough choices in translate table", paramName);
        }

        /// <summary>
        /// The first region fixes the sheet and the absolute element count, so a lead count of -3
        /// stores 3 and later regions must have 3 or -3. Choice counts are summed with their sign.
        /// </summary>
        private void AddLink(Sheet sheet, MarkResponseRegion link, string paramName)
        {
            if (EvalRegion.Count >= MaxCountMarkResponseRegions)
                throw new ApplicationDefinitionException(string.Format("Exceeded maximum number of mark response regions, {0}.", MaxCountMarkResponseRegions));

            if (ElementCount == 0)
            {
                _Sheet = sheet._Sheet;
                ElementCount = Math.Abs(link._MarkResponseRegion.ElementCount);
            }
            else
            {
                if (sheet._Sheet != _Sheet)
                    throw new InvalidOperationException("All links must be for the same sheet.");

                if (Math.Abs(link._MarkResponseRegion.ElementCount) != ElementCount)
                    throw new ArgumentException(string.Format("The inferred number of mark response elements must match the lead mark response region (link), expected {0}.", ElementCount), paramName);
            }

            ChoiceCountToDate += link._MarkResponseRegion.ChoiceCount;
            EvalRegion.Add(link);
        }

        /// <summary>
        /// Without an OMRSource, the constructor's source and sheet are used; choices are checked
        /// before the region is added.
        /// </summary>
        public EvaluationRegion MarkResponseRegion(ApplicationDefinition.Position start, ApplicationDefinition.Position end)
        {
            if (Source.Sheet == null)
                throw new InvalidOperationException("No Sheet context.");

            var link = Source.Create(TranslateTable, start, end);
            VerifyChoiceCount(link, "end");
            AddLink(Source.Sheet, link, "end");

            return this;
        }

        public EvaluationRegion MarkResponseRegion(OMRSource omrSource, ApplicationDefinition.Position start, ApplicationDefinition.Position end)
        {
            var source = EffectiveSource(omrSource);
            InitCommon(source);

            var link = source.Create(TranslateTable, start, end);
            VerifyChoiceCount(link, "end");
            AddLink(source.Sheet, link, "end");

            return this;
        }

        public EvaluationRegion MarkResponseRegion(ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1)
        {
            if (Source.Sheet == null)
                throw new InvalidOperationException("No Sheet context.");

            var link = Source.Create(TranslateTable, start, choiceCount, elementCount);
            VerifyChoiceCount(link, "choiceCount");
            AddLink(Source.Sheet, link, "elementCount");

            return this;
        }

        public EvaluationRegion MarkResponseRegion(OMRSource omrSource, ApplicationDefinition.Position start, int choiceCount = 1, int elementCount = 1)
        {
            var source = EffectiveSource(omrSource);
            InitCommon(source);

            var link = source.Create(TranslateTable, start, choiceCount, elementCount);
            VerifyChoiceCount(link, "choiceCount");
            AddLink(source.Sheet, link, "elementCount");

            return this;
        }

        internal Sheet Sheet => new Sheet(_Sheet);
        internal MarkStyle MarkStyle => _MarkStyle;
        internal int ThresholdOffset => _ThresholdOffset;

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller affect this object.
        /// </summary>
        internal List<MarkResponseRegion> ToList() => EvalRegion;
    }
}
