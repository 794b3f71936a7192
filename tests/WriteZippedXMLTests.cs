/*
 * Tests the WriteZippedXML program by building a zip with one template entry, calling its Main
 * through reflection, and reading the entry back. The entry's custom parameter holds the value
 * OLD, so the tests can tell whether Main rewrote it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using Xunit;

namespace PRIRATORScanner.Tests
{
    public class WriteZippedXMLTests
    {
        const string Template =
            "<VSTemplate xmlns=\"http://schemas.microsoft.com/developer/vstemplate/2005\"><TemplateContent><CustomParameters>" +
            "<CustomParameter Name=\"$SdkLicenseKey$\" Value=\"OLD\" /></CustomParameters></TemplateContent></VSTemplate>";

        static string MakeZip()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            // The nested usings dispose the writer before the archive, so the entry text is
            // flushed before the archive is written out.
            using (var archive = ZipFile.Open(path, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("My.vstemplate").Open()))
                writer.Write(Template);
            return path;
        }

        static string ReadEntry(string zip)
        {
            using (var archive = ZipFile.OpenRead(zip))
            using (var reader = new StreamReader(archive.GetEntry("My.vstemplate").Open()))
                return reader.ReadToEnd();
        }

        static void RunMain(params string[] args)
        {
            // Main is looked up as a static non-public method, so this call fails if Main changes
            // visibility or signature.
            var main = Assembly.Load("WriteZippedXML").GetType("WriteZippedXML.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            // The string[] is wrapped in an object[] so it reaches Main as its one argument, not
            // spread out as separate arguments.
            main.Invoke(null, new object[] { args });
        }

        [Fact]
        public void Main_SetsLicenseKeyValueInsideZip()
        {
            var zip = MakeZip();
            RunMain(zip, "My.vstemplate", "NEWVALUE");
            var xml = ReadEntry(zip);
            Assert.Contains("Value=\"NEWVALUE\"", xml);
            // Checks that the old value is gone, not just that a new one was added beside it.
            Assert.DoesNotContain("OLD", xml);
        }

        [Fact]
        public void Main_WithFewerThanThreeArguments_LeavesArchiveAsItWas()
        {
            var zip = MakeZip();
            // The raw bytes are compared, so any rewrite of the archive fails this test, even one
            // that leaves the text the same.
            var before = File.ReadAllBytes(zip);
            RunMain(zip, "My.vstemplate");
            Assert.Equal(before, File.ReadAllBytes(zip));
        }
    }
}
