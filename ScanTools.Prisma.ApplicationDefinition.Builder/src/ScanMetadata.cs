/*
 * Collects an ordered list of metadata items, each an item type paired with a data string, that
 * the owning builder turns into archive index or archive set items. Every public method appends
 * one item through Add and returns this for chaining. Add rejects any type in InvalidItems, which
 * starts with UserEnteredData and DataFilePrefix and can be extended by a constructor. Field names
 * are checked against every record of the application before they are stored, and the owner reads
 * Items in call order once the caller has finished.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Strongly typed archive index or archive set metadata list.
    /// </summary>
    public sealed class ScanMetadata
    {
        /// <summary>
        /// Entries keep the order of the calls, and duplicates are allowed.
        /// </summary>
        internal List<Tuple<ArchiveItemType, string>> Items = new List<Tuple<ArchiveItemType, string>>();
        /// <summary>
        /// Set only by the constructors that take an archive set name; otherwise it stays null.
        /// </summary>
        private string _ArchiveSetName;
        private Renvivik.ScanTools.Prisma.ApplicationDefinition.Application App;
        private List<ArchiveItemType> InvalidItems = new List<ArchiveItemType> { ArchiveItemType.UserEnteredData, ArchiveItemType.DataFilePrefix };
        /// <summary>
        /// False unless the second constructor sets it; it only changes how DataFilesPath checks
        /// its position.
        /// </summary>
        private bool ForArchiveIndex;

        internal ScanMetadata(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string archiveSetName) {
            _ArchiveSetName = archiveSetName;
            App = app;
        }

        /// <summary>
        /// No archive set name is supplied here, so _ArchiveSetName stays null.
        /// </summary>
        internal ScanMetadata(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, List<ArchiveItemType> additionalInvalidItems, bool forArchiveIndex = false) {
            App = app;
            InvalidItems.AddRange(additionalInvalidItems);
            ForArchiveIndex = forArchiveIndex;
        }

        /// <summary>
        /// Chains to the first constructor so the app and set name are assigned before the extra
        /// rejected types are appended.
        /// </summary>
        internal ScanMetadata(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string archiveSetName, List<ArchiveItemType> additionalInvalidItems) : this(app, archiveSetName) {
            InvalidItems.AddRange(additionalInvalidItems);
        }

        private void Add(ArchiveItemType itemType) {
            Add(itemType, String.Empty);
        }

        /// <summary>
        /// The check runs before the append, so a rejected type leaves Items unchanged.
        /// </summary>
        private void Add(ArchiveItemType itemType, string data) {
            if (InvalidItems.Contains(itemType)) throw new InvalidOperationException(String.Format("{0} is not a valid metadata item in this context.", itemType));
            Items.Add(Tuple.Create(itemType, data));
        }
        
        /// <summary>
        /// Adds the data files path. Except for archive indices, it must be the first item.
        /// </summary>
        public ScanMetadata DataFilesPath() {
            // For an archive set, Literal("x") followed by DataFilesPath() throws because Count is
            // 1. For an archive index, any position is accepted.
            if (!ForArchiveIndex && Items.Count > 0) throw new InvalidOperationException("Template has items. DataFilesPath must be the first item in the template.");
            Add(ArchiveItemType.DataFilesPath);
            return this;
        }

        public ScanMetadata DataFileName() {
            Add(ArchiveItemType.DataFileName);
            return this;
        }

        public ScanMetadata ArchiveSetName() {
            // Stores the name captured at construction, which is null if none was given.
            Add(ArchiveItemType.ArchiveSetName, _ArchiveSetName);
            return this;
        }

        public ScanMetadata ApplicationNumber() {
            Add(ArchiveItemType.ApplicationNumber);
            return this;
        }

        public ScanMetadata StartingSerialNumber() {
            Add(ArchiveItemType.StartingSerialNumber);
            return this;
        }

        public ScanMetadata SerialNumber() {
            Add(ArchiveItemType.SerialNumber);
            return this;
        }

        public ScanMetadata BatchNumber() {
            Add(ArchiveItemType.BatchNumber);
            return this;
        }

        public ScanMetadata RunNumber() {
            Add(ArchiveItemType.RunNumber);
            return this;
        }

        public ScanMetadata ScanDate() {
            Add(ArchiveItemType.ScanDate);
            return this;
        }

        public ScanMetadata ClipName() {
            Add(ArchiveItemType.ClipName);
            return this;
        }

        public ScanMetadata DocumentName() {
            Add(ArchiveItemType.DocumentName);
            return this;
        }

        public ScanMetadata DocumentNumber() {
            Add(ArchiveItemType.DocumentNumber);
            return this;
        }

        public ScanMetadata SheetNumber() {
            // A sheet number is stored as the Page item type.
            Add(ArchiveItemType.Page);
            return this;
        }

        private void CheckFieldExists(string fieldName) {
            if (String.IsNullOrWhiteSpace(fieldName)) throw new ArgumentNullException("fieldName");

            // Pairs every record with each of its fields and counts the pairs whose field name
            // matches. A name found in any record passes, including a name that appears in several
            // records.
            var count = App.Records.SelectMany(r => r.Fields, (r,f) => new {r, f}).Where(a => a.f.Name == fieldName).Select(_ => true).Count();
            if (count < 1) {
                throw new ArgumentException("Field '" + fieldName + "' not found in application.", "fieldName");
            }
        }

        public ScanMetadata FieldData(string fieldName) {
            CheckFieldExists(fieldName);
            Add(ArchiveItemType.FieldData, fieldName);
            return this;
        }

        public ScanMetadata NCSHeader() {
            // The fixed name is stored directly without CheckFieldExists, so it does not need to
            // exist as a field.
            Add(ArchiveItemType.FieldData, "NCS Header");
            return this;
        }


        /// <remarks>Not used.</remarks>
        [ExcludeFromCodeCoverage]
        private ScanMetadata FieldDataTranslated(string fieldName) {
            CheckFieldExists(fieldName);
            Add(ArchiveItemType.FieldDataTranslated, fieldName);
            return this;
        }

        public ScanMetadata JulianDate() {
            Add(ArchiveItemType.JulianDate);
            return this;
        }

        public ScanMetadata CurrentDate() {
            Add(ArchiveItemType.CurrentDate);
            return this;
        }

        public ScanMetadata CurrentTime() {
            Add(ArchiveItemType.CurrentTime);
            return this;
        }

        /// <remarks>Not used.</remarks>
        [ExcludeFromCodeCoverage]
        private ScanMetadata UserEnteredData(string data) {
            if (String.IsNullOrEmpty(data)) throw new ArgumentNullException("data");
            Add(ArchiveItemType.UserEnteredData, data);
            return this;
        }

        public ScanMetadata Literal(string data) {
            // Null and empty strings throw, but whitespace is accepted as literal data.
            if (String.IsNullOrEmpty(data)) throw new ArgumentNullException("data");
            Add(ArchiveItemType.Literal, data);
            return this;
        }

    }
}
