/*
 * Represents one typed piece of an archive definition, holding an item type and a string value
 * that belong to an application. AppendDescriptionTo adds the item's text to a description that
 * callers build across several items in one StringBuilder. Both setters are internal and call
 * CheckReadOnly before they change state. Validate rejects an item that has no application or a
 * null value.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [DebuggerDisplay(@"ItemType={ItemType}, Value={Value}")]
    public sealed class ArchiveItem : ApplicationElement
    {
        private ArchiveItemType _ItemType = ArchiveItemType.DataFilesPath;
        private string _Value = string.Empty;
        internal List<ArchiveItem> _ParentCollection = null;

        internal ArchiveItem(Application application)
            : base(application)
        { }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate()
        {
            // An item built with a null application fails here, not when it is created.
            if (_Application == null)
                throw new InvalidOperationException("Archive item must be associated with an application.");

            if (_Value == null)
                throw new InvalidOperationException("Value cannot be null or empty string.");
        }

        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            // The item type picks the rendering: a literal adds its value as is, field data merges
            // the value into the type's description, and any other type adds only that
            // description.
            switch (_ItemType)
            {
                case ArchiveItemType.Literal:
                    desc.Append(_Value);
                    break;

                case ArchiveItemType.FieldData:
                case ArchiveItemType.FieldDataTranslated:
                    int InsertPos;

                    desc.Append(EnumHelper.GetDescription(_ItemType));
                    // With "ab" in the builder and a description "XY", the builder becomes "abXY"
                    // and InsertPos is 3; inserting "|" gives "abX|Y", then value "v" at 4 gives
                    // "abX|vY".
                    InsertPos = desc.Length - 1;
                    desc.Insert(InsertPos, "|");
                    desc.Insert(InsertPos + 1, _Value);
                    break;

                default:
                    desc.Append(EnumHelper.GetDescription(_ItemType));
                    break;
            }
        }

        public sealed override string ToString()
        {
            return string.Format("ItemType={0}, Value=\"{1}\"",
                                 _ItemType,
                                 _Value);
        }

        public override string Name
        {
            get { return "ArchiveItem"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue("ArchiveItemType::DataFilesPath")]
        public ArchiveItemType ItemType
        {
            get { return _ItemType; }
            internal set
            {
                CheckReadOnly();
                _ItemType = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [DefaultValue("")]
        public string Value
        {
            get { return _Value; }
            internal set
            {
                // The null check comes before CheckReadOnly, so a null value throws
                // ArgumentNullException whether or not the item is read-only.
                if (value == null)
                    throw new ArgumentNullException("value");

                CheckReadOnly();
                _Value = value;
            }
        }
    }
}
