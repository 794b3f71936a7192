/*
 * Builds application definitions with the fluent Builder and checks the results. One test commits
 * a single-form definition to a temporary file and reads it back with Application.LoadApplication.
 * Another reads the document sequences of a multi-document definition. A third checks that the
 * builder refuses a bad field name. Each test looks only at the loaded or visited Application, or
 * at the exception thrown.
 */
using System;
using System.IO;
using System.Linq;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Xunit;
using Builder = Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder;

namespace PRIRATORScanner.Tests
{
    public class ApplicationDefinitionTests
    {
        [Fact]
        public void BuiltDefinition_CommittedAndLoaded_KeepsDocumentsAndFields()
        {
            // A new GUID name on each run means no older file can be loaded by mistake, and the
            // finally block deletes the file even when an assert fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".CaldeviaAppDef");
            try
            {
                Builder.Application.WithSingleOMRForm("Essay", 48,
                    data: fields => fields.Numeric("StudentID", 4).OneDigitItem("PointValue", 10),
                    more: (record, sheet) =>
                    {
                        record["StudentID"].Bind(sheet).Numeric(Builder.Position.Create(2, 5), choiceCount: 10, elementCount: 4);
                        record["PointValue"].Bind(sheet).OneDigitResponse(Builder.Position.Create(8, 5), choiceCount: 10, elementCount: 10);
                    })
                    .Commit(1, file);

                var app = Application.LoadApplication(file);

                var document = app.Documents.Single();
                Assert.Equal("Essay", document.Name);
                Assert.Equal(48, document.Sheets.Single().Front.TimingMarkCount);
                Assert.Equal(2, document.Sheets.Single().Grids.Count);
                Assert.Equal(new[] { "StudentID:4", "PointValue:10" },
                    document.Record.Fields.Select(f => f.Name + ":" + f.Length));
                // StudentID, with length 4, comes first in the record, so PointValue is expected
                // to start at position 4.
                Assert.Equal(4, document.Record.StartPosition(document.Record.Fields["PointValue"]));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DocumentSequence_GivenForOneDocument_LetsAnyDocumentStartABatchAndFollowTheOthers()
        {
            Application app = null;
            Builder.Application.Prerequisites("Forms").ApplicationWithMultipleDocuments(documents => documents
                    .Document("Objective", "Objective", 48)
                    .Document("Essay", "Essay", 48, new[] { new FormId(SideOfSheet.Front, FormIdType.Black, 1, 1) }))
                .DocumentSequence(sequences => sequences.DocumentSequence("Objective", "Essay"))
                .VisitDetails(details => app = details);

            // Three entries are expected: Objective followed only by Essay, as given; an entry
            // with no document, shown as "-", that lists both documents as able to start a batch;
            // and Essay followed by both.
            Assert.Equal(new[] { "Objective:Essay", "-:Objective,Essay", "Essay:Objective,Essay" },
                app.DocumentSequences.Select(s => (s.Document?.Name ?? "-") + ":" + string.Join(",", s.FollowedByDocuments.Select(d => d.Name))));
        }

        [Fact]
        public void FieldName_WithInvalidCharacter_IsRefusedByTheBuilder()
        {
            var error = Assert.Throws<ApplicationDefinitionException>(() =>
                Builder.Application.WithSingleOMRForm("Essay", 48, data: fields => fields.Numeric("Student(ID)", 4)));

            // The message lists every character the builder refuses, and the parentheses in the
            // name set it off.
            Assert.Equal("Field Name Student(ID) contains invalid characters from []\"()'", error.Message);
        }
    }
}
