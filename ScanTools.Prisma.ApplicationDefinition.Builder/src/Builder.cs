/*
 * Provides a fluent builder layer over the ApplicationDefinition types. Wrapper classes keep an
 * internal reference to the underlying definition object and forward calls to it. Record checks
 * that it is not frozen and validates field names before asking its definition record to create a
 * typed field. Fields wraps a Record so that typed adds chain and can pass each new Field to a
 * callback, and Field methods set attribute flags or create a DataBinding. OMRSource holds the
 * sheet side, orientation, spacing and mark options. It turns a start position plus counts, or a
 * start and end position, into a mark response region on its Sheet after checking positions and
 * translate-table choice limits. Static helpers build FormId, Position, Region and mark-style
 * values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Wraps one ApplicationDefinition.Field. The fluent methods change flags on the wrapped
    /// definition field and return this same wrapper, so calls can be chained in any order.
    /// </summary>
    public sealed class Field
    {
        /// <summary>
        /// All Field operations forward to this definition field; only the constructor assigns it.
        /// </summary>
        internal ApplicationDefinition.Field _Field;

        /// <summary>
        /// Every Bind overload checks this flag and throws InvalidOperationException when it is
        /// true, so a wrapper with the flag set cannot create another DataBinding.
        /// </summary>
        internal bool HasBinding;

        public static int MaxName { get; } =
            ApplicationDefinition.Field.MaxName;

        /// <summary>
        /// A fixed value held here, unlike MaxName, which is read from the definition layer.
        /// </summary>
        public static int MaxLength { get;  } = 1000;

        public static char[] GetInvalidNameChars() { return ApplicationDefinition.Field.GetInvalidNameChars(); }

        public static string[] GetReservedNames() { return ApplicationDefinition.Field.GetReservedNames(); }

        /// <summary>
        /// Reports failure as false instead of throwing. Checks run in order (blank, too long,
        /// rejected by the definition layer, not a Prisma identifier), and the first check that
        /// fails ends the method.
        /// </summary>
        public static bool IsValidName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            if (name.Length > MaxName) return false;

            if (!ApplicationDefinition.Field.IsValidName(name)) return false;

            if (!name.IsPrismaIdentifier()) return false;

            return true;
        }

        /// <summary>
        /// Throwing counterpart used by every Record field-adding method. Checks run in order: SDK
        /// naming rule, length, reserved names, then invalid characters. The message text lists
        /// characters, but the actual set comes from GetInvalidNameChars.
        /// </summary>
        internal static void ValidateName(string name)
        {
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxName) throw new ApplicationDefinitionException($"The length of the field name cannot be more than {MaxName}.");

            var reserved = GetReservedNames();
            // The comparison is ordinal and ignores case, so a name that differs from a reserved
            // name only by letter case is still rejected.
            foreach (var r in reserved)
                if (string.Compare(r, name, StringComparison.OrdinalIgnoreCase) == 0)
                    throw new ApplicationDefinitionException($"Field Name {name} is reserved");

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
                throw new ApplicationDefinitionException($"Field Name {name} contains invalid characters from []\"()'");
        }

        internal Field(ApplicationDefinition.Field field) { _Field = field; }

        [ExcludeFromCodeCoverage]
        internal int IndexInRecord() { return _Field.Record.Fields.IndexOf(_Field); }

        /// <summary>
        /// Sticky, Display, PreSlugResolution and PrintContentsOnForm each OR one flag into the
        /// definition field through FieldExtensions. Calling one twice has no further effect, and
        /// flags that are already set stay set.
        /// </summary>
        public Field Sticky()
        {
            _Field.Sticky();
            return this;
        }

        public Field Display()
        {
            _Field.Display();
            return this;
        }

        public Field PreSlugResolution()
        {
            _Field.PreSlugResolution();
            return this;
        }

        public Field PrintContentsOnForm()
        {
            _Field.PrintContentsOnForm();
            return this;
        }

        /// <summary>
        /// With no argument, the binding reads from OMRSource.Front() with its defaults:
        /// ChoicesPerElement orientation, spacing 1, default mark style and threshold offset 0.
        /// </summary>
        public DataBinding Bind()
            => HasBinding ? 
                    throw new InvalidOperationException("Data binding exists.") 
                    : new DataBinding(this, OMRSource.Front());

        /// <summary>
        /// HasBinding is tested before the null check, so a bound field given a null sheet throws
        /// InvalidOperationException, not ArgumentNullException.
        /// </summary>
        public DataBinding Bind(Sheet sheet)
            => HasBinding ? 
                throw new InvalidOperationException("Data binding exists.") 
                : (sheet == null) ?
                    throw new ArgumentNullException(nameof(sheet))
                    : new DataBinding(this, sheet);

        /// <summary>
        /// Here the null check comes first, the reverse of Bind(Sheet), so a null source throws
        /// ArgumentNullException even on a bound field.
        /// </summary>
        public DataBinding Bind(OMRSource source)
        {
            if (source == null) throw new ArgumentNullException(nameof(source));
            return HasBinding
                ? throw new InvalidOperationException("Data binding exists.")
                : new DataBinding(this, source);
        }
    }

    /// <summary>
    /// Each helper ORs a single FieldAttributes flag into Attributes and leaves the other bits
    /// untouched. It returns the same field so that the Field wrapper can forward and chain.
    /// </summary>
    internal static class FieldExtensions
    {
        internal static ApplicationDefinition.Field Sticky(this ApplicationDefinition.Field field)
        {
            field.Attributes |= ApplicationDefinition.FieldAttributes.StickyFromPreviousRecord;
            return field;
        }

        internal static ApplicationDefinition.Field Display(this ApplicationDefinition.Field field)
        {
            field.Attributes |= ApplicationDefinition.FieldAttributes.InPlaceDisplay;
            return field;
        }

        internal static ApplicationDefinition.Field PreSlugResolution(this ApplicationDefinition.Field field)
        {
            field.Attributes |= ApplicationDefinition.FieldAttributes.PreSlugResolution;
            return field;
        }

        internal static ApplicationDefinition.Field PrintContentsOnForm(this ApplicationDefinition.Field field)
        {
            field.Attributes |= ApplicationDefinition.FieldAttributes.PrintContentsOnForm;
            return field;
        }
    }

    /// <summary>
    /// Chaining facade over a Record. Each method calls the Record method of the same name, where
    /// the frozen check and name validation happen. It then hands the new Field to the optional
    /// callback and returns this Fields instance.
    /// </summary>
    public sealed class Fields
    {
        private Record Record;

        internal Fields(Record record) { Record = record; }

        /// <summary>
        /// Runs the callback right after the field is created, so calls inside it such as Sticky or
        /// Bind apply to that new field. A null callback is skipped.
        /// </summary>
        private void More(Field field, Action<Field> more = null)
        {
            if (more != null) more(field);
        }

        public static int MaxFields { get; } =
            ApplicationDefinition.Record.MaxFields;

        public Fields DateMMYY(string name, Action<Field> more = null)
        {
            More(Record.DateMMYY(name), more);
            return this;
        }

        public Fields DateMMDDYY(string name, Action<Field> more = null)
        {
            More(Record.DateMMDDYY(name), more);

            return this;
        }

        public Fields DateMMDDYYYY(string name, Action<Field> more = null)
        {
            More(Record.DateMMDDYYYY(name), more);

            return this;
        }

     
        /// <summary>
        /// fixedCount is passed on unchanged; Record scales it by the translate table length.
        /// </summary>
        public Fields AlphaNumeric(string name, int fixedCount = 0, Action<Field> more = null)
        {
            More(Record.AlphaNumeric(name, fixedCount), more);

            return this;
        }

        public Fields Numeric(string name, int fixedCount = 0, Action<Field> more = null)
        {
            More(Record.Numeric(name, fixedCount), more);

            return this;
        }

        /// <summary>
        /// Record turns these arguments into a numeric field count of 5 for a total score plus 4
        /// per subtest score.
        /// </summary>
        public Fields Score(string name, bool startsWithTotalScore, int countOfSubtestScores = 0, Action<Field> more = null)
        {
            More(Record.Score(name, startsWithTotalScore, countOfSubtestScores), more);

            return this;
        }

        public Fields Score(string name, Action<Field> more = null)
        {
            More(Record.Score(name), more);

            return this;
        }

        public Fields OneDigitItem(string name, int countOfItems = 0, Action<Field> more = null)
        {
            More(Record.OneDigitItem(name, countOfItems), more);

            return this;
        }

        public Fields TwoDigitItem(string name, int countOfItems = 0, Action<Field> more = null)
        {
            More(Record.TwoDigitItem(name, countOfItems), more);

            return this;
        }
    }

    /// <summary>
    /// Editor-hidden factory. Create builds a definition Position in cell and timing-mark terms.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Position
    {
        public static ApplicationDefinition.Position Create(int cell, int timingMark) => new ApplicationDefinition.Position(cell, timingMark);

        public static readonly ApplicationDefinition.Position HybridWorldOffsetLimits001Inches = new ApplicationDefinition.Position(UnitOfMeasure.OffsetFrom001Inch, 0, 0, 1000, 1000);

        public static readonly ApplicationDefinition.Position HybridWorldOffsetLimits01MM = new ApplicationDefinition.Position(UnitOfMeasure.OffsetFrom01mm, 0, 0, 2540, 2540);
    }

    [ExcludeFromCodeCoverage]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Region
    {
        /// <summary>
        /// Converts inches to thousandths by truncating toward zero: 1.2345 becomes 1234.5, which
        /// truncates to 1234. Region.Create pairs these values with UnitOfMeasure.Inches001.
        /// </summary>
        private static int Thou(double f) => (int)(f * 1000);

        public static ApplicationDefinition.Region Create(SideOfSheet side, double x, double y, double cx, double cy)
            => new ApplicationDefinition.Region(side, UnitOfMeasure.Inches001, Thou(x), Thou(y), Thou(cx), Thou(cy));
    }


    /// <summary>
    /// Factory for form identifiers. The single-id Create takes (cellColumn, timingLine, side,
    /// type), but the definition constructor takes (side, type, cellColumn, timingLine), so the
    /// arguments are reordered there. The array overloads reject null or empty column lists, then
    /// create one id per column, each sharing the same timing line, side and type.
    /// </summary>
    public static class FormId
    {
        public static ApplicationDefinition.FormId Create(int cellColumn, int timingLine = 1,
            SideOfSheet sideOfSheet = SideOfSheet.Front, FormIdType idType = FormIdType.Form)
            => new ApplicationDefinition.FormId(sideOfSheet, idType, cellColumn, timingLine);

        public static ApplicationDefinition.FormId[] Create(int[] cellColumns, int timingLine = 1)
        {
            if (cellColumns == null) throw new ArgumentNullException(nameof(cellColumns));
            if (cellColumns.Length < 1)
                throw new ArgumentException("No cell columns specified.", nameof(cellColumns));

            var ids = new ApplicationDefinition.FormId[cellColumns.Length];
            for (var i = 0; i < ids.Length; i++)
                ids[i] = Create(cellColumns[i], timingLine);
            return ids;
        }

        public static ApplicationDefinition.FormId[] Create(int timingLine, params int[] cellColumns)
        {
            if (cellColumns == null) throw new ArgumentNullException(nameof(cellColumns));
            if (cellColumns.Length < 1)
                throw new ArgumentException("No cell columns specified.", nameof(cellColumns));
            var ids = new ApplicationDefinition.FormId[cellColumns.Length];
            for (var i = 0; i < ids.Length; i++)
                ids[i] = Create(cellColumns[i], timingLine);
            return ids;
        }

        /// <summary>
        /// Same as the timing-line overload, but every id is placed on the given side.
        /// </summary>
        public static ApplicationDefinition.FormId[] Create(SideOfSheet side, int timingLine, params int[] cellColumns)
        {
            if (cellColumns == null) throw new ArgumentNullException(nameof(cellColumns));
            if (cellColumns.Length < 1)
                throw new ArgumentException("No cell columns specified.", nameof(cellColumns));

            var ids = new ApplicationDefinition.FormId[cellColumns.Length];
            for (var i = 0; i < ids.Length; i++)
                ids[i] = Create(cellColumns[i], timingLine, side);
            return ids;
        }

        /// <summary>
        /// Same as the timing-line overload, but every id gets the given type and stays on the
        /// front side.
        /// </summary>
        public static ApplicationDefinition.FormId[] Create(FormIdType idType, int timingLine, params int[] cellColumns)
        {
            if (cellColumns == null) throw new ArgumentNullException(nameof(cellColumns));
            if (cellColumns.Length < 1)
                throw new ArgumentException("No cell columns specified.", nameof(cellColumns));

            var ids = new ApplicationDefinition.FormId[cellColumns.Length];
            for (var i = 0; i < ids.Length; i++)
                ids[i] = Create(cellColumns[i], timingLine, idType: idType);
            return ids;
        }

        public static ApplicationDefinition.FormId[] Create(SideOfSheet sideOfSheet, FormIdType idType, int timingLine,
            params int[] cellColumns)
        {
            if (cellColumns == null) throw new ArgumentNullException(nameof(cellColumns));
            if (cellColumns.Length < 1)
                throw new ArgumentException("No cell columns specified.", nameof(cellColumns));

            var ids = new ApplicationDefinition.FormId[cellColumns.Length];
            for (var i = 0; i < ids.Length; i++)
                ids[i] = Create(cellColumns[i], timingLine, sideOfSheet, idType);
            return ids;
        }

        /// <summary>
        /// Yields the positions of the set bits among the low 16 bits, lowest first. For example,
        /// 10 (binary 1010) yields 1 and then 3, and bits above position 15 are ignored.
        /// </summary>
        private static IEnumerable<int> GetExponents(int value)
        {
            for (var i = 0; i < 16; i++)
            {
                if ((value & 1) > 0) yield return i; // is 2^i in value
                value = value >> 1;
            }
        }

        /// <summary>
        /// Turns the bit positions of i into 1-based cell numbers: 10 gives {2, 4}.
        /// </summary>
        private static int[] GetCells(int i)
        {
            var r = new List<int>();
            foreach (var e in GetExponents(i))
                r.Add(e + 1);

            return r.ToArray();
        }
    }

    /// <summary>
    /// Wraps the definition region that the OMRSource Create methods return through
    /// Sheet.CreateOMRRegion.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class MarkResponseRegion
    {
        internal ApplicationDefinition.MarkResponseRegion _MarkResponseRegion;

        internal MarkResponseRegion(ApplicationDefinition.MarkResponseRegion markResponseRegion)
        {
            _MarkResponseRegion = markResponseRegion;
        }
    }

    /// <summary>
    /// Its internal constructor limits subclasses to this assembly. The factories choose the
    /// subclass, and Style() maps each one to a definition enum value; the base returns
    /// SingleMarkPerResponse, which the SingleMarkPerResponse subclass inherits.
    /// </summary>
    public class MarkResponseStyle
    {
        internal MarkResponseStyle() { }

        public static MarkResponseStyle SingleMarkPerResponse() => new SingleMarkPerResponse();

        /// <summary>
        /// Passes false explicitly, giving the full-range variant. MarkAllThatApplyLeftJustify
        /// relies on the constructor default of true.
        /// </summary>
        public static MarkResponseStyle MarkAllThatApply() => new MarkAllThatApply(false);

        public static MarkResponseStyle MarkAllThatApplyLeftJustify() => new MarkAllThatApply();

        public static MarkResponseStyle Summation(int minSum = 0, int maxSum = 0) => new Summation(minSum, maxSum);



        /// <summary>
        /// leftJustify matters only when markAllThatApply is true: (true, true) gives left-justify,
        /// (true, false) gives full range, and false with either value gives single mark.
        /// </summary>
        internal static MarkResponseStyle ResponseStyle(bool markAllThatApply, bool leftJustify)
        {
            if (markAllThatApply)
            {
                if (leftJustify)
                    return MarkAllThatApplyLeftJustify();
                return MarkAllThatApply();
            }

            return SingleMarkPerResponse();
        }

        internal virtual ApplicationDefinition.MarkResponseStyle Style() => ApplicationDefinition.MarkResponseStyle.SingleMarkPerResponse;
    }

    internal class SingleMarkPerResponse : MarkResponseStyle { public SingleMarkPerResponse() { } }

    internal class MarkAllThatApply : MarkResponseStyle
    {
        internal bool LeftJustify;

        internal MarkAllThatApply(bool leftJustify = true)
        {
            LeftJustify = leftJustify;
        }

            /// <summary>
            /// LeftJustify true maps to MarkAllThatApplyLeftJustify, and false maps to
            /// MarkAllThatApplyFullRange.
            /// </summary>
            internal override ApplicationDefinition.MarkResponseStyle Style() =>
            LeftJustify ? ApplicationDefinition.MarkResponseStyle.MarkAllThatApplyLeftJustify
            : ApplicationDefinition.MarkResponseStyle.MarkAllThatApplyFullRange;
    }

    /// <summary>
    /// Stores the sum bounds as given, with 0 as the default for each. No check relates MinSum to
    /// MaxSum here.
    /// </summary>
    internal class Summation : MarkResponseStyle
    {
        internal int MinSum;
        internal int MaxSum;

        internal Summation(int minSum = 0, int maxSum = 0)
        {
            MinSum = minSum;
            MaxSum = maxSum;
        }

        internal override ApplicationDefinition.MarkResponseStyle Style() => ApplicationDefinition.MarkResponseStyle.SummationMark;
    }

    /// <summary>
    /// Describes how and where marks are read for a binding. Front and Back leave Sheet null, and
    /// every Create path dereferences Sheet, so a sheet must be attached, for example through
    /// WithSheet(another, sheet), before regions are created.
    /// </summary>
    public sealed class OMRSource
    {
        internal Sheet Sheet;
        private SideOfSheet SideOfSheet;

        private MarkResponseElementOrientation _Orientation;
        /// <summary>
        /// Step between adjacent choices or elements. Orientation decides whether a step counts
        /// cells (X) or timing marks (Y).
        /// </summary>
        private int _ChoiceSpacing = 1;
        private int _ElementSpacing = 1;
        /// <summary>
        /// The public factories always pass false and true for these two fields; WithSheet(another,
        /// sheet) copies whatever the source instance holds.
        /// </summary>
        private bool _MarkAllThatApply;
        private bool _LeftJustify = true;
        internal MarkStyle _MarkStyle;
        internal int _ThresholdOffset;

        /// <summary>
        /// The constructor accepts threshold offsets from -2 to +2 inclusive.
        /// </summary>
        public static int MaxThresholdOffset { get; }  = 2;

        /// <summary>
        /// Builds a new instance with every setting copied from another plus the given sheet,
        /// leaving another unchanged. It reruns the constructor checks.
        /// </summary>
        public static OMRSource WithSheet(OMRSource another, Sheet sheet)
        {
            if (another == null) throw new ArgumentNullException(nameof(another));
            if (sheet == null) throw new ArgumentNullException(nameof(sheet));
            return new OMRSource(sheet, another.SideOfSheet,
                another._Orientation, another._ChoiceSpacing, another._ElementSpacing,
                another._MarkAllThatApply, another._LeftJustify, another._MarkStyle, another._ThresholdOffset);
        }

        /// <summary>
        /// Chains to the validating constructor first, so the sheet is stored only after markStyle
        /// and thresholdOffset pass their checks.
        /// </summary>
        private OMRSource(Sheet sheet, SideOfSheet sideOfSheet = SideOfSheet.Front,
            MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ChoicesPerElement,
            int choiceSpacing = 1, int elementSpacing = 1, bool markAllThatApply = false, bool leftJustify = true,
            MarkStyle markStyle = MarkStyle.Default, int thresholdOffset = 0)
            : this(sideOfSheet, orientation, choiceSpacing, elementSpacing, markAllThatApply, leftJustify, markStyle, thresholdOffset)
        {
            Sheet = sheet;
        }

        public static OMRSource Front(MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ChoicesPerElement, int choiceSpacing = 1,
            int elementSpacing = 1, MarkStyle markStyle = MarkStyle.Default, int thresholdOffset = 0)
            => new OMRSource(SideOfSheet.Front, orientation, choiceSpacing, elementSpacing, false, true, markStyle, thresholdOffset);

        public static OMRSource Back(MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ChoicesPerElement, int choiceSpacing = 1,
            int elementSpacing = 1, MarkStyle markStyle = MarkStyle.Default, int thresholdOffset = 0)
            => new OMRSource(SideOfSheet.Back, orientation, choiceSpacing, elementSpacing, false, true, markStyle, thresholdOffset);

        /// <summary>
        /// Requires a sheet, and always uses single-mark settings (markAllThatApply false,
        /// leftJustify true).
        /// </summary>
        public static OMRSource WithSheet(Sheet sheet, SideOfSheet sideOfSheet = SideOfSheet.Front, MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ChoicesPerElement, int choiceSpacing = 1,
            int elementSpacing = 1, MarkStyle markStyle = MarkStyle.Default, int thresholdOffset = 0)
        {
            if (sheet == null) throw new ArgumentNullException(nameof(sheet));
            var r = new OMRSource(sideOfSheet, orientation, choiceSpacing, elementSpacing, false, true, markStyle, thresholdOffset)
            {
                Sheet = sheet
            };
            return r;
        }

        /// <summary>
        /// Rejects MarkStyle.NotBuilt and any threshold offset whose absolute value exceeds
        /// MaxThresholdOffset: -2 is accepted, while 3 or -3 throws. Spacing values are stored
        /// without checks.
        /// </summary>
        private OMRSource(SideOfSheet sideOfSheet = SideOfSheet.Front, MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ChoicesPerElement,
            int choiceSpacing = 1, int elementSpacing = 1, bool markAllThatApply = false, bool leftJustify = true,
            MarkStyle markStyle = MarkStyle.Default, int thresholdOffset = 0)
        {
            if (markStyle == MarkStyle.NotBuilt)
                throw new ArgumentException("Cannot use the value NotBuilt at design time.", nameof(markStyle));

            if (Math.Abs(thresholdOffset) > MaxThresholdOffset)
                throw new ArgumentOutOfRangeException(nameof(thresholdOffset), thresholdOffset,
                    $"Must be in the range, -{MaxThresholdOffset} to +{MaxThresholdOffset}. Default value is 0.");

            SideOfSheet = sideOfSheet;
            _Orientation = orientation;
            _ChoiceSpacing = choiceSpacing;
            _ElementSpacing = elementSpacing;
            _MarkAllThatApply = markAllThatApply;
            _LeftJustify = leftJustify;
            _MarkStyle = markStyle;
            _ThresholdOffset = thresholdOffset;
        }

        /// <summary>
        /// The sheet builds the region using this source's orientation and spacing.
        /// </summary>
        internal MarkResponseRegion Create(MarkLocation start, MarkLocation end)
            => Sheet.CreateOMRRegion(start, end, _Orientation, _ChoiceSpacing, _ElementSpacing);

        /// <summary>
        /// Places both positions on this source's side of the sheet, using their X and Y values.
        /// </summary>
        private MarkResponseRegion Create(ApplicationDefinition.Position start, ApplicationDefinition.Position end)
        {
            var st = new MarkLocation(SideOfSheet, start.X, start.Y);
            var e = new MarkLocation(SideOfSheet, end.X, end.Y);

            return Create(st, e);
        }

        /// <summary>
        /// Counts are signed, and the sign sets the direction along the axis. Each count moves one
        /// step toward zero to become the offset of the last cell. For example, with
        /// ChoicesPerElement, start (3,5), choiceCount 10, elementCount 4 and both spacings 1, the
        /// offsets are 9 and 3, giving end (3+3, 5+9) = (6, 14).
        /// </summary>
        private MarkResponseRegion Create(ApplicationDefinition.Position start, int choiceCount, int elementCount)
        {
            ValidatePosition(start, nameof(start));

            var sheet = Sheet._Sheet;
            var side = (SideOfSheet == SideOfSheet.Front) ? sheet.Front : sheet.Back;

            // A zero count would leave no cell, and it also has no defined index conversion below.
            if (choiceCount == 0) throw new ArgumentException("Cannot be 0.", nameof(choiceCount));
            if (elementCount == 0) throw new ArgumentException("Cannot be 0.", nameof(elementCount));

            //index to count conversion
            if (choiceCount < 0) choiceCount++;
            else choiceCount--;
            if (elementCount < 0) elementCount++;
            else elementCount--;

            ApplicationDefinition.Position end;

            // ChoicesPerElement puts choices on Y and elements on X; the else branch swaps the
            // axes.
            if (_Orientation == MarkResponseElementOrientation.ChoicesPerElement)
            {
                // Orientation = ChoicesPerElement
                // choice spacing spans timing mark (Y-Axis)
                // element spacing spans cells (X Axis)
                try
                {
                    end = new ApplicationDefinition.Position(
                        start.X + (elementCount * _ElementSpacing),
                        start.Y + (choiceCount * _ChoiceSpacing)
                    );

                    ValidatePosition(end, nameof(end));

                    return Create(start, end);
                }
                catch (Exception x)
                {
                    throw new ApplicationDefinitionException(
                        "Grid overflows the OMR space. choiceCount and/or elementCount are out of range. "
                        + x.Message);
                }
            }

            else
            {
                // Orientation = ElementsPerChoice
                // element spacing spans timing mark (Y-Axis)
                // choice spacing spans cells (X Axis)
                try
                {
                    end = new ApplicationDefinition.Position(
                        start.X + (choiceCount * _ChoiceSpacing),
                        start.Y + (elementCount * _ElementSpacing)
                    );

                    ValidatePosition(end, nameof(end));

                    return Create(start, end);
                }
                catch (Exception x)
                {
                    throw new ApplicationDefinitionException("Grid overflows the OMR space. choiceCount and/or elementCount are out of range. "
                                                             + x.Message);
                }
            }
        }

        /// <summary>
        /// Only cell-and-timing-mark positions are accepted. The sheet then checks that the
        /// position lies on this source's side.
        /// </summary>
        private void ValidatePosition(ApplicationDefinition.Position pos, string paramName)
        {
            if (pos.UnitOfMeasure != UnitOfMeasure.CellAndTimingMark)
                throw new ApplicationDefinitionException(paramName + ".UnitOfMeasure must CellAndTimingMarks.");

            Sheet._Sheet.Validate(SideOfSheet, pos, paramName);
        }

        /// <summary>
        /// Three binary tables share the fixed limit of 32, BCD is limited to 5 and litho code to
        /// 31. Any other table allows as many choices as it defines.
        /// </summary>
        internal static int MaxChoices(TranslateTable translateTable)
        {
            if (translateTable == TranslateTable.BinaryCodedDecimal)
                return 5;

            if (translateTable == TranslateTable.LithoCode)
                return 31;

            if (translateTable == TranslateTable.Binary || translateTable == TranslateTable.BinaryScoring
                                                        || translateTable == TranslateTable.BinaryWithParity)
                return 32;

            return translateTable.Choices.Count;
        }   

        /// <summary>
        /// The span along the choice axis may not exceed (maxChoices - 1) * spacing. With 10
        /// choices and choice spacing 2 the limit is 18, so a ChoicesPerElement start at Y 4
        /// accepts an end Y up to 22 and rejects 23. No such limit is applied here to the element
        /// axis.
        /// </summary>
        internal MarkResponseRegion Create(TranslateTable translateTable, ApplicationDefinition.Position start, ApplicationDefinition.Position end)
        {
            ValidatePosition(start, nameof(start));
            ValidatePosition(end, nameof(end));

            var maxChoices = MaxChoices(translateTable);
            var maxRelative = (maxChoices - 1) * _ChoiceSpacing;

            var sheet = Sheet._Sheet;
            var side = (SideOfSheet == SideOfSheet.Front) ? sheet.Front : sheet.Back;

            var tmc = side.TimingMarkCount;
            var cc = side.CellColumnCount;

            if (_Orientation == MarkResponseElementOrientation.ChoicesPerElement)
            {
                if (Math.Abs(start.Y - end.Y) > maxRelative)
                    throw new ArgumentOutOfRangeException(nameof(end), end,
                        $"Y (timingLine) must be at most {maxRelative} timing marks away from {nameof(start)}.");
            }
            else
            {
                if (Math.Abs(start.X - end.X) > maxRelative)
                    throw new ArgumentOutOfRangeException(nameof(end), end,
                        $"X (cell) must be at most {maxRelative} cells away from {nameof(start)}.");
            }

            return Create(start, end);
        }

        /// <summary>
        /// |choiceCount| may not exceed maxChoices. A count of 0 passes this check and is rejected
        /// by the private overload.
        /// </summary>
        internal MarkResponseRegion Create(TranslateTable translateTable, ApplicationDefinition.Position start, int choiceCount,
            int elementCount)
        {
            ValidatePosition(start, nameof(start));

            var maxChoices = MaxChoices(translateTable);
            if (Math.Abs(choiceCount) > maxChoices)
                throw new ArgumentOutOfRangeException(nameof(choiceCount), choiceCount,
                    $"Absolute value must be between 1 and {maxChoices}.");

            return Create(start, choiceCount, elementCount);
        }
    }

    /// <summary>
    /// Wraps one definition record. Every field-adding method first throws if the record is frozen,
    /// then validates the name with the Field rules, and only then asks the definition record to
    /// create the field.
    /// </summary>
    public sealed class Record
    {

        /// <summary>
        /// Each field-adding method checks this flag; the indexer does not.
        /// </summary>
        internal bool IsFrozen;

        internal ApplicationDefinition.Record _Record; 

        public static int MaxName { get; } =
            ApplicationDefinition.Record.MaxName;

        public static int MaxLength { get; } =
            ApplicationDefinition.Record.MaxLength;

        public static int MaxFields { get; } =
            ApplicationDefinition.Record.MaxFields;

        /// <summary>
        /// Record names use the Document's invalid-character set, not Field's set.
        /// </summary>
        public static char[] GetInvalidNameChars() { return ApplicationDefinition.Document.GetInvalidNameChars(); }

        /// <summary>
        /// Returns false instead of throwing. The checks are blank, length, invalid characters and
        /// identifier form, with the first failure ending the method.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool IsValidName(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) return false;
            if (name.Length > MaxName) return false;
            if (name.IndexOfAny(GetInvalidNameChars()) >= 0) return false;
            if (!name.IsPrismaIdentifier()) return false;

            return true;
        }

        /// <summary>
        /// A length failure throws ApplicationDefinitionException, while a character or identifier
        /// failure throws ArgumentException.
        /// </summary>
        internal static void ValidateName(string name)
        {
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxName) throw new ApplicationDefinitionException($"The length of the record name cannot be more than {MaxName}.");

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
                throw new ArgumentException("Contains characters that are invalid for naming a Record. See GetInvalidNameChars method.", nameof(name));

            if (!ApplicationDefinition.Document.IsValidName(name))
                throw new ArgumentException("Not a valid identifier for naming a Record", nameof(name));
        }

        internal Record(ApplicationDefinition.Record record) { _Record = record; }

        public Field DateMMYY(string name)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewDateMMYY(name));
        }

        public Field DateMMDDYY(string name)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewDateMMDDYY(name));
        }

        public Field DateMMDDYYYY(string name)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewDateMMDDYYYY(name));
        }


        /// <summary>
        /// fixedCount is scaled by TranslateTable.Alphanumeric.Length before it reaches the
        /// definition record, so 0 stays 0.
        /// </summary>
        public Field AlphaNumeric(string name, int fixedCount = 0)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewAlphanumeric(name, TranslateTable.Alphanumeric.Length * fixedCount));
        }

        /// <summary>
        /// fixedCount is scaled by TranslateTable.Numeric.Length, as in AlphaNumeric.
        /// </summary>
        public Field Numeric(string name, int fixedCount = 0)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewNumeric(name, TranslateTable.Numeric.Length * fixedCount));
        }

        /// <summary>
        /// Sizes a Numeric field as 5 for a total score plus 4 per subtest. With
        /// startsWithTotalScore true and 3 subtests the count is 5 + 12 = 17, which Numeric then
        /// scales.
        /// </summary>
        public Field Score(string name, bool startsWithTotalScore, int countOfSubtestScores = 0)
            => Numeric(name, (startsWithTotalScore ? 5 : 0) + (countOfSubtestScores * 4));

        /// <summary>
        /// Gives a Numeric field with count 0.
        /// </summary>
        public Field Score(string name) => Numeric(name);

        /// <summary>
        /// countOfItems is scaled by the one-digit response table length.
        /// </summary>
        public Field OneDigitItem(string name, int countOfItems = 0)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewOneDigitItem(name, TranslateTable.OneDigitResponse.Length * countOfItems));
        }

        /// <summary>
        /// countOfItems is scaled by the two-digit response table length.
        /// </summary>
        public Field TwoDigitItem(string name, int countOfItems = 0)
        {
            if (IsFrozen) throw new InvalidOperationException("Record instance is frozen.");

            Field.ValidateName(name);
            return new Field(_Record.NewTwoDigitItem(name, TranslateTable.TwoDigitResponse.Length * countOfItems));
        }


        /// <summary>
        /// Each access builds a new Field wrapper, so wrapper state such as HasBinding starts false
        /// and is not shared between accesses. Attribute flags set through the wrapper still reach
        /// the shared definition field.
        /// </summary>
        public Field this[string fieldName] => new Field(_Record[fieldName]);

        [ExcludeFromCodeCoverage]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private Record Document(string name, int frontTimingMarkCount, ApplicationDefinition.FormId[] id, int backTimingMarkCount = 0)
        {
            return this;
        }
    }
}
