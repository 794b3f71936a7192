// Stand-in for the scanning SDK runtime's native engine and host (Renvivik.ScanTools.Prisma.Runtime.Hosting
// of ScanTools.Prisma.Runtime.Net, 008): 008 cannot be built until its native layer (COM scan engine, SLK
// scanner driver, imaging library) exists, and it replaces this file when it builds. Only the members
// that Sample_User_Extension calls. No scanner device is attached here, so GetScanEngineAsync fails
// with a message saying so; AsyncContext is a working single-thread context.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    public sealed class ScanHost : IDisposable
    {
        internal const string NoScanner = "No scanner is attached: the scanning SDK's native engine is not installed.";

        /// <summary>Finds the attached scanner and opens its engine. There is none here.</summary>
        public Task<ScanEngine> GetScanEngineAsync()
        {
            var result = new TaskCompletionSource<ScanEngine>();
            result.SetException(new InvalidOperationException(NoScanner));
            return result.Task;
        }

        public void Dispose()
        {
        }
    }

    public sealed class ScanEngine : Runtime.ScanEngine
    {
        internal ScanEngine()
        {
        }

        /// <summary>Runs a scan session with the application definition file; needs the native engine.</summary>
        public Task<ScanResult> ScanAsync(string applicationFile)
        {
            var result = new TaskCompletionSource<ScanResult>();
            result.SetException(new InvalidOperationException(ScanHost.NoScanner));
            return result.Task;
        }
    }

    public class ScanResult
    {
    }

    /// <summary>
    /// Runs an async function on the calling thread with its own synchronization context, so that its
    /// continuations come back to this thread, and blocks until it ends. Its exception is rethrown as is.
    /// </summary>
    public static class AsyncContext
    {
        public static void Run(Func<Task> func)
        {
            var previous = SynchronizationContext.Current;
            var context = new QueueContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var task = func();
                task.ContinueWith(t => context.Queue.CompleteAdding(), TaskScheduler.Default);
                foreach (var item in context.Queue.GetConsumingEnumerable())
                {
                    item.Key(item.Value);
                }
                task.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private sealed class QueueContext : SynchronizationContext
        {
            internal readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> Queue =
                new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                Queue.Add(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }
        }
    }
}
