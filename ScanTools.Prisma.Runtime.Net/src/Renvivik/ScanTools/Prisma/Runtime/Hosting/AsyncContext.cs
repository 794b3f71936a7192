/*
 * Runs an async function to completion on the calling thread. Run installs a single-thread
 * synchronization context, starts the function and then pumps the callbacks that awaits post to
 * that context, all on the same thread. A continuation on the default scheduler calls Complete
 * when the task ends, which stops the pump. GetResult then surfaces the task's outcome, and the
 * previous context is restored whether or not anything throws.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    public sealed partial class AsyncContext
    {
        private sealed partial class SingleThreadSynchronizationContext : SynchronizationContext
        {
            /// <summary>
            /// Callback/state pairs: Post can add them from any thread, and only the pump thread
            /// takes them.
            /// </summary>
            private readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> m_queue = new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();
            private readonly System.Threading.Thread m_thread;
            /// <summary>
            /// Set by each Post and cleared at the start of each pump round, so the inner loop can
            /// tell that new work arrived.
            /// </summary>
            private bool posted;
            /// <summary>
            /// Once set, the pump returns at its next check, even if callbacks are still queued.
            /// </summary>
            private bool iscomplete;
            public SingleThreadSynchronizationContext()
            {
                m_thread = System.Threading.Thread.CurrentThread;
            }
            public sealed override void Post(SendOrPostCallback d, object state)
            {
                posted = true;
                if (d == null)
                {
                    throw new ArgumentNullException("d");
                }
                KeyValuePair<SendOrPostCallback, object> item = new KeyValuePair<SendOrPostCallback, object>(d, state);
                m_queue.Add(item);
            }


            /// <summary>
            /// Only asynchronous posting is served, so code running under this context must not
            /// request synchronous dispatch.
            /// </summary>
            public sealed override void Send(SendOrPostCallback d, object state)
            {
                throw new NotSupportedException("Synchronously sending is not supported.");
            }

            public void RunOnCurrentThread()
            {
                while (true)
                {
                    // The inner loop exits only when complete, or once a Post has happened since
                    // this reset or items remain queued.
                    posted = false;
                    do
                    {
                        if (iscomplete)
                            return;
                        // Repeated while nothing has been posted this round and the queue is
                        // empty.
                        FlushMessages();
                    }
                    while (!posted && m_queue.Count == 0);
                    KeyValuePair<SendOrPostCallback, object> workItem = default(KeyValuePair<SendOrPostCallback, object>);
                    // A timeout of -1 waits with no limit; TryTake returns false only after
                    // CompleteAdding has been called and the queue is empty.
                    if (m_queue.TryTake(out workItem, -1))
                    {
                        workItem.Key(workItem.Value);
                    }
                    else
                    {
                        System.Diagnostics.Debug.Assert(false);
                    }
                    
                }
            }

            public void Complete()
            {
                iscomplete = true;
                // Also wakes a TryTake that is blocked on an empty queue, and makes later Add
                // calls throw.
                m_queue.CompleteAdding();
            }
        }

        protected AsyncContext()
        {
        }

        public static void Run(Func<System.Threading.Tasks.Task> func)
        {
            
            if (func == null)
            {
                throw new ArgumentNullException("func");
            }

            // Captured so the finally block can restore it even if func or the task throws.
            SynchronizationContext previousContext = SynchronizationContext.Current;
            try
            {

                var context = new SingleThreadSynchronizationContext();
                // Installed before func runs, so awaits inside func capture this context and post
                // their continuations to this thread.
                SynchronizationContext.SetSynchronizationContext(context);

                var task = func();
                if (task == null)
                    throw new InvalidOperationException("No task provided.");

                // Runs on the thread pool rather than this context, and after success, fault or
                // cancellation alike, so it can end the pump while the pump thread waits.
                task.ContinueWith(t => context.Complete(), TaskScheduler.Default);

                context.RunOnCurrentThread();

                // GetResult rethrows the task's own exception rather than wrapping it in an
                // AggregateException.
                var awaiter = task.GetAwaiter();
                // Result may raise exception.
                awaiter.GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previousContext);
            }
        }

    }
}
