/*
 * Implements the conversion profile's output format visitor with one Visit method per format type
 * (SPSS, delimited, fixed, dossier and IBM 3881); each method leaves the format it receives
 * unchanged.
 */
namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    internal class PrecommitOutputFormatVisitor : Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile.IOutputFormatVisitor
    {
        public void Visit(SpssOutputFormat outputFormat)
        {
        }

        public void Visit(DelimitedAsciiOutputFormat outputFormat)
        {
        }

        public void Visit(FixedOutputFormat outputFormat)
        {
        }

        public void Visit(DossierOutputFormat outputFormat)
        {
        }

        public void Visit(Ibm3881OutputFormat outputFormat)
        {
        }
    }
}
