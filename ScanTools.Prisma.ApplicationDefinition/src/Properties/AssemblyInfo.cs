using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ScanTools.Prisma.ApplicationDefinition.Builder")]
[assembly: InternalsVisibleTo("ScanTools.Prisma.Runtime.Net")]
[assembly: InternalsVisibleTo("PRIRATORScanner.Tests")]
[assembly: InternalsVisibleTo("ScanTools.Prisma.ApplicationDefinitionPersister")]
