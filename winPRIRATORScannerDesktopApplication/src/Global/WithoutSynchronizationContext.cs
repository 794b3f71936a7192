using System;
using System.Threading;
using System.Windows.Forms;

namespace winPRIRATORScannerDesktopApplication.Global
{
    /// <summary>
    /// Runs the sync forms' service calls with no synchronization context on the UI thread, and puts the form's back
    /// when disposed. Mono hands a service reply back through the calling thread's context, which a synchronous call on
    /// the UI thread keeps blocked, so the call waited until it timed out; .NET does not need the context for it. A
    /// message box shown between the calls would install a new context, so none is installed meanwhile.
    /// </summary>
    public sealed class WithoutSynchronizationContext : IDisposable
    {
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;
        private readonly bool boolAutoInstall = WindowsFormsSynchronizationContext.AutoInstall;

        public WithoutSynchronizationContext()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SynchronizationContext.SetSynchronizationContext(null);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(uiContext);
            WindowsFormsSynchronizationContext.AutoInstall = boolAutoInstall;
        }
    }
}
