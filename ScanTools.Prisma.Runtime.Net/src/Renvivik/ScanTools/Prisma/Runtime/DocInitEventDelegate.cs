/*
 * Handler signature that receives the sender and a DocInitEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocInitEventDelegate(object sender, DocInitEventArgs e);
