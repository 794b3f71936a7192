/*
 * Handler signature that receives the sender and a DocScoreEventArgs.
 */
namespace Renvivik.ScanTools.Prisma.Runtime;

public delegate void DocScoreEventDelegate(object sender, DocScoreEventArgs e);
