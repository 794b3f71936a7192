/*
 * Holds a monitor lock on the given object from construction until Dispose, so a using block
 * brackets a critical section.
 */
using System;
using System.Threading;

internal class Lock : IDisposable
{
    private object m_pObject;
    public Lock(object pObject)
    {
        this.m_pObject = pObject;
        // The lock is entered here, so Dispose must run on the thread that created this object, or
        // Monitor.Exit throws.
        Monitor.Enter(this.m_pObject);
    }

    private void Unlock()
    {
        Monitor.Exit(this.m_pObject);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            Monitor.Exit(this.m_pObject);
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
}
