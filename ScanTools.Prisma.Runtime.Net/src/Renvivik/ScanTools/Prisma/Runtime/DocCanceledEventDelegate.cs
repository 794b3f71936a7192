/*
 * Handler signature that receives the sender and a DocCanceledEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocCanceledEventDelegate(object sender, DocCanceledEventArgs e);
