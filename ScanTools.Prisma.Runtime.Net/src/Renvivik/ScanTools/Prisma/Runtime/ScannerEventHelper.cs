/*
 * Marks a ScannerSearchEventArgs as being inside one event for the span of a using block. The
 * constructor stamps the event id onto the args, and Dispose overwrites it with nextEventId, which
 * starts as NotInEvent.
 */
using System;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    using Renvivik.ScanTools.Prisma.Runtime.Hosting;

    internal class ScannerEventHelper : IDisposable
    {
        internal ScannerSearchEventArgs eventArgs;

        internal ScannerSearchEventId eventId;

        internal ScannerSearchEventId nextEventId;

        public ScannerEventHelper(ScannerSearchEventArgs _eventArgs, ScannerSearchEventId _eventId)
        {
            this.eventArgs = _eventArgs;
            this.eventId = _eventId;
            this.nextEventId = ScannerSearchEventId.NotInEvent;
            string msg = this.eventId.ToString();
            // A null args object throws InternalException, carrying the event name and wrapping an
            // ArgumentNullException, before any field of the args is written.
            if (_eventArgs == null)
            {
                throw new InternalException(msg, new ArgumentNullException("tEventArgs"));
            }
            this.eventArgs.EventId = this.eventId;
            GC.KeepAlive(this);
        }

        private void RestoreEventId()
        {
            this.eventArgs.EventId = this.nextEventId;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The id the args held before construction is never saved, so nested helpers do
                // not restore an outer event's id.
                this.eventArgs.EventId = this.nextEventId;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
