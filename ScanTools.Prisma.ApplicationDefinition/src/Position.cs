using System;
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Represents the X and Y coordinate of a single point in a sheet, in cells and timing marks, buffer pixels or sheet pixels.
    /// </summary>
    [Serializable()]
    public struct Position
    {
        /// <summary>
        /// Empty field.
        /// </summary>
        public static readonly Position Empty = new Position(UnitOfMeasure.CellAndTimingMarks, 0, 0, 0, 0);

        /// <summary>
        /// The x-coordinate of the this <see cref="Position"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public readonly int X;

        /// <summary>
        /// The y-coordinate of the this <see cref="Position"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public readonly int Y;

        /// <summary>
        /// The x-coordinate of the graybox world origin, relative to the rows and columns of the sheet design.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public readonly int WorldOffsetX;
        
        /// <summary>
        /// The y-coordinate of the graybox world origin, relative to the rows and columns of the sheet design.
        /// </summary>
        public readonly int WorldOffsetY;

        /// <summary>
        /// The <see cref="UnitOfMeasure"/> of the coordinates.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public readonly UnitOfMeasure UnitOfMeasure;

        /// <summary>
        /// Initializes a new instance of the <see cref="Position"/> structure with the specified cell and timing mark coordinates.
        /// </summary>
        /// <param name="cell">The row, column coordinate.</param>
        /// <param name="timingMark">The 0-based timing mark number.</param>
        public Position(int cell, int timingMark)
            : this(UnitOfMeasure.CellAndTimingMarks, cell, timingMark, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Position"/> structure with the specified x and y coordinates and unit of measure.
        /// </summary>
        /// <param name="unitOfMeasure">The coordinate space for this position.</param>
        /// <param name="x">The x-coordinate of this <see cref="Position"/>.</param>
        /// <param name="y">The y-coordinate of this <see cref="Position"/>.</param>
        public Position(UnitOfMeasure unitOfMeasure, int x, int y)
            : this(unitOfMeasure, x, y, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Position"/> structure with the specified x and y coordinates and unit of measure.
        /// </summary>
        /// <param name="unitOfMeasure">The coordinate space for this position.</param>
        /// <param name="x">The x-coordinate of this <see cref="Position"/>.</param>
        /// <param name="y">The y-coordinate of this <see cref="Position"/>.</param>
        /// <param name="worldOffSetX">Graybox world X-coordinate offset, relative to the Rows and columns of a sheet design.</param>
        /// <param name="worldOffsetY">Graybox world Y-coordinate offset, relative to the Rows and columns of a sheet design.</param>
        public Position(UnitOfMeasure unitOfMeasure, int x, int y, int worldOffSetX, int worldOffsetY)
        {
            // Every field is assigned before the range checks because the default branch below
            // returns early, and a struct constructor must assign all fields before it returns.
            X = x;
            Y = y;
            WorldOffsetX = worldOffSetX;
            WorldOffsetY = worldOffsetY;
            UnitOfMeasure = unitOfMeasure;

            // Coordinates and world offsets must be non-negative in every unit. This constructor
            // also builds the results of op_Addition and op_Subtraction, so a negative sum or
            // difference throws here.
            if (x < 0) throw new ArgumentOutOfRangeException("x", x, "Must be non-negative. ");
            if (y < 0) throw new ArgumentOutOfRangeException("y", y, "Must be non-negative. ");

            if (worldOffSetX < 0) throw new ArgumentOutOfRangeException("worldOffSetX", worldOffSetX, "Must be non-negative. ");
            if (worldOffsetY < 0) throw new ArgumentOutOfRangeException("worldOffSetY", worldOffsetY, "Must be non-negative. ");

            // Only the two hybrid units put an upper limit on the world offsets. X and Y have no
            // upper limit in any unit.
            int max;
            switch (unitOfMeasure)
            {
                case UnitOfMeasure.HybridWorld001Inches:
                    max = 1000;
                    break;
                
                case UnitOfMeasure.HybridWorld01MM:
                    max = 2540;
                    break;

                default:
                    // Other units skip the upper-bound checks, so their offsets only need to be
                    // non-negative.
                    return;
            }

            if (worldOffSetX > max) throw new ArgumentOutOfRangeException("worldOffSetX", worldOffSetX, "Cannot be greater than " + max + ".");
            if (worldOffsetY > max) throw new ArgumentOutOfRangeException("worldOffsetY", worldOffsetY, "Cannot be greater than " + max + ".");
        }

        /// <summary>
        /// An empty position appends nothing. Hybrid units add a second, tab-indented line with the
        /// world offsets.
        /// </summary>
        internal void AppendDescriptionTo(System.Text.StringBuilder desc)
        {
            if(!IsEmpty())
            {
                desc.AppendFormat("{0} ({1,5}, {2,5})", EnumHelper.GetDescription(UnitOfMeasure), X, Y);

                switch(UnitOfMeasure)
                {
                    case UnitOfMeasure.HybridWorld001Inches:
                    case UnitOfMeasure.HybridWorld01MM:
                        desc.AppendLine();
                        desc.AppendFormat("\t\tAdj: ({0,4}, {1,4})", WorldOffsetX, WorldOffsetY);                        
                        break;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string Description
        {
            get
            {
                System.Text.StringBuilder desc = new System.Text.StringBuilder();
                AppendDescriptionTo(desc);
                return desc.ToString();
            }
        }

        /// <summary>
        /// Tests whether the coordinates and world offsets are all zero.
        /// </summary>
        /// <returns>The <see cref="bool"/> indicating whether the structure is empty.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsEmpty()
        {
            // The unit of measure is ignored, so a position at the origin with zero offsets counts
            // as empty in any unit, not only the unit used by Empty.
            return X == 0 && Y == 0 && WorldOffsetX == 0 && WorldOffsetY == 0;
        }

        #region Union Operator Overloads

        /// <summary>
        /// Adds a buffer pixel position and a sheet pixel position and returns the sum in buffer pixels.
        /// </summary>
        /// <param name="rightOp">The right operand type.</param>
        /// <returns>A <see cref="Position"/>.</returns>
        /// <exception cref="System.ArgumentException">The left and right operands is not the same as the type stated above.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Position op_Addition(Position rightOp)
        {
            // Accepts exactly one BufferPixels operand and one SheetPixels operand, in either
            // order.
            if (!((UnitOfMeasure == UnitOfMeasure.BufferPixels && rightOp.UnitOfMeasure == UnitOfMeasure.SheetPixels)
                || (UnitOfMeasure == UnitOfMeasure.SheetPixels && rightOp.UnitOfMeasure == UnitOfMeasure.BufferPixels)))
                throw new System.ArgumentException("Left and right operands must be BufferPixels or SheetPixels but different.", "rightOp");

            // The result is always in BufferPixels and drops the world offsets. Example: Buffer
            // (100, 50) + Sheet (10, 5) = Buffer (110, 55).
            return new Position(UnitOfMeasure.BufferPixels, X + rightOp.X, Y + rightOp.Y);
        }

        /// <summary>
        /// Subtracts a sheet pixel position from a buffer pixel position and returns the difference in sheet pixels.
        /// </summary>
        /// <param name="rightOp">The right operand type.</param>
        /// <returns>A <see cref="Position"/>.</returns>
        /// <exception cref="System.ArgumentException">The left and right operands is not the same as the type stated above.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Position op_Subtraction(Position rightOp)
        {
            // Only BufferPixels minus SheetPixels is allowed; the reverse order throws.
            if (!(UnitOfMeasure == UnitOfMeasure.BufferPixels && rightOp.UnitOfMeasure == UnitOfMeasure.SheetPixels))
                throw new ArgumentException("Left operand must be BufferPixels and Right operand must be SheetPixels.", "rightOp");

            // Example: Buffer (110, 55) - Sheet (10, 5) = Sheet (100, 50). If either sheet
            // coordinate is larger than the buffer coordinate, the constructor throws.
            return new Position(UnitOfMeasure.SheetPixels, X - rightOp.X, Y - rightOp.Y);
        }

        /// <summary>
        /// Compares its right operand with its left operand and returns a value indicating whether the left operand is less than the right operand.
        /// </summary>
        /// <param name="rightOp">The right operand type.</param>
        /// <returns>A <see cref="bool"/> indicating whether the left operand is less than the right operand.</returns>
        /// <exception cref="System.ArgumentException">The units of measure of the operands do not match.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool op_LessThan(Position rightOp)
        {
            if (!(UnitOfMeasure == rightOp.UnitOfMeasure)) throw new ArgumentException("UnitOfMeasure members do not match.", "rightOp");

            // True when either coordinate is smaller than the other operand's, so both (5, 10) <
            // (10, 5) and (10, 5) < (5, 10) hold. Equal positions give false.
            return !(X >= rightOp.X && Y >= rightOp.Y);
        }

        #endregion
    }
}
