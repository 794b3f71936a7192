using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    internal static class ApplicationReaderExtensions
    {
        /// <summary>
        /// A null or whitespace name that matches no field returns null instead of throwing, which
        /// makes the score field optional. A named field must be fixed-length numeric and must
        /// have no grid at index 0.
        /// </summary>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field ScoreField(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document doc, string field) {
            var f = doc.Record.Fields.FirstOrDefault(_ => _.Name == field);
            if (f == null) {
                if (String.IsNullOrWhiteSpace(field)) {
                    return null;
                }
                else {
                    throw new ArgumentException("The field '" + field + "' does not exist in the output record for the document '" + doc.Name + "'");
                }
            }
            if (f.DataType != FieldType.Numeric || !f.HasFixedLength || doc.Grid(f) != null) {
                throw new ArgumentException("The field '" + field + "' for the document '" + doc.Name + "' is not appropriate for holding a subtest score. See the Record.Score or Fields.Score method.");
            }
            return f;
        }

        /// <summary>
        /// Item fields are the questionnaire and response-block fields of the document's output
        /// record.
        /// </summary>
        public static IEnumerable<Renvivik.ScanTools.Prisma.ApplicationDefinition.Field> ItemFields(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document doc) {
            return doc.Record.Fields.Where(f => f.IsItem());
        }

        /// <summary>
        /// Retrieves the Field object suitable for use when building an output record.
        /// </summary>
        /// <param name="field">Name of the field to find.</param>
        /// <exception cref="InvalidOperationException">If the document does not have the field name.</exception>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field Field(this Document document, string field) {
            // Single throws InvalidOperationException when there is no match and also when the
            // name occurs more than once.
            return document._Document.Record.Fields.Single(f => f.Name == field);
        }

        /// <summary>
        /// Gets the Field from the output record of this document.
        /// </summary>
        /// <param name="field">Field name in the form's output record</param>
        /// <exception cref="ApplicationDefinitionException">If no field is found.</exception>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field Field(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document, string field) {
            // Unlike the builder-side overload, a missing field here raises
            // ApplicationDefinitionException, and a duplicate name returns the first match.
            if (String.IsNullOrWhiteSpace(field)) throw new ArgumentNullException("field");
            var f = document.Record.Fields.FirstOrDefault(_ => _.Name == field);
            if (f == null) {
                throw new ApplicationDefinitionException("No field '" + field + "' in the output record '" + document.RecordName + "' in the application.");
            }
            return f;
        }

        /// <summary>
        /// Returns the first document whose name matches exactly, using ordinal, case-sensitive
        /// comparison.
        /// </summary>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Document Document(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string document) {
            if (String.IsNullOrWhiteSpace(document)) throw new ArgumentNullException("document");
            var doc = app.Documents.FirstOrDefault(d => d.Name == document);
            if (doc == null) {
                throw new ApplicationDefinitionException("No document '" + document + "' in the application.");
            }
            return doc;
        }

        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Record Record(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string record) {
            if (String.IsNullOrWhiteSpace(record)) throw new ArgumentNullException("record");
            var r = app.Records.FirstOrDefault(_ => _.Name == record);
            if (r == null) {
                throw new ApplicationDefinitionException("No output record '" + record + "' in the application.");
            }
            return r;
        }

        /// <summary>
        /// The record is resolved first, so a bad record name is reported before the field name is
        /// validated.
        /// </summary>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field FieldInRecord(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string record, string field) {
            var r = app.Record(record);
            if (String.IsNullOrWhiteSpace(field)) throw new ArgumentNullException("field");
            var f = r.Fields.FirstOrDefault(_ => _.Name == field);
            if (f == null) {
                throw new ApplicationDefinitionException("No field '" + field + "' in the output record '" + record + "' in the application.");
            }
            return f;
        }

        internal static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field FieldInRecord(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record, string field) {
            if (String.IsNullOrWhiteSpace(field)) throw new ArgumentNullException("field");
            var f = record.Fields.FirstOrDefault(_ => _.Name == field);
            if (f == null) {
                throw new ApplicationDefinitionException("No field '" + field + "' in the output record '" + record.Name + "' in the application.");
            }
            return f;
        }

        /// <summary>
        /// Get the field in the named document
        /// </summary>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.Field Field(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string document, string field) {
            // Document lookup failures surface before field lookup failures.
            return Field(Document(app, document), field);
        }

        #region Grids and Items
        /// <summary>
        /// <para>Gets the first Grid of the field in the document.</para>
        /// </summary>
        /// <param name="document"></param>
        /// <param name="field">The field whose grid is requested.</param>
        public static Grid Grid(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document, Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field) {
            // Returns only the grid at index 0; any further grids are ignored. ScoreField treats a
            // non-null result as disqualifying.
            return document.GetGridAt(field, 0);
        }

        /// <summary>
        /// Queries a field type and returns <see langword="true"/> if it is an item.
        /// </summary>
        /// <param name="field">The field to query.</param>
        /// <returns><see langword="true"/> if the field is an item, <see langword="false"/> otherwise.</returns>
        public static bool IsItem(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field) {
            return field.DataType == FieldType.Questionnaire || field.DataType == FieldType.ResponseBlock;
        }

        /// <summary>
        /// A document is scorable if its output record has at least one item field.
        /// </summary>
        public static bool IsScorable(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document) {
            return document.Record.Fields.Any(f => f.IsItem());
        }
        #endregion

        #region Edit and Conversion profiles
        /// <summary>
        /// Returns the edit profile.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The profile.</returns>
        /// <exception cref="ApplicationDefinitionException">If the profile is not found.</exception>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.EditProfile EditProfile(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string name) {
            // Profile names match exactly and the first match wins, the same as for conversion
            // profiles.
            if (String.IsNullOrWhiteSpace(name)) throw new ArgumentNullException("name");
            var profile = app.EditProfiles.FirstOrDefault(ep => ep.Name == name);
            if (profile == null) {
                throw new ApplicationDefinitionException("No edit profile '" + name + "' in the application.");
            }
            return profile;
        }

        /// <summary>
        /// Returns the conversion profile.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The profile.</returns>
        /// <exception cref="ApplicationDefinitionException">If the profile is not found.</exception>
        public static Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile ConversionProfile(this Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, string name) {
            if (String.IsNullOrWhiteSpace(name)) throw new ArgumentNullException("name");
            var profile = app.ConversionProfiles.FirstOrDefault(cp => cp.Name == name);
            if (profile == null) {
                throw new ApplicationDefinitionException("No conversion profile '" + name + "' in the application.");
            }
            return profile;
        }
        #endregion
    }
}
