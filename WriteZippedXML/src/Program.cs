/*
 * Rewrites one XML entry inside a zip archive, taking the archive path, the entry path and the new
 * text from the command line. The entry is parsed, and the Value attribute of the CustomParameter
 * named $SdkLicenseKey$ under the template namespace gets the text. The entry is then replaced by
 * the reserialized document.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace WriteZippedXML
{
    class Program
    {

        static void Main(string[] args)
        {
            try
            {
                // With fewer than three arguments nothing is read or written.
                if (args.Length >= 3)
                {
                    var vstemplatePath = args[0];
                    var entryPathInZip = args[1];
                    var textToInsert = args[2];

                    var xDoc = new XmlDocument();
                    // A null resolver keeps Load from fetching external DTDs or entities.
                    xDoc.XmlResolver = null;

                    using (var fileStream = new FileStream(vstemplatePath, FileMode.Open))
                    {
                        using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Update))
                        {
                            using (var currentEntry = archive.GetEntry(entryPathInZip)
                                                                    .Open())
                            {
                                xDoc.Load(currentEntry);

                                var xmlNameSpaceManager = new XmlNamespaceManager(xDoc.NameTable);
                                // The XPath queries need a prefix bound to the template namespace;
                                // unprefixed names would not match these elements.
                                xmlNameSpaceManager.AddNamespace("vs",
                                    "http://schemas.microsoft.com/developer/vstemplate/2005");

                                // If any node on this path or the Value attribute is missing, the
                                // null access throws and the empty catch discards it.
                                xDoc.SelectSingleNode("descendant::vs:VSTemplate", xmlNameSpaceManager)
                                    .SelectSingleNode("descendant::vs:TemplateContent", xmlNameSpaceManager)
                                    .SelectSingleNode("descendant::vs:CustomParameters", xmlNameSpaceManager)
                                    .SelectSingleNode("descendant::vs:CustomParameter[@Name='$SdkLicenseKey$']", xmlNameSpaceManager)
                                    .Attributes["Value"].Value = textToInsert;
                            }

                            // Deleting and recreating the entry means it holds only the new bytes,
                            // with no old content left after shorter XML.
                            archive.GetEntry(entryPathInZip).Delete();
                            using (var xmlFileStream = archive.CreateEntry(entryPathInZip).Open())
                            {
                                xDoc.Save(xmlFileStream);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            
        }
    }
}
