using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Specifies the base grid class for the application definition.
    /// </summary>
    [DebuggerDisplay("FieldName={FieldName}, DataLength={DataLength}")]
    public abstract class Grid : ApplicationElement
    {
        public static readonly int MaxLength = 999;

        private Sheet _Sheet = null;
        private Document _Document = null;
        private Field _Field = null;
        /// <summary>
        /// -1 means no start position has been loaded; StartPositionInField then reports 0.
        /// </summary>
        internal int StartingPositionOnLoad = -1;
        private int _DataLength = 0;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int PhysicalIndexInSheet;

        /// <summary>
        /// 1-based view of PhysicalIndexInSheet. Example: GridNumber 3 stores index 2, and setting
        /// 0 stores -1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GridNumber
        {
            get
            {
                return PhysicalIndexInSheet + 1;
            }
            set
            {
                if (value < 0) throw new ArgumentOutOfRangeException("value", value, "Must be greater than or 0.");
                PhysicalIndexInSheet = value - 1;
            }
        }

        internal Grid(Application application, Sheet sheet)
            : base(application)
        {
            _Sheet = sheet;
        }

        /// <summary>
        /// Returns a string that lists the field name and data length of this Grid instance.
        /// </summary>
        /// <returns>The <see cref="System.String"/> describing this Grid instance.</returns>
        public override string ToString()
        {
            return string.Format("FieldName={0}, DataLength={1}", FieldName, _DataLength);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Validate()
        {
            if (_Sheet == null)
                throw new InvalidOperationException("Grid does not belong to a sheet.");

            // Order matters: CheckField needs _Document to be set, which CheckDocument has just
            // confirmed.
            CheckDocument(_Document);
            CheckField(_Field);

            // _Field is non-null here because CheckField would have thrown on null.
            if (_Field.Length <= 0)
                throw new ArgumentException("Field length for grid must be greater than 0.");

            if (_DataLength > _Field.Length)
                throw new ArgumentException(string.Format("Data length for grid cannot be greater than field length ({0}).",
                    _Field.Length));
        }

        public override string Description
        {
            get
            {
                System.Text.StringBuilder desc = new System.Text.StringBuilder();
                desc.Append("\tGrid\tType\t\t\tDirection\t SX\tEX\tIX\tSY\tEY\tIY\tSide\tFld\tPos\tLen\tMark Style" + "\r\n");

                Sheet sheet = _Sheet;
                // The grid number is the 1-based position in the sheet's Grids list. This requires
                // a sheet.
                desc.AppendFormat("\t{0}\t", sheet.Grids.IndexOf(this) + 1);

                AppendDescriptionTo(desc);
                return desc.ToString();
            }
        }

        /// <summary>
        /// Gets the sheet containing the grid.
        /// </summary>
        /// <value>The <see cref="Sheet"/>.</value>
        public Sheet Sheet
        {
            get
            {
                return _Sheet;
            }
        }

        /// <summary>
        /// Sets or Gets the document for this grid.
        /// </summary>
        /// <value>The <see cref="Document"/>.</value>
        /// <exception cref="System.ArgumentNullException">The document is null.</exception>
        /// <exception cref="System.InvalidOperationException">Document or Record does not belong to application.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document Document
        {
            set
            {
                // Membership is checked before read-only, so a bad document reports its own error
                // first. The current field is not rechecked against the new document; Validate
                // catches that later.
                CheckDocument(value);

                CheckReadOnly();

                _Document = value;
            }
            get
            {
                return _Document;
            }
        }

        /// <summary>
        /// Sets or Gets the field for this grid.
        /// </summary>
        /// <value>The <see cref="Field"/>.</value>
        /// <exception cref="System.ArgumentNullException">The value (field) is null.</exception>
        /// <exception cref="System.InvalidOperationException">Document is null or Record is null or the field does not belong to document.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Field Field
        {
            set
            {
                // Assigning the same field again skips every check, including the read-only check.
                if (_Field != value)
                {
                    CheckField(value);
                    Sheet sheet;
                    // A grid with no sheet, or not yet added to its sheet's Grids, may still
                    // change its field.
                    if (_Sheet?.Grids.Contains(this) == true)
                        throw new InvalidOperationException("Field cannot be modified after adding the grid to a sheet.");

                    CheckReadOnly();
                    sheet = _Sheet;
                    // The sheet is notified before _Field is overwritten, so it still receives the
                    // old field and the current data length.
                    if (sheet != null && this is ResolvedGrid)
                        sheet.UpdateResolvedGridAutoLength(this, value, _Field, _DataLength);

                    _Field = value;
                }
            }
            get
            {
                return _Field;
            }
        }

        /// <summary>
        /// Gets the field name for this grid or string.Empty.
        /// </summary>
        /// <value>The <see cref="System.String"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public string FieldName
        {
            get
            {
                Field field = _Field;
                return field != null ? field.Name : string.Empty;
            }
        }

        /// <summary>
        /// Gets the field number for this grid.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FieldNumber
        {
            get
            {
                Field field = _Field;
                // 1-based index of the field in the record of the sheet's document. A null field
                // or one not in the record gives 0. Requires the sheet and its document.
                return _Sheet._Document.Record._Fields.IndexOf(field) + 1;
            }
        }

        /// <summary>
        /// Gets the start position for this grid.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        /// <exception cref="InternalException">The grid was not found in a sheet.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int StartPositionInField
        {
            get
            {
                // Searches every sheet of the document for this exact instance. A grid that has
                // not been added throws, and so does any description that prints this value.
                foreach (Sheet sheet in _Sheet._Document.Sheets)
                    foreach (Grid grid in sheet.Grids)
                        if (grid == this)
                            return grid.StartingPositionOnLoad + 1;

                throw new InternalException("Grid::StartPositionInField::get() - Grid not found.");
            }
        }

        /// <summary>
        /// Sets or Gets the grid length.
        /// </summary>
        /// <value>The <see cref="System.Int32"/>.</value>
        /// <exception cref="System.ArgumentOutOfRangeException">Length must be between 0 and the maximum length defined in the <see cref="Grid.MaxLength"/>.</exception>
        public virtual int DataLength
        {
            internal set
            {
                // The range is 0 to MaxLength inclusive. An unchanged value skips the read-only
                // check and the sheet notification.
                if (value >= 0 && value <= MaxLength)
                {
                    if (_DataLength != value)
                    {
                        CheckReadOnly();
                        Sheet sheet = _Sheet;
                        if (sheet != null && this is ResolvedGrid)
                            sheet.UpdateResolvedGridAutoLength(this, _Field, null, value - _DataLength);
                        _DataLength = value;
                    }
                }
                else throw new ArgumentOutOfRangeException(string.Format("Length must be between 0 and {0}.", MaxLength));
            }

            get { return _DataLength; }
        }

        /// <summary>
        /// Checks the document.
        /// </summary>
        /// <param name="document">The <see cref="Document"/>.</param>
        /// <exception cref="ArgumentNullException">The document was null.</exception>
        /// <exception cref="InvalidOperationException">The grid's application is null or document or record does not belong to application.</exception>
        private void CheckDocument(Document document)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            Application app = _Application;
            if (app == null)
                throw new InvalidOperationException("Grid must be associated with an application.");

            // Both the document and its record must be registered with the grid's application.
            if (!app.Documents.Contains(document))
                throw new InvalidOperationException("Document does not belong to application.");
            if (!_Application.Records.Contains(document.Record))
                throw new InvalidOperationException("Record for document in grid does not belong to application.");
        }

        /// <summary>
        /// Checks the field.
        /// </summary>
        /// <param name="field">The <see cref="Field"/>.</param>
        /// <exception cref="ArgumentNullException">The field is null.</exception>
        /// <exception cref="InvalidOperationException">Document in grid must be specified or Record for document in grid must be specified or Field does not belong to document.</exception>
        private void CheckField(Field field)
        {
            if (field == null)
                throw new ArgumentNullException("field");

            // Document must be assigned before Field, because membership is checked against this
            // document's record.
            Document document = _Document;
            if (document == null)
                throw new InvalidOperationException("Document in grid must be specified.");
            if (document.Record == null)
                throw new InvalidOperationException("Record for document in grid must be specified.");
            if (!_Document.Record._Fields.Contains(field))
                throw new InvalidOperationException("Field does not belong to document.");
        }
    }
}
