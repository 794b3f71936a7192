/*
 * Tests the user-extension loader by running the SDK example executable under mono in a child
 * process with its "extension" verb, then checking lines in what it writes to standard output.
 * RunExtensionVerb is the only way the tests reach the loader, and each assertion matches a "Name:
 * value" line from that output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace PRIRATORScanner.Tests
{
    // The loader must be called from the default domain, so the SDK example's extension verb runs it in its own process.
    public class UserExtensionLoaderTests
    {
        static string RunExtensionVerb(string file)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ScanSdkExample.exe");
            // Both paths are wrapped in quotes so temp-folder or build paths with spaces stay
            // single arguments to the child.
            var start = new ProcessStartInfo("mono", "\"" + exe + "\" extension \"" + file + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true };
            using (var host = Process.Start(start))
            {
                // Output is read to the end before WaitForExit; waiting first could block if the
                // child fills the redirected pipe.
                var output = host.StandardOutput.ReadToEnd();
                host.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void GetAssemblyInfo_SampleExtension_ReportsItsFullName()
        {
            var output = RunExtensionVerb(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sample_User_Extension.dll"));

            // The trailing "\n" makes the full name end the line, so a longer name starting with
            // the same text fails the match.
            Assert.Contains("FullName: " + typeof(Sample_User_Extension.Host).Assembly.FullName + "\n", output);
            Assert.Contains("ExceptionOccurred: False", output);
            // Scan's constructor takes the runtime's ScanEngine.
            Assert.Contains("UserExtensionConstructor: True", output);
        }

        [Fact]
        public void GetAssemblyInfo_NotAnAssembly_NoName_MissingFile_Error()
        {
            var text = Path.GetTempFileName();
            File.WriteAllText(text, "not an assembly");
            // A fresh GUID name that is never created, so this path surely does not exist.
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dll");

            var output = RunExtensionVerb(text);
            Assert.Contains("FullName: (none: not an assembly)", output);
            Assert.Contains("ExceptionOccurred: False", output);
            // For a missing file, the output must begin with the loader's error prefix followed by
            // the quoted path.
            Assert.StartsWith("UserExtensionDomainManager::GetAssemblyInfo '" + missing, RunExtensionVerb(missing));
        }
    }
}
