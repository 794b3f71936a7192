using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>
    /// The engine thread's message queue: requests to the COM engine (search, scan) are posted here and
    /// run, with the events they raise, when the thread pumps its messages (FlushMessages).
    /// </summary>
    internal static class MessageQueue
    {
        private static readonly ConcurrentQueue<Action> _Messages = new ConcurrentQueue<Action>();

        internal static void Post(Action message)
        {
            _Messages.Enqueue(message);
        }

        /// <summary>Runs the messages posted so far; yields the thread when there were none.</summary>
        internal static void Flush()
        {
            Action message;
            if (!_Messages.TryDequeue(out message))
            {
                Thread.Yield();
                return;
            }
            do
            {
                message();
            }
            while (_Messages.TryDequeue(out message));
        }
    }

    public sealed partial class AsyncContext
    {
        private sealed partial class SingleThreadSynchronizationContext
        {
            private static void FlushMessages()
            {
                MessageQueue.Flush();
            }
        }
    }

    internal partial class TaskCompletionHelper<T>
    {
        private static void FlushMessages()
        {
            MessageQueue.Flush();
        }

        /// <summary>Pumps messages until the operation signals it is ready.</summary>
        private void FlushMessageTillReady()
        {
            while (!IsReady())
                FlushMessages();
        }
    }
}
