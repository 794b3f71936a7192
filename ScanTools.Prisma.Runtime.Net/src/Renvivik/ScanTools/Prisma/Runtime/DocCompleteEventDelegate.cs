/*
 * Handler signature that receives the sender and a DocCompleteEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocCompleteEventDelegate(object sender, DocCompleteEventArgs e);
