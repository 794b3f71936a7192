using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Represents the two points that define a region.
    /// </summary>
    [DebuggerDisplay("Start.X={Start.X}, Start.Y={Start.Y}, End.X={End.X}, End.Y={End.Y}, Side={Side}")]
    [Serializable()]
    public sealed class Region
    {
        /// <summary>
        /// Backing store for <see cref="Region.Start"/>, the location of the upper left corner of the region.
        /// </summary>
        private Position _Start = Position.Empty;

        /// <summary>
        /// Backing store for <see cref="Region.End"/>, the location of the lower right corner of the region.
        /// </summary>
        private Position _End = Position.Empty;

        /// <summary>
        /// Backing store for <see cref="Side"/>, the side of the sheet holding the region.
        /// </summary>
        private SideOfSheet _Side = SideOfSheet.Front;

        /// <summary>
        /// Empty field.
        /// </summary>
        public static readonly Region Empty = new Region();

        /// <summary>
        /// Lays out a new <see cref="Region"/> object.
        /// </summary>
        public Region()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Region"/> class.
        /// </summary>
        /// <param name="side">The location of the region on the sheet.</param>
        /// <param name="start">An existing Point that contains the x and y coordinates just outside the UpperLeft corner of the region.</param>
        /// <param name="end">An existing Point that contains the x and y coordinates that define the lower right corner of the region.</param>
        /// <exception cref="System.ArgumentException"><paramref name="end"/> parameter does not have the same <see cref="UnitOfMeasure"/> member as the <paramref name="start"/> parameter or is less than the <paramref name="start"/> parameter.</exception>
        public Region(SideOfSheet side, Position start, Position end)
        {
            _Start = start;
            _End = end;
            _Side = side;

            // Units are compared first. op_LessThan would otherwise throw on a mismatch, naming
            // "rightOp" instead of "end".
            if (start.UnitOfMeasure != end.UnitOfMeasure) throw new ArgumentException("UnitOfMeasure member does not match argument 'start'.", "end");
            // Rejects an end that lies left of or above the start on either axis. An end equal to
            // the start is allowed and gives a 1 x 1 region.
            if (end.op_LessThan(start)) throw new ArgumentException("Cannot be less than 'start'.", "end");
        }

        /// <summary>
        /// A region from its upper left corner (x, y) and its width and height (cx, cy).
        /// </summary>
        public Region(SideOfSheet side, UnitOfMeasure unitOfMeasure, int x, int y, int cx, int cy)
            : this(side, new Position(unitOfMeasure, x, y), new Position(unitOfMeasure, x + cx, y + cy))
        {
        }

        internal void AppendDescriptionTo(System.Text.StringBuilder desc)
        {
            // Emptiness is judged by End alone. A region whose End is at the origin writes
            // nothing, whatever its Start is.
            if(!_End.IsEmpty())
            {
                desc.AppendFormat("{0} {1} ({2,5}, {3,5}) to ({4,5}, {5,5})",
                    EnumHelper.GetDescription(_Side),
                    EnumHelper.GetDescription(_Start.UnitOfMeasure),
                    _Start.X, _Start.Y,
                    _End.X, _End.Y);

                // The unit is read from Start; the constructor guarantees End has the same unit.
                switch (_Start.UnitOfMeasure)
                {
                    case UnitOfMeasure.HybridWorld001Inches:
                    case UnitOfMeasure.HybridWorld01MM:
                        desc.AppendLine();
                        desc.AppendFormat("\t\tAdj: Upper ({0,4}, {1,4}) Lower ({2,4}, {3,4})", 
                            _Start.WorldOffsetX, _Start.WorldOffsetY, _End.WorldOffsetX, _End.WorldOffsetY);
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a string that lists the coordinates, side and unit of measure of this Region instance.
        /// </summary>
        /// <returns>The <see cref="System.String"/> describing this Region instance.</returns>
        public sealed override string ToString()
        {
            return string.Format("Start.X={0},Y={1}, End.X={2},Y={3}, Side={4}, UnitOfMeasure={5}",
                    _Start.X, _Start.Y, _End.X, _End.Y, (SideOfSheet)_Side, (UnitOfMeasure)_Start.UnitOfMeasure);
        }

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
        /// Gets the location of the upper left corner of the region.
        /// </summary>
        /// <value>The <see cref="Position"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Position Start
        {
            get
            {
                return _Start;
            }
        }

        /// <summary>
        /// Gets the location of the lower right corner of the region.
        /// </summary>
        /// <value>The <see cref="Position"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Position End
        {
            get
            {
                return _End;
            }
        }
        
        /// <summary>
        /// Gets the width of the region.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int Width
        {
            get
            {
                // Both corners are inclusive. Example: Start.X = 2, End.X = 5 gives a width of 4.
                // An empty End gives 0, not 1.
                if (_End.IsEmpty())
                    return 0;
                else
                    return 1 - _Start.X + _End.X;
            }
        }

        /// <summary>
        /// Gets the height of the region.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int Height
        {
            get
            {
                // Inclusive, like Width. Example: Start.Y = 0, End.Y = 9 gives a height of 10.
                if (_End.IsEmpty())
                    return 0;
                else
                    return 1 - _Start.Y + _End.Y;
            }
        }

        /// <summary>
        /// Gets the location of the region on the sheet.
        /// </summary>
        /// <value>The <see cref="SideOfSheet"/>.</value>
        [DefaultValue(SideOfSheet.Front), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SideOfSheet Side
        {
            get
            {
                return _Side;
            }
        }

        /// <summary>
        /// Gets the unit of measure in effect when this object was created.
        /// </summary>
        /// <value>The <see cref="UnitOfMeasure"/>.</value>
        [DefaultValue(UnitOfMeasure.CellAndTimingMarks), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public UnitOfMeasure UnitOfMeasure
        {
            get
            {
                return _Start.UnitOfMeasure;
            }
        }

        /// <summary>
        /// Tests whether the lower right corner of the region is empty.
        /// </summary>
        /// <returns>A <see cref="bool"/>.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsEmpty()
        {
            // Only End is checked, matching Width, Height and the description methods.
            return _End.IsEmpty();
        }
    }
}
