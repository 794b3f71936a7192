using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Defines a common base class for grid subtypes that support clip regions. Is abstract because Cannot instantiate directly.
    /// </summary>
    [DebuggerDisplay("Name={Name}, SideOfSheet={SideOfSheet}, ClipRotation={ClipRotation}")]
    public abstract class ResolvedGrid : Grid
    {
        public static readonly int MaxName = 80;

        private Region _ClipRegion = null;
        private ClipRotation _ClipRotation = ClipRotation.Rotate0;

        internal bool _IsFragmentable = false;

        internal ResolvedGrid(Application application, Sheet sheet)
            : base(application, sheet)
        {
            _Application = application;
            // Starts with an empty region, not null, so no clip line is written until a clip
            // region is set.
            _ClipRegion = new Region();
        }

        /// <summary>
        /// Returns a string that lists the name, side of sheet and clip rotation of this ResolvedGrid instance.
        /// </summary>
        /// <returns>The <see cref="System.String"/> describing this ResolvedGrid instance.</returns>
        public override string ToString()
        {
            return string.Format("Name=\"{0}\", SideOfSheet={1}, ClipRotation={2}", _Name, this.SideOfSheet, _ClipRotation);
        }

        /// <summary>
        /// Writes nothing for an empty clip region. Otherwise output begins with a line break, so
        /// it can follow the grid's main description line.
        /// </summary>
        internal void AppendClipDescriptionTo(System.Text.StringBuilder desc, Region evalRegion, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enableConditionalClipping)
        {
            if(!_ClipRegion.IsEmpty())
            {
                desc.AppendLine();

                // Hybrid units use 5-character coordinate columns; other units use 2-character
                // columns.
                switch (_ClipRegion.UnitOfMeasure)
                {
                    case UnitOfMeasure.HybridWorld001Inches:
                    case UnitOfMeasure.HybridWorld01MM:
                        desc.AppendFormat("\t\tClip: {0}\t{1}\t\t({2,5}, {3,5}) to ({4,5}, {5,5})",
                            Name, EnumHelper.GetDescription(_ClipRotation),
                            _ClipRegion.Start.X, _ClipRegion.Start.Y,
                            _ClipRegion.End.X, _ClipRegion.End.Y);
                        break;

                    default:
                        desc.AppendFormat("\t\tClip: {0}\t{1}\t\t({2,2}, {3,2}) to ({4,2}, {5,2})",
                            Name, EnumHelper.GetDescription(_ClipRotation),
                            _ClipRegion.Start.X, _ClipRegion.Start.Y,
                            _ClipRegion.End.X, _ClipRegion.End.Y);
                        break;
                }

                if (enableConditionalClipping)
                    desc.Append(" Conditional");

                if (IsArchived())
                    desc.Append(" Archived");

                // The adjustment line is written only when the clip region itself uses a hybrid
                // unit. Evaluation offsets are added when evalRegion is given.
                switch (_ClipRegion.UnitOfMeasure)
                {
                    case UnitOfMeasure.HybridWorld001Inches:
                    case UnitOfMeasure.HybridWorld01MM:
                        desc.AppendLine();

                        if (evalRegion != null)
                        {
                            desc.AppendFormat("\t\tHybrid Eval Adj: Upper ({0,4}, {1,4}) Lower ({2,4}, {3,4})    Clip Adj: Upper ({4,4}, {5,4}) Lower ({6,4}, {7,4})",
                                evalRegion.Start.WorldOffsetX,
                                evalRegion.Start.WorldOffsetY,
                                evalRegion.End.WorldOffsetX,
                                evalRegion.End.WorldOffsetY,

                                _ClipRegion.Start.WorldOffsetX,
                                _ClipRegion.Start.WorldOffsetY,
                                _ClipRegion.End.WorldOffsetX,
                                _ClipRegion.End.WorldOffsetY);
                        }

                        else
                        {
                            desc.AppendFormat("\t\tClip Eval Adj: Upper ({0,4}, {1,4}) Lower ({2,4}, {3,4})",
                                _ClipRegion.Start.WorldOffsetX, _ClipRegion.Start.WorldOffsetY,
                                _ClipRegion.End.WorldOffsetX, _ClipRegion.End.WorldOffsetY);
                        }
                        break;

                }
            }
        }

        internal string GetClipDescription(Region evalRegion, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool enableConditionalClipping)
        {
            // Matches AppendClipDescriptionTo, which also writes nothing for an empty clip region.
            if (_ClipRegion.IsEmpty())
                return "";

            StringBuilder desc = new StringBuilder();
            AppendClipDescriptionTo(desc, evalRegion, enableConditionalClipping);

            return desc.ToString();
        }

        /// <summary>
        /// Sets the name of the grid.
        /// </summary>
        /// <value>The <see cref="System.String"/>.</value>
        /// <exception cref="System.ArgumentNullException">The value (name) is null.</exception>
        /// <exception cref="System.InvalidOperationException">Name is longer than <see cref="ResolvedGrid.MaxName"/>, document in grid is not specified, or name already exists in the same document.</exception>
        [DefaultValue("")]
        public override string Name
        {
            internal set
            {
                // Setting the current name again skips all checks.
                if (value != _Name)
                {
                    if (value == null)
                        throw new ArgumentNullException("Name");

                    if (value.Length > MaxName)
                        throw new InvalidOperationException("Length cannot be greater than " + MaxName + ".");

                    if (this.Document == null)
                        throw new InvalidOperationException("Document in grid must be specified.");

                    // Check for a previously used name within the same document
                    if (!string.IsNullOrWhiteSpace(value))
                        foreach (Sheet sheet in this.Document.Sheets)
                            foreach (Grid grid in sheet.Grids)
                                if (grid is ResolvedGrid resolvedGrid && resolvedGrid.Name == value)
                                    throw new InvalidOperationException(
                                        $"Grid name '{value}' already exists in sheet '{sheet.Name}' and must be unique within a document '{Document.Name}'.");

                    // Read-only is checked last, so a read-only grid reports name errors first.
                    CheckReadOnly();
                    _Name = value;
                }
            }
        }

        /// <summary>
        /// Sets or Gets the clip region of the grid.
        /// </summary>
        /// <value>The <see cref="Region"/>.</value>
        public Region ClipRegion
        {
            set
            {
                CheckReadOnly();
                _ClipRegion = value;
            }
            get
            {
                return _ClipRegion;
            }
        }

        /// <summary>
        /// Sets or Gets the clip rotation of the grid.
        /// </summary>
        /// <value>The <see cref="ClipRotation"/>.</value>
        [DefaultValue(ClipRotation.Rotate0)]
        public ClipRotation ClipRotation
        {
            set
            {
                CheckReadOnly();
                _ClipRotation = value;
            }
            get
            {
                return _ClipRotation;
            }
        }

        /// <summary>
        /// Gets or Sets the is fragmentable value(true or false).
        /// </summary>
        /// <value>A <see cref="bool"/>.</value>
        public bool IsFragmentable
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return _IsFragmentable;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            internal set
            {
                _IsFragmentable = value;
            }
        }

        /// <summary>
        /// Gets the side of sheet for the grid.
        /// </summary>
        /// <value>The <see cref="SideOfSheet"/>.</value>
        public abstract SideOfSheet SideOfSheet
        {
            get;
        }

        /// <summary>
        /// Determines if a grid is archived.
        /// </summary>
        /// <returns>A <see cref="bool"/> if the grid is archived.</returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal bool IsArchived()
        {
            bool retVal = false;

            // break leaves only the inner loop. The outer loop keeps scanning, but retVal stays
            // true.
            foreach (ArchiveSet archiveSet in _Application.ArchiveSets)
                foreach (ClipItem clipItem in archiveSet.ClipItems)
                    if (clipItem.Grid == this)
                    {
                        retVal = true;
                        break;
                    }

            return retVal;
        }

        /// <summary>
        /// Validates the grid.
        /// </summary>
        /// <exception cref="InvalidOperationException">Grid does not belong to a sheet.</exception>
        /// <exception cref="ApplicationDefinitionException">Name is null or empty string.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Validate()
        {
            base.Validate();

            // Runs after the sheet, document, field and length checks; a whitespace-only name
            // counts as blank.
            if (string.IsNullOrWhiteSpace(_Name))
                throw new ApplicationDefinitionException("Name cannot be null or empty string.");
        }
    }
}
