using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Base of the scan and score engines: holds the COM engine the events come from, the licence the
    /// host was started with, the user extensions chained to it and its deferrals.
    /// </summary>
    public abstract class Engine : IDisposable
    {
        /// <summary>Set once ScanHost.Initialize has passed the licence check, cleared when the host goes.</summary>
        internal static bool _IsStandAlone;

        internal static SdkLicense _SdkLicense;

        /// <summary>The COM engine whose events this engine receives; released by Release.</summary>
        internal object _ComEngine;

        internal bool requiresComRelease;

        internal unsafe IDocumentContext* _DocumentContext;

        private readonly SynchronizationContext _SynchronizationContext = SynchronizationContext.Current;

        private int _Deferrals;

        private bool _Disposed;

        public static bool IsStandAlone { get { return _IsStandAlone; } }

        public static SdkLicense SdkLicense { get { return _SdkLicense; } }

        /// <summary>Wraps the COM engine a user-extension host hands over (010 passes its pointer).</summary>
        internal static Engine Create(IntPtr comEngine)
        {
            if (comEngine == IntPtr.Zero)
                throw new ArgumentNullException("comEngine");
            var engine = new ScanEngine();
            engine.Attach(GCHandle.FromIntPtr(comEngine).Target);
            return engine;
        }

        /// <summary>Subscribes this engine to the COM engine's events (its connection point); Release unsubscribes.</summary>
        internal void Attach(object comEngine)
        {
            ComDispatch.Call(comEngine, "Advise", this);
            _ComEngine = comEngine;
            requiresComRelease = true;
        }

        internal static Exception ConvertToRuntimeException(string message, Exception innerException)
        {
            return new Hosting.RuntimeException(message, innerException);
        }

        internal static Exception ConvertToInternalErrorException(string message, Exception innerException)
        {
            return new InternalException(message, innerException);
        }

        /// <summary>
        /// The exception handed back to the COM engine for a failed event handler: it names the event and
        /// keeps the handler's exception as its inner exception.
        /// </summary>
        internal Exception ConvertToCOMException(string eventName, Exception exception)
        {
            if (exception is COMException)
                return exception;
            return new COMException(string.Format("{0}: {1}", eventName, exception.Message), exception);
        }

        public void ChainUserExtension(string assemblyName)
        {
            ChainUserExtension(assemblyName, true);
        }

        /// <summary>
        /// Loads the user extension assembly by name and creates each exported class whose constructor
        /// takes this engine; the constructor attaches its handlers. A missing optional extension is skipped.
        /// </summary>
        public void ChainUserExtension(string assemblyName, [MarshalAs(UnmanagedType.U1)] bool required)
        {
            Assembly assembly;
            try
            {
                assembly = Assembly.Load(assemblyName);
            }
            catch (Exception) when (!required)
            {
                return;
            }
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsAbstract)
                    continue;
                foreach (ConstructorInfo constructor in type.GetConstructors())
                {
                    ParameterInfo[] parameters = constructor.GetParameters();
                    if (parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(this)
                        && parameters[0].ParameterType.IsSubclassOf(typeof(Engine)))
                    {
                        constructor.Invoke(new object[] { this });
                    }
                }
            }
        }

        /// <summary>Events come in on the engine's thread: handlers there see the context the engine was made in.</summary>
        internal void SetSynchronizationContext()
        {
            if (SynchronizationContext.Current == null && _SynchronizationContext != null)
                SynchronizationContext.SetSynchronizationContext(_SynchronizationContext);
        }

        /// <summary>True while a handler holds a deferral (see GetDeferral).</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool InDeferral()
        {
            return Volatile.Read(ref _Deferrals) > 0;
        }

        /// <summary>Counts as a deferral (InDeferral) until the returned object is disposed; the engine does not wait for it.</summary>
        public IDisposable GetDeferral()
        {
            return new Deferral(this);
        }

        private sealed class Deferral : IDisposable
        {
            private Engine _Engine;

            internal Deferral(Engine engine)
            {
                _Engine = engine;
                Interlocked.Increment(ref engine._Deferrals);
            }

            public void Dispose()
            {
                Engine engine = Interlocked.Exchange(ref _Engine, null);
                if (engine != null)
                    Interlocked.Decrement(ref engine._Deferrals);
            }
        }

        internal virtual unsafe IDocumentContext* DocContext { get { return _DocumentContext; } }

        /// <summary>Unsubscribes from the COM engine and releases the reference.</summary>
        protected virtual void Release()
        {
            if (_ComEngine != null)
                ComDispatch.Call(_ComEngine, "Unadvise", this);
            _ComEngine = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing && !_Disposed)
            {
                _Disposed = true;
                if (requiresComRelease)
                {
                    requiresComRelease = false;
                    Release();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
