using System;
using System.Collections.Generic;
using System.Diagnostics;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    [DebuggerDisplay("Side={SideOfSheet}, Timing Marks={GetRowCount()}, Cells={GetColumnCount()}, Marks={ToString()}")]
    public sealed partial class MarkReadLevels
    {
        /// <summary>
        /// Indexed [timing line, cell], both zero-based. Every transform below returns a new
        /// instance and leaves this array untouched.
        /// </summary>
        internal Mark[,] _ReadLevels;
        internal SideOfSheet _SideOfSheet;

        /// <summary>
        /// Only counts below 1 are rejected. The new grid holds default Mark values.
        /// </summary>
        internal MarkReadLevels(SideOfSheet sideOfSheet, int timingMarkCount, int cellCount)
        {
            if (timingMarkCount < 1)
            {
                throw new ArgumentOutOfRangeException("timingMarkCount", timingMarkCount, "Must be between 1 and 125.");
            }
            if (cellCount < 1)
            {
                throw new ArgumentOutOfRangeException("cellCount", cellCount, "Must be between 1 and 48.");
            }
            this._SideOfSheet = sideOfSheet;
            this._ReadLevels = new Mark[timingMarkCount, cellCount];
        }

        /// <summary>
        /// Keeps the given array without copying, so the caller and this instance share it.
        /// </summary>
        internal MarkReadLevels(SideOfSheet sideOfSheet, Mark[,] readLevels)
        {
            this._ReadLevels = readLevels;
            this._SideOfSheet = sideOfSheet;
        }

        /// <summary>
        /// Empty 0 by 0 grid. The side of sheet keeps its default value.
        /// </summary>
        internal MarkReadLevels()
        {
            this._ReadLevels = new Mark[0, 0];
        }

        internal int Length =>
            this._ReadLevels.Length;

        /// <summary>
        /// Returns the live array, so writes through it change this instance.
        /// </summary>
        internal Mark[,] ToArray()
        {
            return this._ReadLevels;
        }

        internal SideOfSheet SideOfSheet =>
            this._SideOfSheet;

        public sealed override string ToString() =>
            ToString(SerializationFormat.GridView);

        internal string Unformatted() =>
            ToString(SerializationFormat.Unformatted);

        internal string Json() =>
            ToString(SerializationFormat.Json);

        internal string Xml() =>
            ToString(SerializationFormat.Xml);

        public Mark GetMark(int row, int column)
        {
            if ((row < 0) || (row >= this._ReadLevels.GetLength(0)))
            {
                throw new ArgumentOutOfRangeException("row", row, $"Must be in the range {0} and {this.GetRowCount()}.");
            }
            if ((column < 0) || (column >= this._ReadLevels.GetLength(1)))
            {
                throw new ArgumentOutOfRangeException("column", column, $"Must be in the range {0} and {this.GetColumnCount()}.");
            }
            return this._ReadLevels[row, column];
        }

        public int GetRowCount() =>
            this._ReadLevels.GetLength(0);

        public int GetColumnCount() =>
            this._ReadLevels.GetLength(1);

        /// <summary>
        /// Keeps every ElementSpacing-th timing line and every ChoiceSpacing-th cell, starting at
        /// index 0. Both spacings must be at least 1.
        /// </summary>
        internal MarkReadLevels Compact(MarkResponseRegion markResponseRegion)
        {
            // Ceiling division: 7 lines with ElementSpacing 3 give (7 + 3 - 1) / 3 = 3 lines,
            // taken from 0, 3 and 6. An empty source gives 0, and the constructor throws.
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, ((this._ReadLevels.GetLength(0) + markResponseRegion.ElementSpacing) - 1) / markResponseRegion.ElementSpacing, ((this._ReadLevels.GetLength(1) + markResponseRegion.ChoiceSpacing) - 1) / markResponseRegion.ChoiceSpacing);
            Mark[,] markArray = this._ReadLevels;
            Mark[,] compacted = levels._ReadLevels;
            int index = 0;
            int num2 = 0;
            while (index < levels.GetRowCount())
            {
                int num3 = 0;
                int num4 = 0;
                while (num3 < levels.GetColumnCount())
                {
                    compacted[index, num3] = markArray[num2, num4];
                    num3++;
                    num4 += markResponseRegion.ChoiceSpacing;
                }
                index++;
                num2 += markResponseRegion.ElementSpacing;
            }
            return levels;
        }

        /// <summary>
        /// Swaps timing lines and cells, so a 5 by 2 grid becomes 2 by 5. An empty grid throws
        /// because the constructor rejects a zero count.
        /// </summary>
        internal MarkReadLevels Transpose()
        {
            int length = this._ReadLevels.GetLength(0);
            int num2 = this._ReadLevels.GetLength(1);
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, num2, length);
            Mark[,] markArray = this._ReadLevels;
            Mark[,] mArray2 = levels._ReadLevels;
            int index = 0;
            while (index < length)
            {
                int num4 = 0;
                while (num4 < num2)
                {
                    mArray2[num4, index] = markArray[index, num4];
                    num4++;
                }
                index++;
            }
            return levels;
        }

        internal MarkReadLevels ReverseMarksAlongSameCellColumn()
        {
            MarkReadLevels levels = this.Clone();
            Mark[,] reverseMarksAlongSameCellColumn = this._ReadLevels;
            Mark[,] mArray2 = levels._ReadLevels;
            int length = this._ReadLevels.GetLength(0);
            int num3 = this._ReadLevels.GetLength(1);
            int lineNumber = 0;
            if (0 < length)
            {
                // Writes from the last row upward while reading from the first row downward.
                int index = length - 1;
                do
                {
                    int cellNumber = 0;
                    if (0 < num3)
                    {
                        do
                        {
                            mArray2[index, cellNumber] = reverseMarksAlongSameCellColumn[lineNumber, cellNumber];
                            cellNumber++;
                        }
                        while (cellNumber < num3);
                    }
                    lineNumber++;
                    index--;
                }
                while (lineNumber < length);
            }
            return levels;
        }

        /// <summary>
        /// Flips the order of cells within each timing line, so cell 0 moves to the last column.
        /// </summary>
        internal MarkReadLevels ReverseMarksAlongSameTimingLine()
        {
            MarkReadLevels levels = this.Clone();
            Mark[,] reverseMarksAlongSameTimingLine = this._ReadLevels;
            Mark[,] mArray2 = levels._ReadLevels;
            int index = 0;
            int length = this._ReadLevels.GetLength(0);
            int num3 = this._ReadLevels.GetLength(1);
            if (0 < length)
            {
                do
                {
                    int cellNumber = 0;
                    if (0 < num3)
                    {
                        int num5 = num3 - 1;
                        do
                        {
                            mArray2[index, num5] = reverseMarksAlongSameTimingLine[index, cellNumber];
                            cellNumber++;
                            num5--;
                        }
                        while (cellNumber < num3);
                    }
                    index++;
                }
                while (index < length);
            }
            return levels;
        }

        /// <summary>
        /// Joins another grid to the right of this one. Row counts must match, and the side of
        /// sheet comes from this instance. A 3 by 2 grid and a 3 by 4 grid give 3 by 6.
        /// </summary>
        internal MarkReadLevels Append(MarkReadLevels another)
        {
            int num3;
            int length = this._ReadLevels.GetLength(0);
            if (length != another._ReadLevels.GetLength(0))
            {
                throw new ArgumentException("Row count does not match this instance.", "another");
            }
            int num2 = this._ReadLevels.GetLength(1);
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, length, another._ReadLevels.GetLength(1) + num2);
            Mark[,] mArray3 = levels._ReadLevels;
            Mark[,] source = this._ReadLevels;
            int index = 0;
            if (0 < length)
            {
                do
                {
                    int num4 = 0;
                    if (0 < num2)
                    {
                        do
                        {
                            mArray3[index, num4] = source[index, num4];
                            num4++;
                        }
                        while (num4 < num2);
                    }
                    index++;
                }
                while (index < length);
            }
            // The cells of another start at column num2, right after this instance's cells.
            source = another._ReadLevels;
            int num5 = 0;
            if (0 < length)
            {
                do
                {
                    num3 = 0;
                    if (0 < another._ReadLevels.GetLength(1))
                    {
                        do
                        {
                            mArray3[num5, num3 + num2] = source[num5, num3];
                            num3++;
                        }
                        while (num3 < another._ReadLevels.GetLength(1));
                    }
                    num5++;
                }
                while (num5 < length);
            }
            return levels;
        }

        /// <summary>
        /// Copies the array, so writes into the clone's array leave this instance untouched. An
        /// empty grid yields a fresh empty instance, which does not keep the side of sheet.
        /// </summary>
        public MarkReadLevels Clone()
        {
            if (this._ReadLevels.Length == 0)
            {
                return new MarkReadLevels();
            }
            return new MarkReadLevels(this._SideOfSheet, (Mark[,]) this._ReadLevels.Clone());
        }

        /// <summary>
        /// Cuts each evaluation region in enumeration order and joins the pieces left to right.
        /// Every piece must have as many timing lines as the first. With no regions, list[0] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public MarkReadLevels Subset(MarkResponseGrid markResponseGrid)
        {
            if (markResponseGrid == null)
            {
                throw new ArgumentNullException("markResponseGrid");
            }
            List<MarkReadLevels> list = new List<MarkReadLevels>();
            int num2 = 0;
            int num3 = 0;
            bool flag = false;
            using (IEnumerator<MarkResponseRegion> enumerator = markResponseGrid.EvaluationRegions.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    MarkResponseRegion current = enumerator.Current;
                    MarkReadLevels item = this.Subset(current);
                    if (num2 == 0)
                    {
                        num2 = item.GetRowCount();
                        flag = true;
                    }
                    else if (flag && (num2 != item.GetRowCount()))
                    {
                        throw new ArgumentException("All regions for a mark response grid must have the same geometry.");
                    }
                    num3 += item.GetColumnCount();
                    list.Add(item);
                }
            }
            // A single piece is returned as is, with no extra copy.
            if (list.Count <= 1)
            {
                return list[0];
            }
            MarkReadLevels levels2 = new MarkReadLevels(this._SideOfSheet, num2, num3);
            int num = 0;
            using (List<MarkReadLevels>.Enumerator enumerator2 = list.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    MarkReadLevels current = enumerator2.Current;
                    Mark[,] mArray = current._ReadLevels;
                    Mark[,] levelsArray = levels2._ReadLevels;
                    int num4 = 0;
                    if (0 < mArray.GetLength(0))
                    {
                        do
                        {
                            int num8 = 0;
                            if (0 < current._ReadLevels.GetLength(1))
                            {
                                do
                                {
                                    levelsArray[num4, num8 + num] = mArray[num4, num8];
                                    num8++;
                                }
                                while (num8 < current._ReadLevels.GetLength(1));
                            }
                            num4++;
                        }
                        while (num4 < current._ReadLevels.GetLength(0));
                    }
                    // Running column offset where the next piece begins.
                    num = current._ReadLevels.GetLength(1) + num;
                }
            }
            return levels2;
        }

        /// <summary>
        /// Start and End must both be on this side of the sheet. The steps run in this order:
        /// reverse, transpose, compact. Spacing is therefore counted on the oriented grid from the
        /// Start corner. Example: 7 cells with Start.CellColumn above End.CellColumn are reversed
        /// first, and ChoiceSpacing 3 then keeps original cells 6, 3 and 0.
        /// </summary>
        public MarkReadLevels Subset(MarkResponseRegion markResponseRegion)
        {
            if (markResponseRegion == null)
            {
                throw new ArgumentNullException("markResponseRegion");
            }
            MarkLocation start = markResponseRegion.Start;
            MarkLocation end = markResponseRegion.End;
            SideOfSheet sheet = this._SideOfSheet;
            if (start.SideOfSheet != sheet)
            {
                throw new ArgumentException("Side of sheet must be the same.", "markResponseRegion");
            }
            sheet = end.SideOfSheet;
            if (start.SideOfSheet != sheet)
            {
                throw new ArgumentException("Start and End members must refer to the same side of the sheet.", "markResponseRegion");
            }
            // Taken from Start and End as given, before the evaluation region is cut.
            bool flag = start.CellColumn > end.CellColumn;
            bool flag2 = start.TimingLine > end.TimingLine;
            sheet = this._SideOfSheet;
            MarkReadLevels markReadLevels = this.Subset(markResponseRegion.GetEvaluationRegion(sheet));
            if (flag)
            {
                markReadLevels = markReadLevels.ReverseMarksAlongSameTimingLine();
            }
            if (flag2)
            {
                markReadLevels = markReadLevels.ReverseMarksAlongSameCellColumn();
            }
            if (markResponseRegion.ElementOrientation == MarkResponseElementOrientation.Transposed)
            {
                markReadLevels = markReadLevels.Transpose();
            }
            if ((markResponseRegion.ElementSpacing > 1) || (markResponseRegion.ChoiceSpacing > 1))
            {
                markReadLevels = markReadLevels.Compact(markResponseRegion);
            }
            return markReadLevels;
        }

        /// <summary>
        /// Coordinates are 1-based and inclusive: Y counts timing lines and X counts cells. Start.Y
        /// 3 to End.Y 5 copies zero-based rows 2, 3 and 4.
        /// </summary>
        public MarkReadLevels Subset(Region region)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            if (region.IsEmpty())
            {
                throw new ArgumentException("Region is empty.", "region");
            }
            if (region.UnitOfMeasure != UnitOfMeasure.OMR)
            {
                throw new ArgumentException("Region must be specified in OMR unit of measure.", "region");
            }
            if (region.Start.Y < 1)
            {
                throw new ArgumentOutOfRangeException("region.Start.Y", region.Start.Y, $"Must be in the range {1} and {this.GetRowCount()}.");
            }
            if (region.End.Y > this._ReadLevels.GetLength(0))
            {
                throw new ArgumentOutOfRangeException("region.End.Y", region.End.Y, $"Must be in the range {1} and {this.GetRowCount()}.");
            }
            if (region.Start.X < 1)
            {
                throw new ArgumentOutOfRangeException("region.Start.X", region.Start.X, $"Must be in the range {1} and {this.GetColumnCount()}.");
            }
            if (region.End.X > this._ReadLevels.GetLength(1))
            {
                throw new ArgumentOutOfRangeException("region.End.X", region.End.X, $"Must be in the range {1} and {this.GetColumnCount()}.");
            }
            // The copy writes End.Y - Start.Y + 1 rows and End.X - Start.X + 1 columns into a grid
            // sized by Height and Width, so these must agree.
            int height = region.Height;
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, height, region.Width);
            Mark[,] readLevels = this._ReadLevels;
            Mark[,] levelsArray = levels._ReadLevels;
            int num3 = 0;
            int y = region.Start.Y - 1;
            if (y < region.End.Y)
            {
                do
                {
                    int num4;
                    int num6 = num4 = region.Start.X - 1;
                    if (num4 < region.End.X)
                    {
                        int num7 = 0;
                        do
                        {
                            levelsArray[num3, num7] = readLevels[y, num6];
                            num6++;
                            num7++;
                        }
                        while (num6 < region.End.X);
                    }
                    y++;
                    num3++;
                }
                while (y < region.End.Y);
            }
            return levels;
        }
    }
}
