/*
 * Handler signature that receives the sender and a DocRejectedEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocRejectedEventDelegate(object sender, DocRejectedEventArgs e);
