/*
 * Identifies a form position by side of sheet, timing line, cell column and a FormIdType, and
 * gives those four values value semantics. Equality, hashing and ordering all use exactly those
 * four fields. A separate public index records the form's position in the sheet, and SheetOrdinal
 * exposes that index 1-based. That index takes no part in equality, comparison or the hash, so two
 * ids at different sheet positions with the same four values are equal.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Text;
namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [
    DebuggerDisplay("SideOfSheet={SideOfSheet}, CellColumn={CellColumn}, TimingLine={TimingLine}, " +
     "FormIdType={FormIdType}"),
    ]
    public struct FormId: IEquatable<FormId>, IComparable<FormId>
    {
        /// <summary>
        /// Zero-based position, which starts at 0, so a new id reports SheetOrdinal 1. Equals,
        /// CompareTo and GetHashCode all ignore it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 PhysicalIndexInSheet;    /* 0-based always, but public to facilitate changes. */

        public FormId(SideOfSheet sideOfSheet, FormIdType isBlack, int cellColumn, int timingLine) : this()
        {
            if (cellColumn < 1)
            {
                throw new ArgumentException("Must be >= 1.", "cellColumn");
            }

            if (timingLine < 1)
            {
                throw new ArgumentException("Must be >= 1.", "timingLine");
            }

            _SideOfSheet = sideOfSheet;
            _TimingLine = timingLine;
            _CellColumn = cellColumn;
            _FormIdType = isBlack;
        }

        [
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public Int32 SheetOrdinal // Like a jump pocket number (formerly "FormSequence")
        {
            get
            {
                return PhysicalIndexInSheet + 1;
            }
            internal set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value", value, "Must be greater than or 0.");
                }

                PhysicalIndexInSheet = value - 1;
            }
        }


        internal void AppendDescriptionTo(StringBuilder desc)
        {
            desc.AppendFormat("({0}, {1}, {2}, {3})", _CellColumn, _TimingLine, _SideOfSheet, EnumHelper.GetDescription(_FormIdType));
        }

        public override string ToString()
        {
            return string.Format("SideOfSheet={0}, CellColumn={1}, TimingLine={2}, FormIdType={3}",
             _SideOfSheet, _CellColumn, _TimingLine, _FormIdType);
        }

        public string Description
        {
            get
            {
                // Builds a new string on each read by routing through AppendDescriptionTo, so both
                // stay in the same format.
                StringBuilder desc = new StringBuilder();
                AppendDescriptionTo(desc);
                return desc.ToString();
            }
        }

        public SideOfSheet SideOfSheet
        {
            get
            {
                return _SideOfSheet;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Int32 TimingLine
        {
            get
            {
                return _TimingLine;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Int32 CellColumn
        {
            get
            {
                return _CellColumn;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), DefaultValue(FormIdType.Black)]
        public FormIdType FormIdType
        {
            get
            {
                return _FormIdType;
            }
        }

        #region Impl.

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            // Requires the runtime type to be exactly FormId, so null or any other type gives
            // false. It then delegates to CompareTo, which returns 0 exactly when Equals(FormId)
            // is true because both check the same four fields.
            return obj != null && obj.GetType() == typeof(FormId) && this.CompareTo((FormId) obj) == 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool Equals(FormId first, FormId second)
        {
            return first.Equals(second);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool Equals(FormId other)
        {
            return
             other._CellColumn == this._CellColumn &&
             other._FormIdType == this._FormIdType &&
             other._SideOfSheet == this._SideOfSheet &&
             other._TimingLine == this._TimingLine;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int CompareTo(FormId other)
        {
            // Orders by side, then timing line, then cell column, then FormIdType; the first field
            // that differs decides, and its difference is returned. Example: same side and line
            // with columns 5 and 2 returns 3, so this id sorts after the other.
            var first = this._SideOfSheet;
            var second = other._SideOfSheet;
            if (first != second)
            {
                return unchecked((int) first - (int) second);
            }

            var leftVal = this._TimingLine;
            var rightVal = other._TimingLine;
            if (leftVal != rightVal)
            {
                return leftVal - rightVal;
            }

            leftVal = this._CellColumn;
            rightVal = other._CellColumn;
            if (leftVal != rightVal)
            {
                return leftVal - rightVal;
            }

            return this._FormIdType - other._FormIdType;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return (int) _FormIdType + (int) _SideOfSheet + _CellColumn + _TimingLine;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator==(FormId first, FormId second)
        {
            return first.Equals(second);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator!=(FormId first, FormId second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// Only &lt;, &gt;, == and != are defined here; there are no &lt;= or &gt;= operators.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator<(FormId first, FormId second)
        {
            return first.CompareTo(second) < 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool operator>(FormId first, FormId second)
        {
            return first.CompareTo(second) > 0;
        }

        /// <summary>
        /// Assigned only in the constructor, so these four values are fixed once an id is built;
        /// only PhysicalIndexInSheet can change afterwards.
        /// </summary>
        private SideOfSheet _SideOfSheet;
        private Int32 _TimingLine;
        private Int32 _CellColumn;
        private FormIdType _FormIdType;


        #endregion
    }
}
