/*
 * Scopes a TransformEventArgs to one event: construction writes the event id into the args, and
 * Dispose at the end of a using block replaces it with nextEventId, by default NotInEvent.
 */
using System;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    internal class TransformEventHelper : IDisposable
    {
        internal TransformEventArgs eventArgs;

        internal TransformEventId eventId;

        internal TransformEventId nextEventId;

        public TransformEventHelper(TransformEventArgs _eventArgs, TransformEventId _eventId)
        {
            this.eventArgs = _eventArgs;
            this.eventId = _eventId;
            this.nextEventId = TransformEventId.NotInEvent;
            string msg = this.eventId.ToString();
            // The event name is computed first so the InternalException thrown for null args can
            // report which event was being entered.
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
                // This writes nextEventId rather than the earlier value, so the args end up
                // NotInEvent unless nextEventId was changed.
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
