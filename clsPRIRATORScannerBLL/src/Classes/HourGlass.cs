using System;
using System.Windows.Forms;

namespace clsPRIRATORScannerBLL.Classes
{
    /// <summary>
    /// Shows the wait cursor while a using block runs and puts the default cursor back when it ends.
    /// </summary>
    public class HourGlass : IDisposable
    {
        public HourGlass()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
