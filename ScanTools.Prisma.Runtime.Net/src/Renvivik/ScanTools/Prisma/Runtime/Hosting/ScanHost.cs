using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;


namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>
    /// Publishes the <see cref="Prisma.Runtime.ScanEngine"/> type, which is the primary interface to the Prisma Scanning Engine.
    /// </summary>
    /// <remarks>
    /// This class was introduced in Prisma 3.0
    /// </remarks>
    /// <example>
    /// <code>
    /// using (var scanHost = new ScanHost() {
    ///    using (var scanEngine = scanHost.GetScanEngine()) {
    ///       //Use scanEngine here.
    ///    }
    /// }
    /// </code>
    /// </example>
    /// <returns>Returns a <see cref="Prisma.Runtime.ScanEngine"/> object instance.</returns>
    public sealed partial class ScanHost : IDisposable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsLargeAddressAware;

        /// <summary>
        /// Publishes the SDK's license.
        /// </summary>
        public Runtime.SdkLicense SdkLicense
        {
            get
            {
                return (Engine.SdkLicense);
            }
        }

        /// <summary>
        /// 
        /// Constructor publishes the ScanHost to interop clients.
        /// <param name="userData">
        /// User userData is associated with instances of ScanHost instances.  Instances of ScannenEngine 
        /// are associated with the current working ScanHost's userData object.
        /// </param>
        /// </summary>
        public ScanHost(object userData)
        {
            // GetCallingAssembly reports whoever called this constructor. Moving the call into a
            // helper in this assembly would report this assembly instead.
            Initialize(Assembly.GetCallingAssembly());
            // Set after Initialize, so Initialize does not see it. The parameterless constructor
            // leaves it null, and engines from that host get null userData.
            _UserData = userData;
        }

        /// <summary>
        /// Constructor publishes the ScanHost to interop clients.
        /// </summary>
        public ScanHost()
        {
            Initialize(Assembly.GetCallingAssembly());

            // A throwaway engine is created and disposed at once, so any exception from
            // ScanEngine.Create surfaces at construction. A null result is tolerated.
            ScanEngine se = ScanEngine.Create();
            if (se != null)
            {
                se.Dispose();
            }
        }

        /// <summary>
        /// Uses the default searching parameters.
        /// </summary>
        public ScanEngine GetScanEngine(Runtime.ScannerModel scannerModel)
        {
            Validate(scannerModel);

            ScanEngine se = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, scannerModel);
            // Blocks until discovery ends, so the returned engine has finished its search. The
            // async overloads await the same task instead.
            se.WaitAsyncTaskForScanEngine();
            return se;
        }

        /// <summary>
        /// Default.  Uses the default scanner model and searching parameters.
        /// </summary>
        public ScanEngine GetScanEngine()
        {
            // No Validate call here; ScannerModel.Default is on the Validate whitelist, so the
            // result is the same.
            ScanEngine se = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, ScannerModel.Default);
            se.WaitAsyncTaskForScanEngine();
            return se;
        }

        /// <summary>
        /// Default Scanner Model.
        /// </summary>
        /// <param name="scannerSearchHints">Optional additional setting to fine tune the scanner connection between the computer and scanner.</param>
        public ScanEngine GetScanEngine(Runtime.ScannerSearchHints scannerSearchHints)
        {
            Validate(ScannerModel.Default);

            ScanEngine se = GetScanEngineCore(scannerSearchHints, ScannerModel.Default);
            se.WaitAsyncTaskForScanEngine();
            return se;
        }

        /// <param name="scannerModel">Provide the precise scanner model instead of using the default ScannerModel.  The remaining configuration is 
        /// derived during the </param>
        /// <param name="scannerSearchHints">Optional additional setting to fine tune the scanner connection between the computer and scanner.</param>
        public ScanEngine GetScanEngine(Runtime.ScannerModel scannerModel, Runtime.ScannerSearchHints scannerSearchHints)
        {
            Validate(scannerModel);

            var se = GetScanEngineCore(scannerSearchHints, scannerModel);
            se.WaitAsyncTaskForScanEngine();
            return se;
        }

        /// <param name="scannerModel">Provide the precise scanner model instead of using the default ScannerModel.  The remaining configuration is 
        /// derived during the</param>
        /// <param name="serialPort">
        /// Configure the serial communications port, if any, that the scanner is connected to.  E.g. 
        /// <example>
        /// 
        ///SerialPort serialPort;
        ///try
        ///   {
        ///   switch (Console.ReadLine())
        ///   {
        ///     case "com1":
        ///     serialPort = new SerialPort("com1");   //Eg.
        ///     serialPort.BaudRate = 14800;           //Eg.
        ///     serialPort.Parity = Parity.Even;       //Eg.
        ///     serialPort.PortName = "Com1";          //Eg.
        ///     serialPort.StopBits = StopBits.Two;    //Eg.
        ///     default:
        ///     serialPort = null;                     
        ///     break;
        ///     }
        ///}
        ///catch (System.Exception exc)
        ///{
        ///    Tracer.TraceException(exc, prefix: "ScanHost.GetScanEngine", message: "Unable to locate serial port.  Searching the USB ports.");
        ///}
        /// 
        /// </example>
        /// </param>
        public ScanEngine GetScanEngine(Runtime.ScannerModel scannerModel, SerialPort serialPort)
        {
            // Only these four models take the serial port. Any other model ignores serialPort,
            // accepts null, and searches with the default hints like the plain overloads.
            switch (scannerModel)
            {
                case ScannerModel.Opscan4:
                case ScannerModel.Opscan6:
                case ScannerModel.Opscan8:
                case ScannerModel.iNSIGHT4ES_OMR:

                    // The null check runs before any engine is created, so nothing needs disposing
                    // when it throws.
                    if (serialPort == null) { throw new ArgumentNullException("serialPort"); }

                    try
                    {
                        _ScanEnginePendingAwait = null;
                        Validate(scannerModel);
                        // Keeping the engine in the field lets the catch below, and Dispose, reach
                        // an engine that is still mid-discovery.
                        _ScanEnginePendingAwait = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, scannerModel, serialPort);
                        _ScanEnginePendingAwait.WaitAsyncTaskForScanEngine();
                        return (_ScanEnginePendingAwait);
                    }
                    catch (System.Exception )
                    {
                        // On any failure, the engine held in the field is disposed and the field
                        // cleared before the bare throw rethrows with its stack intact.
                        if (_ScanEnginePendingAwait != null)
                        {
                            _ScanEnginePendingAwait.Dispose();
                            _ScanEnginePendingAwait = null;
                        }
                        throw;
                    }
                    finally
                    {
                    }
            }

            Validate(scannerModel);
            ScanEngine se = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, scannerModel);
            se.WaitAsyncTaskForScanEngine();
            return se;
        }

        /// <summary>
        /// Default
        /// </summary>
        public async Task<ScanEngine> GetScanEngineAsync(Runtime.ScannerModel scannerModel)
        {
            return ( await GetScanEngineAsync(scannerModel, ScannerSearchHints.DefaultSearchSettings));
        }

        /// <summary>
        /// Default Scanner Model and Default Serach Hints
        /// </summary>
        /// <returns>A ScanEngine.</returns>
        public async Task<ScanEngine> GetScanEngineAsync()
        {
            try
            {
                // The field records the engine whose discovery is still awaited. If the host is
                // disposed before the await completes, ReleasePendingScanEngine disposes that
                // engine and throws.
                _ScanEnginePendingAwait = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, ScannerModel.Default);
                return
                    (await _ScanEnginePendingAwait.AsyncTaskForScanEngine());
            }
            finally
            {
              //Do not synchronously dispose. Let Garbage Collection do this as that is typically when we know we are done.
            }
        }

        /// <param name="scannerSearchHints">Optional additional setting to fine tune the scanner connection between the computer and scanner.</param>
        public async Task<ScanEngine> GetScanEngineAsync(Runtime.ScannerSearchHints scannerSearchHints)
        {
            return ( await GetScanEngineAsync(Runtime.ScannerModel.Default, scannerSearchHints));
        }

        /// <summary>
        /// ScannerModel and SearchHints
        /// </summary>
        /// <param name="scannerModel">Provide the precise scanner model instead of using the default ScannerModel.  The remaining configuration is 
        /// derived during the </param>
        /// <param name="scannerSearchHints">Optional additional setting to fine tune the scanner connection between the computer and scanner.</param>
        public async Task<ScanEngine> GetScanEngineAsync(Runtime.ScannerModel scannerModel, Runtime.ScannerSearchHints scannerSearchHints)
        {
            try
            {
                Validate(scannerModel);
                _ScanEnginePendingAwait = GetScanEngineCore(scannerSearchHints, scannerModel);
                return 
                    (await   _ScanEnginePendingAwait.AsyncTaskForScanEngine());
            }
            finally
            {
                //Do not synchronously dispose. Let Garbage Collection do this as that is typically when we know we are done.
            }
        }

        /// <param name="scannerModel">Provide the precise scanner model instead of using the default ScannerModel.  The remaining configuration is 
        /// derived during the</param>
        /// <param name="serialPort">
        /// Configure the serial communications port, if any, that the scanner is connected to.  E.g. 
        /// <example>
        /// 
        ///SerialPort serialPort;
        ///try
        ///   {
        ///   switch (Console.ReadLine())
        ///   {
        ///     case "com1":
        ///     serialPort = new SerialPort("com1");   //Eg.
        ///     serialPort.BaudRate = 14800;           //Eg.
        ///     serialPort.Parity = Parity.Even;       //Eg.
        ///     serialPort.PortName = "Com1";          //Eg.
        ///     serialPort.StopBits = StopBits.Two;    //Eg.
        ///     default:
        ///     serialPort = null;                     
        ///     break;
        ///     }
        ///}
        ///catch (System.Exception exc)
        ///{
        ///    Tracer.TraceException(exc, prefix: "ScanHost.GetScanEngine", message: "Unable to locate serial port.  Searching the USB ports.");
        ///}
        /// 
        /// </example>
        /// </param>
        public async Task<ScanEngine> GetScanEngineAsync(Runtime.ScannerModel scannerModel, SerialPort serialPort)
        {
            // Same split as the synchronous serial overload: other models drop serialPort and go
            // through the hints overload, which runs Validate.
            switch (scannerModel)
            {
                case ScannerModel.Opscan4:
                case ScannerModel.Opscan6:
                case ScannerModel.Opscan8:
                case ScannerModel.iNSIGHT4ES_OMR:

                    if (serialPort == null) { throw new ArgumentNullException("serialPort"); }

                    try
                    {
                        _ScanEnginePendingAwait = null;
                        Validate(scannerModel);
                        _ScanEnginePendingAwait = GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, scannerModel, serialPort);
                        return (await _ScanEnginePendingAwait.AsyncTaskForScanEngine());
                    }
                    catch (System.Exception )
                    {
                        if (_ScanEnginePendingAwait != null)
                        {
                            _ScanEnginePendingAwait.Dispose();
                            _ScanEnginePendingAwait = null;
                        }
                        throw;
                    }
                    finally
                    {
                    }
            }

            // Validate runs inside the overload called here, not in this method.
            return (await GetScanEngineAsync(scannerModel, ScannerSearchHints.DefaultSearchSettings));
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public event ScannerSearchEventDelegate ScannerSearch;

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void raise_ScannerSearch(object sender, ScannerSearchEventArgs e)
        {
            // The delegate is copied to a local first so an unsubscribe between the null check and
            // Invoke cannot cause a NullReferenceException.
            ScannerSearchEventDelegate eventHandlers = ScannerSearch;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(sender, e);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public event ScannerSearchEventDelegate ScannerFound;

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void raise_ScannerFound(object sender, ScannerSearchEventArgs e)
        {
            ScannerSearchEventDelegate eventHandlers = ScannerFound;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(sender, e);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public event ScannerSearchEventDelegate ScannerSearchComplete;

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected void raise_ScannerSearchComplete(object sender, ScannerSearchEventArgs e)
        {
            ScannerSearchEventDelegate eventHandlers = ScannerSearchComplete;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(sender, e);
            }
        }

        /// <summary>
        /// A whitelist: any other value, including a numeric cast outside the enum, throws
        /// ArgumentOutOfRangeException. Opscan16 passes here but has no serial path above.
        /// </summary>
        private void Validate(ScannerModel scannerModel)
        {
            switch (scannerModel)
            {
                case ScannerModel.Default:
                case ScannerModel.Opscan4:
                case ScannerModel.Opscan6:
                case ScannerModel.Opscan8:
                case ScannerModel.Opscan16:
                case ScannerModel.EzData:
                case ScannerModel.iNSIGHT4:
                case ScannerModel.iNSIGHT20:
                case ScannerModel.iNSIGHT700c:
                case ScannerModel.iNSIGHT1500c:
                case ScannerModel.iNSIGHT1900:
                case ScannerModel.iNSIGHT4ES:
                case ScannerModel.iNSIGHT4ES_OMR:
                case ScannerModel.iNSIGHT70:
                case ScannerModel.iNSIGHT150:
                    return;
            }
            throw new ArgumentOutOfRangeException("scannerModel", (object)scannerModel, "Prisma does not support this scanner at this time.");
        }


        #region cannot publish
        private ScanEngine GetScanEngineCore(Runtime.ScannerSearchHints scannerSearchHints, Runtime.ScannerModel scannerModel)
        {
            // Checked before ScanEngine.Create, so a non-STA caller fails without leaving an
            // engine to dispose.
            EnsureSTA();

            ScanEngine se = ScanEngine.Create();
            // Handlers are attached before FindAndConfigureScanner so that search events raised
            // during discovery reach this host.
            se.ScannerFound += OnScannerFound;
            se.ScannerSearch += OnScannerSearch;
            se.ScannerSearchComplete += OnScannerSearchComplete;
            se.FindAndConfigureScanner(scannerSearchHints, scannerModel);
            // Assigned only after FindAndConfigureScanner returns, so code running during the
            // search does not yet see this host's userData.
            se._userData = _UserData;
            return se;
        }
        private ScanEngine GetScanEngineCore()
        {
            return GetScanEngineCore(ScannerSearchHints.DefaultSearchSettings, ScannerModel.Default);
        }

        // Therefore.  Events are only raised in response to requests.  This means that events cannot by ignored because someone 
        // must wait for the request otherwise it is meaningless.  
        private void OnScannerFound(object sender, ScannerSearchEventArgs e)
        {
            // Re-raised with this host as sender, not the engine. Host subscribers never receive
            // the engine itself through the sender argument.
            ScannerSearchEventDelegate eventHandlers = ScannerFound;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(this, e);
            }
        }

        private void OnScannerSearch(object sender, ScannerSearchEventArgs e)
        {
            ScannerSearchEventDelegate eventHandlers = ScannerSearch;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(this, e);
            }
        }

        private void OnScannerSearchComplete(object sender, ScannerSearchEventArgs e)
        {
            ScannerSearchEventDelegate eventHandlers = ScannerSearchComplete;
            if (eventHandlers != null)
            {
                eventHandlers.Invoke(this, e);
            }
        }
        #endregion

        #region Private Fields
        private object _UserData;

        //Do not dispose of this object instance directly as a GC will occur and freeze this object when it's not ready.
        ScanEngine _ScanEnginePendingAwait;

        /// <summary>
        /// An engine is disposed here only while it is still pending. A completed engine belongs to
        /// the caller and is left alone.
        /// </summary>
        private void ReleasePendingScanEngine()
        {
            try
            {
                try
                {
                    ScanEngine seDW = _ScanEnginePendingAwait;
                    if (seDW != null)
                    {
                        if (seDW.IsPendingAwait())
                        {
                            try
                            {
                                if (_ScanEnginePendingAwait != null)
                                {
                                    _ScanEnginePendingAwait.Dispose();
                                }
                            }
                            finally
                            {
                                _ScanEnginePendingAwait = null;
                            }
                            // This throws out of Dispose, so a using block around the host
                            // surfaces it. The field is already cleared by the finally above.
                            throw new InvalidOperationException("ScanHost was disposed in the midst of discovering a scanner. Are you missing an await operator?");
                        }
                    }
                }
                finally
                {
                }
            }
            finally
            {

                // The outer finally resets this static flag on every path, including the throw
                // above.
                Engine._IsStandAlone = false;
            }
        }
        #endregion

    #region Discovery and Configuration Methods
        #region ScanHost instances do not publish the following members.
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static void EnsureSTA()
        {
            if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                throw new InvalidOperationException("All interaction with Prisma MUST take place from within a STA thread. Does your main method have the STAThread attribute?");
            }
        }
        #endregion
        #endregion  #Discover and ReFind
        #region Dispose and Finalize Pattern

        /// <summary>
        /// disposing == false does nothing; only an explicit Dispose releases the pending engine.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleasePendingScanEngine();
            }
        }
        #endregion

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
