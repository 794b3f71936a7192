/*
 * Handler signature that receives the sender and a DocStackedEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocStackedEventDelegate(object sender, DocStackedEventArgs e);
