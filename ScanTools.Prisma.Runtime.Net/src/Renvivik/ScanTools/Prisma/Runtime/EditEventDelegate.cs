/*
 * Handler signature that receives the sender and an EditEventArgs; it is hidden from editor
 * browsing.
 */
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime;

[EditorBrowsable(EditorBrowsableState.Never)]
public delegate void EditEventDelegate(object sender, EditEventArgs e);
