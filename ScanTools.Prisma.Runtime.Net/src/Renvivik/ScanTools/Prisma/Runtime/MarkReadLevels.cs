/*
 * Holds a two-dimensional grid of Mark values read from one side of a sheet and reshapes it into
 * the layout a response region describes. The Subset overloads form a pipeline. The grid overload
 * cuts out each evaluation region and joins the pieces side by side. The response-region overload
 * cuts one region out by its Region, then reverses, transposes and compacts it. The Region
 * overload does the raw copy. Each reshaping method builds a new instance and leaves this one
 * unchanged, and the new one keeps this instance's side of sheet, apart from Clone on an empty
 * grid.
 */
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
        /// Dimension 0 is the timing-mark row and dimension 1 the cell column, as the constructor
        /// and the row and column counts use them. The array is shared as-is with callers of
        /// ToArray and with whoever passed it to the second constructor, so writes through either
        /// show up here.
        /// </summary>
        internal Mark[,] _ReadLevels;
        internal SideOfSheet _SideOfSheet;

        /// <summary>
        /// Creates an all-default grid of timingMarkCount rows by cellCount columns. Both counts
        /// must be at least 1, so a zero-size grid can only come from the other constructors.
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
        /// Adopts readLevels without copying it; Clone passes a fresh copy here so the two
        /// instances do not share storage.
        /// </summary>
        internal MarkReadLevels(SideOfSheet sideOfSheet, Mark[,] readLevels)
        {
            this._ReadLevels = readLevels;
            this._SideOfSheet = sideOfSheet;
        }

        /// <summary>
        /// Builds an empty 0 by 0 grid with the default side of sheet; Clone returns one of these
        /// for any grid with no elements.
        /// </summary>
        internal MarkReadLevels()
        {
            this._ReadLevels = new Mark[0, 0];
        }

        /// <summary>
        /// Total element count, rows times columns, not the row count.
        /// </summary>
        internal int Length =>
            this._ReadLevels.Length;

        /// <summary>
        /// Returns the backing array itself, so changes the caller makes alter this instance.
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

        /// <summary>
        /// Both indices are zero-based, unlike the one-based coordinates Subset(Region) expects;
        /// out-of-range indices throw before the array is touched.
        /// </summary>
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
        /// Keeps only the first row of every ElementSpacing rows and the first column of every
        /// ChoiceSpacing columns, sizing the result with ceiling division. For example, 10 rows
        /// with ElementSpacing 3 give (10 + 3 - 1) / 3 = 4 rows, taken from source rows 0, 3, 6 and
        /// 9. Likewise, 5 columns with ChoiceSpacing 2 give 3 columns, from 0, 2 and 4. The ceiling
        /// keeps a trailing partial group, and the last sampled index stays inside the source.
        /// </summary>
        internal MarkReadLevels Compact(MarkResponseRegion markResponseRegion)
        {
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, ((this._ReadLevels.GetLength(0) + markResponseRegion.ElementSpacing) - 1) / markResponseRegion.ElementSpacing, ((this._ReadLevels.GetLength(1) + markResponseRegion.ChoiceSpacing) - 1) / markResponseRegion.ChoiceSpacing);
            Mark[,] markArray = this._ReadLevels;
            Mark[,] compacted = levels._ReadLevels;
            int row = 0;
            int sourceRow = 0;
            while (row < levels.GetRowCount())
            {
                int column = 0;
                int sourceColumn = 0;
                while (column < levels.GetColumnCount())
                {
                    compacted[row, column] = markArray[sourceRow, sourceColumn];
                    column++;
                    sourceColumn += markResponseRegion.ChoiceSpacing;
                }
                row++;
                sourceRow += markResponseRegion.ElementSpacing;
            }
            return levels;
        }

        /// <summary>
        /// Swaps the dimensions, so an r by c grid becomes c by r with element [row, column] moved
        /// to [column, row].
        /// </summary>
        internal MarkReadLevels Transpose()
        {
            int rowCount = this._ReadLevels.GetLength(0);
            int columnCount = this._ReadLevels.GetLength(1);
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, columnCount, rowCount);
            Mark[,] markArray = this._ReadLevels;
            Mark[,] transposed = levels._ReadLevels;
            int row = 0;
            while (row < rowCount)
            {
                int column = 0;
                while (column < columnCount)
                {
                    transposed[column, row] = markArray[row, column];
                    column++;
                }
                row++;
            }
            return levels;
        }

        /// <summary>
        /// Reverses the row order while each row keeps its cells: with 4 rows, source row 0 lands
        /// in row 3 and row 3 in row 0. The clone supplies a result of the same shape and side, and
        /// every element of it is overwritten.
        /// </summary>
        internal MarkReadLevels ReverseMarksAlongSameCellColumn()
        {
            MarkReadLevels levels = this.Clone();
            Mark[,] source = this._ReadLevels;
            Mark[,] reversed = levels._ReadLevels;
            int rowCount = this._ReadLevels.GetLength(0);
            int cellCount = this._ReadLevels.GetLength(1);
            int lineNumber = 0;
            if (0 < rowCount)
            {
                int reversedLine = rowCount - 1;
                do
                {
                    int cellNumber = 0;
                    if (0 < cellCount)
                    {
                        do
                        {
                            reversed[reversedLine, cellNumber] = source[lineNumber, cellNumber];
                            cellNumber++;
                        }
                        while (cellNumber < cellCount);
                    }
                    lineNumber++;
                    reversedLine--;
                }
                while (lineNumber < rowCount);
            }
            return levels;
        }

        /// <summary>
        /// Reverses the cells within each row while the rows keep their order: with 5 cells, cell 0
        /// lands in column 4 and cell 4 in column 0.
        /// </summary>
        internal MarkReadLevels ReverseMarksAlongSameTimingLine()
        {
            MarkReadLevels levels = this.Clone();
            Mark[,] source = this._ReadLevels;
            Mark[,] reversed = levels._ReadLevels;
            int index = 0;
            int rowCount = this._ReadLevels.GetLength(0);
            int cellCount = this._ReadLevels.GetLength(1);
            if (0 < rowCount)
            {
                do
                {
                    int cellNumber = 0;
                    if (0 < cellCount)
                    {
                        int reversedCell = cellCount - 1;
                        do
                        {
                            reversed[index, reversedCell] = source[index, cellNumber];
                            cellNumber++;
                            reversedCell--;
                        }
                        while (cellNumber < cellCount);
                    }
                    index++;
                }
                while (index < rowCount);
            }
            return levels;
        }

        /// <summary>
        /// Joins another to the right of this grid, giving rowCount rows and the sum of both column
        /// counts. The row counts must match, or ArgumentException is thrown. This instance's cells
        /// fill columns 0 to columnCount - 1.
        /// </summary>
        internal MarkReadLevels Append(MarkReadLevels another)
        {
            int anotherColumn;
            int rowCount = this._ReadLevels.GetLength(0);
            if (rowCount != another._ReadLevels.GetLength(0))
            {
                throw new ArgumentException("Row count does not match this instance.", "another");
            }
            int columnCount = this._ReadLevels.GetLength(1);
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, rowCount, another._ReadLevels.GetLength(1) + columnCount);
            Mark[,] appended = levels._ReadLevels;
            Mark[,] source = this._ReadLevels;
            int row = 0;
            if (0 < rowCount)
            {
                do
                {
                    int column = 0;
                    if (0 < columnCount)
                    {
                        do
                        {
                            appended[row, column] = source[row, column];
                            column++;
                        }
                        while (column < columnCount);
                    }
                    row++;
                }
                while (row < rowCount);
            }
            // The cells of another start at column columnCount, right after this instance's cells.
            source = another._ReadLevels;
            int anotherRow = 0;
            if (0 < rowCount)
            {
                do
                {
                    anotherColumn = 0;
                    if (0 < another._ReadLevels.GetLength(1))
                    {
                        do
                        {
                            appended[anotherRow, anotherColumn + columnCount] = source[anotherRow, anotherColumn];
                            anotherColumn++;
                        }
                        while (anotherColumn < another._ReadLevels.GetLength(1));
                    }
                    anotherRow++;
                }
                while (anotherRow < rowCount);
            }
            return levels;
        }

        /// <summary>
        /// Gives the clone its own array so the two instances change independently. A grid with no
        /// elements, of any shape, comes back as the 0 by 0 empty instance with the default side of
        /// sheet rather than this one's.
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
        /// Cuts each evaluation region out through Subset(MarkResponseRegion) and lays the pieces
        /// side by side in enumeration order. The first piece fixes the row count, each later piece
        /// must match it, and the column count is the sum. For example, pieces of 5 by 4 and 5 by 3
        /// give a 5 by 7 grid, with the second piece starting at column 4. A single piece is
        /// returned as produced, without copying.
        /// </summary>
        public MarkReadLevels Subset(MarkResponseGrid markResponseGrid)
        {
            if (markResponseGrid == null)
            {
                throw new ArgumentNullException("markResponseGrid");
            }
            List<MarkReadLevels> list = new List<MarkReadLevels>();
            int rowCount = 0;
            int columnCount = 0;
            bool haveRowCount = false;
            using (IEnumerator<MarkResponseRegion> enumerator = markResponseGrid.EvaluationRegions.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    MarkResponseRegion current = enumerator.Current;
                    MarkReadLevels item = this.Subset(current);
                    if (rowCount == 0)
                    {
                        rowCount = item.GetRowCount();
                        haveRowCount = true;
                    }
                    else if (haveRowCount && (rowCount != item.GetRowCount()))
                    {
                        throw new ArgumentException("All regions for a mark response grid must have the same geometry.");
                    }
                    columnCount += item.GetColumnCount();
                    list.Add(item);
                }
            }
            if (list.Count <= 1)
            {
                return list[0];
            }
            MarkReadLevels joined = new MarkReadLevels(this._SideOfSheet, rowCount, columnCount);
            int columnOffset = 0;
            using (List<MarkReadLevels>.Enumerator enumerator2 = list.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    MarkReadLevels current = enumerator2.Current;
                    Mark[,] piece = current._ReadLevels;
                    Mark[,] joinedArray = joined._ReadLevels;
                    int row = 0;
                    if (0 < piece.GetLength(0))
                    {
                        do
                        {
                            int column = 0;
                            if (0 < current._ReadLevels.GetLength(1))
                            {
                                do
                                {
                                    joinedArray[row, column + columnOffset] = piece[row, column];
                                    column++;
                                }
                                while (column < current._ReadLevels.GetLength(1));
                            }
                            row++;
                        }
                        while (row < current._ReadLevels.GetLength(0));
                    }
                    // Moves the start column for the next piece past this piece's width.
                    columnOffset = current._ReadLevels.GetLength(1) + columnOffset;
                }
            }
            return joined;
        }

        /// <summary>
        /// Cuts one region out and shapes it for reading; the region's Start and End must lie on
        /// this grid's side of the sheet. A Start past End in cell column reverses the cells of
        /// each row, and a Start past End in timing line reverses the rows, so the result runs from
        /// Start toward End. Transposing follows the reversals and compacting comes last, so
        /// ElementSpacing steps over the rows and ChoiceSpacing over the columns of the final,
        /// possibly transposed, grid.
        /// </summary>
        public MarkReadLevels Subset(MarkResponseRegion markResponseRegion)
        {
            if (markResponseRegion == null)
            {
                throw new ArgumentNullException("markResponseRegion");
            }
            MarkLocation start = markResponseRegion.Start;
            MarkLocation end = markResponseRegion.End;
            if (start.SideOfSheet != this._SideOfSheet)
            {
                throw new ArgumentException("Side of sheet must be the same.", "markResponseRegion");
            }
            if (start.SideOfSheet != end.SideOfSheet)
            {
                throw new ArgumentException("Start and End members must refer to the same side of the sheet.", "markResponseRegion");
            }
            bool reverseCells = start.CellColumn > end.CellColumn;
            bool reverseLines = start.TimingLine > end.TimingLine;
            MarkReadLevels markReadLevels = this.Subset(markResponseRegion.GetEvaluationRegion(this._SideOfSheet));
            if (reverseCells)
            {
                markReadLevels = markReadLevels.ReverseMarksAlongSameTimingLine();
            }
            if (reverseLines)
            {
                markReadLevels = markReadLevels.ReverseMarksAlongSameCellColumn();
            }
            if (markResponseRegion.ElementOrientation == MarkResponseElementOrientation.Transposed)
            {
                markReadLevels = markReadLevels.Transpose();
            }
            // A spacing of 1 on both axes would keep every row and column, so Compact is skipped
            // then.
            if ((markResponseRegion.ElementSpacing > 1) || (markResponseRegion.ChoiceSpacing > 1))
            {
                markReadLevels = markReadLevels.Compact(markResponseRegion);
            }
            return markReadLevels;
        }

        /// <summary>
        /// Copies a rectangle given in one-based OMR coordinates, with Start and End both
        /// inclusive, into a new grid of region.Height rows by region.Width columns. Start.Y must
        /// be at least 1 and End.Y at most the row count, and X is checked the same way against the
        /// column count.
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
            MarkReadLevels levels = new MarkReadLevels(this._SideOfSheet, region.Height, region.Width);
            Mark[,] readLevels = this._ReadLevels;
            Mark[,] levelsArray = levels._ReadLevels;
            int row = 0;
            // Turns the one-based Start into a zero-based index while End serves as the exclusive
            // bound. For example, Start.Y 3 and End.Y 5 copy source rows 2, 3 and 4 into result
            // rows 0, 1 and 2.
            int y = region.Start.Y - 1;
            if (y < region.End.Y)
            {
                do
                {
                    int x = region.Start.X - 1;
                    if (x < region.End.X)
                    {
                        int column = 0;
                        do
                        {
                            levelsArray[row, column] = readLevels[y, x];
                            x++;
                            column++;
                        }
                        while (x < region.End.X);
                    }
                    y++;
                    row++;
                }
                while (y < region.End.Y);
            }
            return levels;
        }
    }
}
