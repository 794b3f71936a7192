using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Specifies a grid for a graybox, implemented as concrete class.
    /// </summary>
    [DebuggerDisplay("CutoffValue={CutoffValue}, Orientation={Orientation}, EnableConditionalClipping={EnableConditionalClipping}, SideOfSheet={SideOfSheet}, Length={Length}")]
    public class GrayboxGrid : ResolvedGrid
    {
        private int _CutoffValue = 5;
        /// <summary>
        /// Starts empty, on the front side, in CellAndTimingMarks, so the description label is
        /// plain "Graybox".
        /// </summary>
        private Region _EvaluationRegion = new Region();
        private bool _EnableConditionalClipping = false;

        internal GrayboxGrid(Application application, Sheet sheet)
            : base(application, sheet)
        {
        }

        internal override void AppendDescriptionTo(StringBuilder desc)
        {
            string format;
            if (_EvaluationRegion.UnitOfMeasure == UnitOfMeasure.CellAndTimingMarks)
                format = "Graybox";
            else
                format = string.Format("Graybox ({0})", EnumHelper.GetDescription(_EvaluationRegion.UnitOfMeasure));

            // FieldNumber and StartPositionInField need the grid to be in a sheet of a document.
            // StartPositionInField throws InternalException otherwise.
            desc.AppendFormat("{0,-20}\tCutoff: {1,-3}\t{2}\t{3}\t\t\t{4}\t{5}\t{6}\t{7}\t{8}\t{9}",
                format,
                _CutoffValue,
                _EvaluationRegion.Start.X,
                _EvaluationRegion.End.X,
                _EvaluationRegion.Start.Y,
                _EvaluationRegion.End.Y,
                EnumHelper.GetDescription(this.SideOfSheet),
                FieldNumber,
                StartPositionInField,
                DataLength);

            // The evaluation region is passed in so hybrid clip offsets are printed next to the
            // evaluation offsets.
            AppendClipDescriptionTo(desc, _EvaluationRegion, _EnableConditionalClipping);
        }

        /// <summary>
        /// Returns a string that lists the cutoff value, conditional clipping, side of sheet and length of this GrayboxGrid instance.
        /// </summary>
        /// <returns>The <see cref="System.String"/> describing this GrayboxGrid instance.</returns>
        public override string ToString()
        {
            return string.Format("CutoffValue={0}, EnableConditionalClipping={1}, SideOfSheet={2}, Length={3}", 
                _CutoffValue, _EnableConditionalClipping, this.SideOfSheet, DataLength);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Validate()
        {
            // Cutoff and regions are not checked here; the setters enforce the cutoff range.
            base.Validate();
        }

        /// <summary>
        /// Sets how brightly the spot must be clear of any marks to help identify a valid answer sheet.
        /// </summary>
        /// <value>A <see cref="System.Int32"/>.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">The value must be in a range from 0 to 15.</exception>
        [DefaultValue("5")]
        public int CutoffValue
        {
            get
            {
                return _CutoffValue;
            }
            set
            {
                // 0 to 15 inclusive. An out-of-range value throws before the read-only check.
                if (value >= 0 && value <= 15)
                {
                    CheckReadOnly();
                    _CutoffValue = value;
                }

                else
                    throw new ArgumentOutOfRangeException("value", "Cutoff Value must be in a range from 0 to 15.");
            }
        }

        /// <summary>
        /// Sets the area on the sheet to search for graybox to determine answers.
        /// </summary>
        /// <value>The <see cref="Region"/>.</value>
        [DefaultValue("Region::Empty")]
        public Region EvaluationRegion
        {
            get
            {
                return _EvaluationRegion;
            }
            set
            {
                CheckReadOnly();
                _EvaluationRegion = value;
            }
        }

        /// <summary>
        /// Uses the Conditional Value parameter to conditionally clip the image sent to ICR.
        /// </summary>
        /// <value>A <see cref="bool"/>.</value>
        [DefaultValue("false")]
        public bool EnableConditionalClipping
        {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return _EnableConditionalClipping;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                CheckReadOnly();
                _EnableConditionalClipping = value;
            }
        }

        /// <summary>
        /// Sets the data length of the field.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override int DataLength
        {
            internal set
            {
                // Read-only is checked even when the value is unchanged, unlike the base setter,
                // which checks only on a change.
                CheckReadOnly();
                base.DataLength = value;
            }
        }

        /// <summary>
        /// Gets the side of sheet(front or backing) for the document.
        /// </summary>
        /// <value>The <see cref="SideOfSheet"/>.</value>
        public override SideOfSheet SideOfSheet
        {
            // The side follows the evaluation region. A null region falls back to Front.
            get { return _EvaluationRegion?.Side ?? SideOfSheet.Front; }
        }
    }
}
