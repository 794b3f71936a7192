namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Text;

    #endregion Using Directives

    /// <summary>
    /// Specifies a unique index name, and series (of one or more) elements that construct the output file path unique to the application.
    /// </summary>
    [DebuggerDisplay("Name=c}")]
    public sealed class ArchiveIndex : ApplicationElement
    {
        /// <summary>
        /// Order is significant because it builds the storage path; the list is changed only
        /// through the methods below, which keep each item present once.
        /// </summary>
        internal List<ArchiveItem> _IndexItems = new List<ArchiveItem>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ArchiveIndex" /> class.
        /// </summary>
        /// <param name="application"> The application with which this instance is associated. </param>
        internal ArchiveIndex(Application application) : base(application) { }

        /// <summary>
        /// Validates the property values in the application element instance.
        /// </summary>
        /// <exception cref="InvalidOperationException"> Archive index must be associated with an application. </exception>
        /// <exception cref="ApplicationDefinitionException"> The name cannot be empty and must conform to standard identifier naming rules. </exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate()
        {
            if (_Application == null) throw new InvalidOperationException("Archive index must be associated with an application.");
            // A whitespace-only name fails here even though the setter accepts it; the setter
            // rejects only null.
            if (String.IsNullOrWhiteSpace(_Name)) throw new ApplicationDefinitionException("Name cannot be null or empty string.");

            // Each item is validated in list order and the first failure propagates, so later
            // items are not checked.
            foreach (ArchiveItem indexItem in _IndexItems) indexItem.Validate();
        }

        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            String indexItemDesc = "";

            foreach (ArchiveItem indexItem in _IndexItems.AsReadOnly())
            {
                // The backslash goes only between items, never before the first or after the last.
                // Two items give "<A|x>\<B|y>"; an empty list leaves the text empty and only the
                // tab and name are written.
                if (!String.IsNullOrWhiteSpace(indexItemDesc))
                {
                    indexItemDesc += ("\\");
                    indexItemDesc += String.Format("<{0}|{1}>", ((ArchiveItemType)indexItem.ItemType).ToString(), indexItem.Value);
                }
                else
                {
                    indexItemDesc += String.Format("<{0}|{1}>", ((ArchiveItemType)indexItem.ItemType).ToString(), indexItem.Value);
                }
            }
            desc.AppendFormat("\t{0} {1}", Name, indexItemDesc);
            desc.AppendLine();
        }

        #region Overridden Methods

        /// <summary>
        /// Returns a <see cref="String" /> that represents this instance.
        /// </summary>
        /// <returns> A <see cref="String" /> that represents this instance. </returns>
        public sealed override String ToString()
        {
            return String.Format("Name=\"{0}\"", _Name);
        }

        #endregion Overridden Methods

        #region Properties

        /// <summary>
        /// A unique archive index name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public override String Name
        {
            get
            {
                return _Name;
            }
            internal set
            {
                if (value != _Name)
                {
                    if (value == null)
                        throw new ArgumentNullException("value");

                    //ensure unique name
                    if (_Application?.IsArchiveIndexNameUnique(value) == false)
                        throw new InvalidOperationException("Archive index name must be unique within the application.");

                    // The read-only check runs only after the null and uniqueness checks, so a
                    // frozen definition still reports those errors first; an unchanged name
                    // returns before any check at all.
                    CheckReadOnly();
                    _Name = value;
                }
            }
        }

        /// <summary>
        /// Gets the index items comprising this archive index.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReadOnlyCollection<ArchiveItem> IndexItems { get { return _IndexItems.AsReadOnly(); } }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Appends the specified archive index item to the current collection of archive index items.
        /// </summary>
        /// <param name="indexItem">The index item object to append to the current collection of archive index items.</param>
        /// <exception cref="InvalidOperationException"> Archive index must be associated with an application.</exception>
        /// <exception cref="InvalidOperationException"> Index item is already present within the archive index.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddIndexItem(ArchiveItem indexItem)
        {
            // Appending is insertion at Count, so it goes through the same null, ownership,
            // duplicate and read-only checks.
            InsertIndexItem(_IndexItems.Count, indexItem);
        }

        /// <summary>
        /// Clears the archive index items from the current collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearIndexItems()
        {
            // Checked before anything is detached, so a read-only index keeps its items and their
            // application links.
            CheckReadOnly();
            // Every item is detached before the list is emptied, so that no cleared item still
            // points at this application.
            foreach (ArchiveItem indexItem in _IndexItems)
            {
                indexItem._Application = null;
            }
            _IndexItems.Clear();
        }

        /// <summary>
        /// Inserts the archive index item into the current collection of archive index items. The item is placed at the specified index within the collection.
        /// </summary>
        /// <param name="indexAt">The container index at which the item should be placed.</param>
        /// <param name="indexItem">The index item object to insert.</param>
        /// <exception cref="ArgumentNullException"> <paramref name="indexItem" /> is a null reference. </exception>
        /// <exception cref="ArgumentOutOfRangeException"> <paramref name="indexAt" /> is invalid. </exception>
        /// <exception cref="InvalidOperationException">Archive index must be associated with an application.</exception>
        /// <exception cref="InvalidOperationException">Index item is associated with another application.</exception>
        /// <exception cref="InvalidOperationException">Index item is already present within the archive index.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertIndexItem(int indexAt, ArchiveItem indexItem)
        {
            if (indexItem == null)
                throw new ArgumentNullException("indexItem");
            // indexAt may equal Count, which appends; AddIndexItem relies on this. For three
            // items, indexAt 0 to 3 is valid and 4 throws.
            if (indexAt >= 0 && indexAt <= _IndexItems.Count)
            {
                Application application = _Application;
                if (application == null)
                    throw new InvalidOperationException("Archive index must be associated with an application.");
                Application indexItemApp = indexItem._Application;
                // An item with no application is accepted and is associated with this
                // application once it is inserted.
                if (indexItemApp != null && indexItemApp != application)
                    throw new InvalidOperationException("Index item is associated with another application.");
                // Contains uses the item's equality, so an equal but distinct item counts as a
                // duplicate if ArchiveItem overrides Equals.
                if (_IndexItems.Contains(indexItem))
                    throw new InvalidOperationException("Index item is already present within the archive index.");

                // Every argument and ownership check runs before the read-only check, and the
                // insert happens last, so a failed call leaves the list unchanged.
                CheckReadOnly();
                _IndexItems.Insert(indexAt, indexItem);
                indexItem._Application = application;
            }
            else throw new ArgumentOutOfRangeException("indexAt", indexAt, String.Format("indexAt argument must be greater than or equal to 0 and less than {0}", _IndexItems.Count));
        }

        /// <summary>
        /// Removes the archive index item from the current collection of archive index items.
        /// This is only necessary when removing an element before assigning it to a different application.
        /// </summary>
        /// <param name="indexItem">The index item object to remove from the current collection.</param>
        /// <exception cref="ArgumentNullException"> <paramref name="indexItem" /> is a null reference. </exception>
        /// <exception cref="InvalidOperationException"> Archive index item was not found within the archive index.</exception>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveIndexItem(ArchiveItem indexItem)
        {
            if (indexItem == null)
                throw new ArgumentNullException("indexItem");
            if (!_IndexItems.Contains(indexItem))
                throw new InvalidOperationException("Index item was not found within the archive index.");

            CheckReadOnly();
            _IndexItems.Remove(indexItem);
            // The application link is cleared only after a successful remove, so the item can then
            // be inserted into an index of another application.
            indexItem._Application = null;
        }

        #endregion Methods
    }
}
