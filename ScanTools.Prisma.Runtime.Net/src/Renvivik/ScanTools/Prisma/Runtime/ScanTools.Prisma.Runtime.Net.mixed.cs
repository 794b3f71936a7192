/*
 * Turns event callbacks from an external scan-scoring host into .NET events, and builds localized
 * scan error objects from error codes. The host must call _SessionInit first: it creates the
 * ScoreEventArgs that every later handler reads from the engine's single shared field. Each
 * handler wraps its work in a scope object that stamps the event id onto those arguments and sets
 * it back to NotInEvent on exit. Handler exceptions go back to the host through
 * ConvertToCOMException. The error factory looks up message and recovery text per code from three
 * culture-bound resource managers, and a fixed list of ten codes decides the recovery flag.
 */
namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Main object for receiving score events from ScanTools.</summary>
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class ScoreEngine : global::Renvivik.ScanTools.Prisma.Runtime.Engine, global::Renvivik.ScanTools.Prisma.Runtime.IScoreEvents
    {
        /// <summary>
        /// Backing delegates for the five public events, one per event. Each is null until a
        /// handler subscribes and returns to null once the last handler is removed.
        /// </summary>
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @__SessionInit;
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @__SessionComplete;
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @__DocEntry;
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @__DocExit;
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @__ServerMessageBox;
        
        public event global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @SessionInit
        {
            // Synchronized takes a lock on this engine instance, so concurrent add and remove
            // calls cannot lose each other's updates to the backing field. The same holds for
            // every accessor below.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine builds a new invocation list and does not change the old one.
                // The field is swapped to the new list, so a raise already in progress keeps its
                // own copy.
                this.@__SessionInit = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Combine(this.@__SessionInit, @value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops the last matching handler and returns null when the list
                // becomes empty. Removing a handler that was never added leaves the list
                // unchanged.
                this.@__SessionInit = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Remove(this.@__SessionInit, @value);
            }
        }
        
        /// <summary>
        /// Reads the backing field once into a local and calls that copy. A remove on another
        /// thread between the null check and the call therefore cannot cause a null dereference.
        /// With no subscribers the raise does nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_SessionInit(object sender, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs e)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate event_ = this.@__SessionInit;
            if (event_ != null) event_((object)@sender, @e);
        }
        
        /// <summary>
        /// Same add/remove/raise pattern as SessionInit, backed by __SessionComplete.
        /// </summary>
        public event global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @SessionComplete
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.@__SessionComplete = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Combine(this.@__SessionComplete, @value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.@__SessionComplete = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Remove(this.@__SessionComplete, @value);
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_SessionComplete(object sender, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs e)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate event_ = this.@__SessionComplete;
            if (event_ != null) event_((object)@sender, @e);
        }
        
        /// <summary>
        /// Same pattern, backed by __DocEntry. Handlers run after the arguments' connection and
        /// document state have been closed and reopened.
        /// </summary>
        public event global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @DocEntry
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.@__DocEntry = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Combine(this.@__DocEntry, @value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.@__DocEntry = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Remove(this.@__DocEntry, @value);
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_DocEntry(object sender, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs e)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate event_ = this.@__DocEntry;
            if (event_ != null) event_((object)@sender, @e);
        }
        
        /// <summary>
        /// Same pattern, backed by __DocExit. The engine does no work on the arguments before
        /// raising it.
        /// </summary>
        public event global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @DocExit
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.@__DocExit = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Combine(this.@__DocExit, @value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.@__DocExit = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Remove(this.@__DocExit, @value);
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_DocExit(object sender, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs e)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate event_ = this.@__DocExit;
            if (event_ != null) event_((object)@sender, @e);
        }
        
        /// <summary>
        /// Same pattern, backed by __ServerMessageBox, raised with the shared arguments and no
        /// extra work.
        /// </summary>
        public event global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate @ServerMessageBox
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.@__ServerMessageBox = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Combine(this.@__ServerMessageBox, @value);
            }

            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.@__ServerMessageBox = (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate)global::System.Delegate.Remove(this.@__ServerMessageBox, @value);
            }
        }
        
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_ServerMessageBox(object sender, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs e)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventDelegate event_ = this.@__ServerMessageBox;
            if (event_ != null) event_((object)@sender, @e);
        }

        // Private Variables
        private global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs _ScoreEventArgs;

        /// <summary>
        /// Gives the base Engine the native document context of the current arguments. It is a null
        /// pointer until _SessionInit has stored a ScoreEventArgs instance.
        /// </summary>
        internal override unsafe global::Renvivik.ScanTools.Prisma.Runtime.IDocumentContext* DocContext { get { return _ScoreEventArgs == null ? null : _ScoreEventArgs.DocumentContext; } }

        /// <summary>
        /// Releases the shared arguments if a session ever created them. It is called only from the
        /// disposing branch of Dispose.
        /// </summary>
        private void __Free__()
        {
            // The cast to IDisposable calls Dispose through the interface. The field keeps its
            // reference afterwards, so DocContext would still read the disposed object.
            if (_ScoreEventArgs != null) ((global::System.IDisposable)_ScoreEventArgs).Dispose();
        }

        /// <summary>Method called when the scan session begins. Opens the clip file and the connection, then invokes the SessionInit .NET event.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void _SessionInit(object args)
        {
            // Unlike the other handlers, the scope is created inside the try. Any failure,
            // including one from the scope constructor, is converted by ConvertToCOMException.
            try
            {
                // Each session start builds fresh arguments from the host's raw args object. Every
                // later handler uses these until the next _SessionInit replaces them.
                global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs tEventArgs = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs(args);
                this._ScoreEventArgs = tEventArgs;

                // From here until the using block ends, the arguments carry EventId SessionInit.
                // The scope resets it to NotInEvent before the catch clause runs.
                using (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope eventScope = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope(this._ScoreEventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.SessionInit))
                {
                    // The clip file and the connection are opened before subscribers are raised,
                    // so SessionInit handlers find both ready. If either call throws, the event is
                    // not raised.
                    this._ScoreEventArgs.OpenClipFile();
                    this._ScoreEventArgs.OpenConnection();
                    this.raise_SessionInit(this, this._ScoreEventArgs);
                }
            }
            catch (global::System.Exception ex)
            {
                // Wraps the failure under the event name and throws it, so the host receives the
                // converted exception instead of the raw .NET one.
                throw this.ConvertToCOMException(@"SessionInit", ex);
            }
        }

        /// <summary>Method called when the scan session ends. Closes the document and the connection, then invokes the SessionComplete .NET event.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void _SessionComplete(object args)
        {
            // The using sits outside the try. If _SessionInit never ran, the scope constructor
            // throws InternalException, and that exception does not pass through
            // ConvertToCOMException.
            using (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope eventScope = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope(this._ScoreEventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.SessionComplete))
            try
            {
                // Close runs before CloseConnection, and both run before subscribers are raised.
                // SessionComplete handlers therefore see arguments that are already closed.
                this._ScoreEventArgs.Close();
                this._ScoreEventArgs.CloseConnection();
                this.raise_SessionComplete(this, this._ScoreEventArgs);
            }
            catch (global::System.Exception ex)
            {
                throw this.ConvertToCOMException(@"SessionComplete", ex);
            }
        }

        /// <summary>Method called when a document is entered. Reopens the connection and the event arguments, then invokes the DocEntry .NET event.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void _DocEntry(object args)
        {
            // Uses the arguments created by _SessionInit. Without them, the InternalException from
            // the scope escapes unconverted, because the try lies inside the using.
            using (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope eventScope = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope(this._ScoreEventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.DocEntry))
            try
            {
                // The connection is closed and reopened, then the arguments themselves are closed
                // and reopened. Only then are DocEntry subscribers raised. Reordering these calls
                // changes what state handlers see on entry.
                this._ScoreEventArgs.CloseConnection();
                this._ScoreEventArgs.OpenConnection();
                this._ScoreEventArgs.Close();
                this._ScoreEventArgs.Open();

                // Raised only after all four calls above succeed. A failure in any of them skips
                // the event and is reported under the DocEntry name.
                this.raise_DocEntry(this, this._ScoreEventArgs);
            }
            catch (global::System.Exception ex)
            {
                throw this.ConvertToCOMException(@"DocEntry", ex);
            }
        }

        /// <summary>Method called when a document is exited. Invokes the DocExit .NET event.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void _DocExit(object args)
        {
            // The scope keeps EventId at DocExit while handlers run. The catch rethrows the
            // converted exception before the scope is disposed and resets the id.
            using (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope eventScope = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope(this._ScoreEventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.DocExit))
            {
                try
                {
                    // No open or close work is done here, so DocExit handlers see whatever state
                    // DocEntry and any later calls left on the arguments.
                    this.raise_DocExit(this, this._ScoreEventArgs);
                }
                catch (global::System.Exception ex)
                {
                    throw this.ConvertToCOMException(@"DocExit", ex);
                }
            }
        }

        /// <summary>Method called when the server shows a message. Invokes the ServerMessageBox .NET event.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public void _ServerMessageBox(object args)
        {
            // Same structure as _DocExit: the scope wraps a try whose catch converts handler
            // exceptions under the ServerMessageBox name.
            using (global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope eventScope = new global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventScope(this._ScoreEventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.ServerMessageBox))
            {
                try
                {
                    // The same shared arguments instance is passed, with EventId set to
                    // ServerMessageBox for the duration of the call.
                    this.raise_ServerMessageBox(this, this._ScoreEventArgs);
                }
                catch (global::System.Exception ex)
                {
                    throw this.ConvertToCOMException(@"ServerMessageBox", ex);
                }
            }
        }

        /// <summary>
        /// The attribute lets this method handle process corrupted state exceptions on runtimes
        /// that honour it. The override is sealed, so every disposal of this engine follows this
        /// path.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(bool disposing)
        {
            // Only an explicit Dispose touches the managed arguments object. The finalizer path
            // skips it, because it may already have been finalized.
            if (disposing)
            {
                // The finally makes sure base.Dispose(true) still runs if disposing the arguments
                // throws. That exception then continues after the base cleanup.
                try
                {
                    this.__Free__();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path lets only the base class release its own resources.
                base.Dispose(false);
            }
        }
    }
}
namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Helper object to modify an event ID as we go through our event handler.</summary>
    internal class ScanEventScope : global::System.IDisposable
    {
        /// <summary>
        /// The arguments whose EventId this scope sets on construction and overwrites on dispose.
        /// The constructor rejects null.
        /// </summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanEventArgs eventArgs;
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanEventId eventId;
        /// <summary>
        /// The value written back on dispose. It is always NotInEvent, not the id the arguments
        /// held before, so a scope nested inside another leaves NotInEvent behind instead of the
        /// outer id.
        /// </summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanEventId nextEventId;

        /// <summary>
        /// Stamps the given event id onto the arguments at construction. Use it in a using block so
        /// the id is reset when the handler leaves, whether normally or by exception.
        /// </summary>
        public ScanEventScope(global::Renvivik.ScanTools.Prisma.Runtime.ScanEventArgs _eventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScanEventId _eventId)
        {
            eventArgs = _eventArgs;
            eventId = _eventId;
            nextEventId = global::Renvivik.ScanTools.Prisma.Runtime.ScanEventId.NotInEvent;
            string eventName = eventId.ToString();

            // The null check comes before any write to eventArgs, and the exception carries the
            // event name, which is computed first for that reason.
            if (eventArgs == null) throw new global::Renvivik.ScanTools.Prisma.Runtime.InternalException(eventName, new global::System.ArgumentNullException(@"tEventArgs"));
            // Set only after the null check has passed. A rejected scope therefore changes
            // nothing.
            eventArgs.EventId = eventId;
            // Marks this scope as reachable up to this point in the constructor.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes nextEventId, always NotInEvent, back onto the arguments.
        /// </summary>
        private void RestoreEventId()
        {
            eventArgs.EventId = nextEventId;
        }

        /// <summary>
        /// Only the explicit Dispose path resets the id. With disposing false, the arguments are
        /// not touched.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) this.RestoreEventId();
        }

        /// <summary>
        /// Resets the id and suppresses finalization of this scope. A second call just writes
        /// NotInEvent again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Factory class to create ScanErrors based on an error code.</summary>
    public class ScanErrorFactory
    {
        // Private Variables
        private global::ScanToolsLink.ResourceManager<global::ScanToolsLink.MiscResource> miscResources;

        /// <summary>
        /// Localized texts keyed by ScanErrorCode, used for each error's main message. Some of
        /// these texts are format strings filled with error-specific values.
        /// </summary>
        private global::ScanToolsLink.ResourceManager<global::ScanToolsLink.ScanErrors> errorMessages;

        /// <summary>
        /// Localized recovery texts keyed by ScanErrorCode. This includes the
        /// ReturnSheetsToInputHopper template that other instructions get appended with.
        /// </summary>
        private global::ScanToolsLink.ResourceManager<global::ScanToolsLink.RecoveryInstructions> recoveryInstructions;

        /// <summary>Initializes a new instance of the <see cref="ScanErrorFactory"/> class, using the default UI culture.</summary>
        public ScanErrorFactory() : this(global::System.Threading.Thread.CurrentThread.CurrentUICulture)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ScanErrorFactory"/> class.</summary>
        /// <param name="uiCulture">The user interface culture for which to return error messages.</param>
        public ScanErrorFactory(global::System.Globalization.CultureInfo uiCulture)
        {
            // All three resource managers are bound to the same culture, so messages, recovery
            // texts and misc names come back in one language. The parameterless constructor
            // captures the calling thread's UI culture once, at construction.
            this.miscResources = new global::ScanToolsLink.ResourceManager<global::ScanToolsLink.MiscResource>(uiCulture);
            this.errorMessages = new global::ScanToolsLink.ResourceManager<global::ScanToolsLink.ScanErrors>(uiCulture);
            this.recoveryInstructions = new global::ScanToolsLink.ResourceManager<global::ScanToolsLink.RecoveryInstructions>(uiCulture);
        }

        /// <summary>Returns a list of all possible tools errors and their recovery strings.</summary>
        public global::System.Collections.Generic.IList<global::System.Tuple<global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode, string, string>> EnumerateErrorsAndRecovery()
        {
            // Walks every integer from 2000 through 99995 and keeps only the values that are named
            // ScanErrorCode members.
            int n;
            global::System.Collections.Generic.List<global::System.Tuple<global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode, string, string>> result = new global::System.Collections.Generic.List<global::System.Tuple<global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode, string, string>>();
            n = ((int)2000);
            do
            {
                // Enum.ToString returns the plain decimal digits when a value has no named member.
                // For example, a value with no name turns into its own digits, and the comparison
                // below then skips it.
                string t = ((global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode) n).ToString();
                int x = (int)n;
                if (t != (x).ToString())
                {
                    // Each named code gets its message and recovery text from GetErrorInfo. The
                    // list follows ascending numeric order.
                    result.Add(this.GetErrorInfo(((global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode) n)));
                }

                n = ((n) + (1));
            }
            while (n < 99996);

            return result;
        }

        /// <summary>Returns a tuple containing an error code and its message.</summary>
        public global::System.Tuple<global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode, string, string> GetErrorInfo(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code)
        {
            bool hasRecovery;
            // The message lookup always passes true as the flag. Only the recovery lookup below
            // varies it.
            string errorMessage = this.errorMessages.GetString(code, true);

            // The same ten codes give false in every switch of this class. Changing the list means
            // changing each copy, including both IsRecoveryStringRequired overloads, or the
            // methods will disagree.
            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // The flag passed is the result of the switch above: false for the ten listed codes,
            // true for every other code.
            string recovery = this.recoveryInstructions.GetString(code, hasRecovery);
            return new global::System.Tuple<global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode, string, string>(code, errorMessage, recovery);
        }

        /// <summary>Method to create and return a generic ScanError with only predetermined additional information provided.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeScanError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, string kernelMessage, int returnSheetsToInputHopper, global::Renvivik.ScanTools.Prisma.ApplicationDefinition.Stacker fromOutputStacker)
        {
            bool hasRecovery;
            string instructions;

            string returnSheets;

            // A count of zero adds no return-sheets sentence. Any other value, including a
            // negative one, is formatted into the template.
            if (returnSheetsToInputHopper == 0)
            {
                returnSheets = string.Empty;
            }
            else
            {
                // The ReturnSheetsToInputHopper template gets the count as {0} and the stacker's
                // localized name as {1}. For example, 2 and a stacker fill in "2" and that
                // stacker's name.
                returnSheets = string.Format(this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ReturnSheetsToInputHopper, true), returnSheetsToInputHopper, this.miscResources.GetString(fromOutputStacker, true));
            }

            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // The base instructions for the code, looked up with the same recovery flag rule as
            // GetErrorInfo.
            instructions = this.recoveryInstructions.GetString(code, hasRecovery);

            // Appends the sheets sentence after one space only when it has visible text. A zero
            // count leaves the instructions unchanged, as does a template that comes back blank.
            if (!string.IsNullOrWhiteSpace(returnSheets))
            {
                instructions = string.Format(@"{0} {1}", instructions, returnSheets);
            }

            // The error message ignores the sheets count. Only the instructions carry the
            // return-sheets text.
            return new global::Renvivik.ScanTools.Prisma.Runtime.ScanError(code, this.errorMessages.GetString(code, true), instructions, kernelMessage);
        }

        /// <summary>Method to create and return a generic ScanError with only predetermined additional information provided.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeScanError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, string kernelMessage)
        {
            bool hasRecovery; 

            // Same ten-code rule as GetErrorInfo, with the host's kernel message passed through
            // unchanged.
            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            return new global::Renvivik.ScanTools.Prisma.Runtime.ScanError(code, this.errorMessages.GetString(code, true), this.recoveryInstructions.GetString(code, hasRecovery), kernelMessage);
        }

        /// <summary>Method to create and return a generic ScanError with no additional information provided.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeScanError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code)
        {
            bool hasRecovery; 

            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // Same as the two-argument overload, except that the kernel message is string.Empty
            // rather than null.
            return new global::Renvivik.ScanTools.Prisma.Runtime.ScanError(code, this.errorMessages.GetString(code, true), this.recoveryInstructions.GetString(code, hasRecovery), string.Empty);
        }

        /// <summary>Returns a Boolean value indicating whether a recovery string is required for the specified error.</summary>
        /// <param name="scanError">The error for which to check for a recovery string requirement.</param>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static bool IsRecoveryStringRequired(global::Renvivik.ScanTools.Prisma.Runtime.ScanError scanError)
        {
            // A null error counts as needing no recovery string, and the method returns before
            // Code is read.
            if (scanError == null) return false;
            bool hasRecovery;

            switch (scanError.Code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            return hasRecovery;
        }

        /// <summary>Returns a Boolean value indicating whether a recovery string is required for the specified error.</summary>
        /// <param name="code">The error for which to check for a recovery string requirement.</param>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        internal static bool IsRecoveryStringRequired(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code)
        {
            // Returns the switch result directly. This gives the same answer as the ScanError
            // overload for a non-null error with this code.
            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>Method to create and return a JamError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeJamError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, global::Renvivik.ScanTools.Prisma.Runtime.JamLocation jamLocation, global::Renvivik.ScanTools.Prisma.Runtime.JamEvent jamEvent, string kernelMessage)
        {
            bool hasRecovery;

            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // Builds a JamError that carries the jam location and event next to the looked-up
            // message and recovery texts. The recovery flag follows the same ten-code rule.
            return new global::Renvivik.ScanTools.Prisma.Runtime.JamError(code, jamLocation, jamEvent, this.errorMessages.GetString(code, true), this.recoveryInstructions.GetString(code, hasRecovery), kernelMessage);
        }

        /// <summary>
        /// Builds a LithoMismatchError from the expected and actual litho codes. When more than one
        /// sheet is unprocessed, it adds a return-sheets sentence to the LithoCodeMismatch recovery
        /// text.
        /// </summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeLithoMismatchError(string expectedLithoCode, string actualLithoCode, string kernelMessage, int unprocessedSheetCount, global::Renvivik.ScanTools.Prisma.ApplicationDefinition.Stacker fromOutputStacker)
        {
            // Counts of one or less skip the extra sentence and take the plain return at the end.
            if (unprocessedSheetCount > 1)
            {
                string returnSheets;

                // One sheet is left out of the count the operator is asked to return. For example,
                // 3 unprocessed sheets produce a request to return 2.
                unprocessedSheetCount--;
                if (unprocessedSheetCount == 0)
                {
                    returnSheets = string.Empty;
                }
                else
                {
                    // Same template as in MakeScanError: the reduced count is {0} and the
                    // stacker's localized name is {1}.
                    returnSheets = string.Format(this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ReturnSheetsToInputHopper, true), unprocessedSheetCount, this.miscResources.GetString(fromOutputStacker, true));
                }

                string instructions = this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.LithoCodeMismatch, true);

                if (!string.IsNullOrWhiteSpace(returnSheets))
                {
                    // Adds the sheets sentence after the litho recovery text, separated by one
                    // space.
                    instructions = string.Format(@"{0} {1}", instructions, returnSheets);
                }

                return new global::Renvivik.ScanTools.Prisma.Runtime.LithoMismatchError(expectedLithoCode, actualLithoCode, this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.LithoCodeMismatch, true), instructions, kernelMessage);
            }

            // The litho codes are stored on the error object but not formatted into its message
            // text.
            return new global::Renvivik.ScanTools.Prisma.Runtime.LithoMismatchError(expectedLithoCode, actualLithoCode, this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.LithoCodeMismatch, true), this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.LithoCodeMismatch, true), kernelMessage);
        }

        /// <summary>Method to create and return a TimingMarkCountError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeTimingMarkCountError(global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet sideOfSheet, int count, string kernelMessage)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code;

            // Chooses the code from the side of the sheet: Front gives
            // InvalidLeadingTimingMarkCount.
            switch (sideOfSheet)
            {
                case global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet.Front:
                    code = global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.InvalidLeadingTimingMarkCount;
                    break;
                // The default label shares Back's branch, so any value other than Front gives
                // InvalidTrailingTimingMarkCount.
                default:
                case global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet.Back:
                    code = global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.InvalidTrailingTimingMarkCount;
                    break;
            }

            // The count is inserted as {0} into the chosen message. The recovery lookup always
            // passes true here, without the ten-code switch.
            return new global::Renvivik.ScanTools.Prisma.Runtime.TimingMarkCountError(code, sideOfSheet, count, string.Format(this.errorMessages.GetString(code, true), count), this.recoveryInstructions.GetString(code, true), kernelMessage);
        }

        /// <summary>Method to create and return a SkewError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeSkewError(string kernelMessage)
        {
            // string.Format is called with no arguments, so the SheetSkewed message is used as its
            // text stands.
            return new global::Renvivik.ScanTools.Prisma.Runtime.SkewError(string.Format(this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.SheetSkewed, true)), this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.SheetSkewed, true), kernelMessage);
        }

        /// <summary>Method to create and return a TimingTrackSkewError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeTimingTrackSkewError(int frontSkew, int backSkew, string kernelMessage)
        {
            // The front skew fills {0} and the back skew fills {1} in the TimingTrackSkew message.
            // Both values are also kept on the error object.
            return new global::Renvivik.ScanTools.Prisma.Runtime.TimingTrackSkewError(frontSkew, backSkew, string.Format(this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.TimingTrackSkew, true), frontSkew, backSkew), this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.TimingTrackSkew, true), kernelMessage);
        }

        /// <summary>Method to create and return a SheetEdgeError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeSheetEdgeError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, string kernelMessage)
        {
            bool hasRecovery;

            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // Identical to the two-argument MakeScanError, except that the result is a
            // SheetEdgeError.
            return new global::Renvivik.ScanTools.Prisma.Runtime.SheetEdgeError(code, this.errorMessages.GetString(code, true), this.recoveryInstructions.GetString(code, hasRecovery), kernelMessage);
        }

        /// <summary>Method to create and return a ThicknessRangeError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeThicknessRangeError(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code, int mils, int scannerCounts, int maxAllowedScannerCounts, string kernelMessage)
        {
            bool hasRecovery;

            switch (code)
            {
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.UserError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerNotReady:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.HardwareBarCodeReaderError:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ImageCapture:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.PicturePerfectSensorJam:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamFrontPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamBackPicturePerfectSensor:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerCoverOpen:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.ScannerOffline:
                case global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.JamPicturePerfectSensor:
                    hasRecovery = false;
                    break;
                default:
                    hasRecovery = true;
                    break;
            }

            // Fills the message with mils as {0}, scanner counts as {1} and the maximum allowed
            // counts as {2}. All three values are also stored on the error.
            return new global::Renvivik.ScanTools.Prisma.Runtime.ThicknessRangeError(code, mils, scannerCounts, maxAllowedScannerCounts, string.Format(this.errorMessages.GetString(code, true), mils, scannerCounts, maxAllowedScannerCounts), this.recoveryInstructions.GetString(code, hasRecovery), kernelMessage);
        }

        /// <summary>Method to create and return a ImageQualityError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeImageQualityError(global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet sideOfSheet, global::Renvivik.ScanTools.Prisma.Runtime.ImageQualityCheck imageQualityCheck, string kernelMessage)
        {
            global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode code;

            // Front gives FrontImageQualityCheck. Back and any other value give
            // BackImageQualityCheck, by the same fall-through as the timing mark method.
            switch (sideOfSheet)
            {
                case global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet.Front:
                    code = global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.FrontImageQualityCheck;
                    break;
                default:
                case global::Renvivik.ScanTools.Prisma.ApplicationDefinition.SideOfSheet.Back:
                    code = global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.BackImageQualityCheck;
                    break;
            }

            // The localized name of the failed check fills {0} in the side-specific message. The
            // recovery flag is always true.
            return new global::Renvivik.ScanTools.Prisma.Runtime.ImageQualityError(code, sideOfSheet, imageQualityCheck, string.Format(this.errorMessages.GetString(code, true), this.miscResources.GetString(imageQualityCheck, true)), this.recoveryInstructions.GetString(code, true), kernelMessage);
        }

        /// <summary>Method to create and return a CommunicationsError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeCommunicationsError(global::Renvivik.ScanTools.Prisma.Runtime.CommError commError, string kernelMessage)
        {
            // The localized name of the communication error fills {0} in the Communications
            // message. The code is fixed, so the recovery text is the same for every commError.
            return new global::Renvivik.ScanTools.Prisma.Runtime.CommunicationsError(commError, string.Format(this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.Communications, true), this.miscResources.GetString(commError, true)), this.recoveryInstructions.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.Communications, true), kernelMessage);
        }

        /// <summary>Method to create and return an EditFailure.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeEditFailure(global::System.Collections.Generic.IList<global::Renvivik.ScanTools.Prisma.Runtime.EditError> editErrors, string kernelMessage)
        {
            // Passes false as the message lookup flag, unlike every other lookup in this class. No
            // recovery text is looked up; the individual edit errors travel inside the
            // EditFailure.
            return new global::Renvivik.ScanTools.Prisma.Runtime.EditFailure(editErrors, this.errorMessages.GetString(global::Renvivik.ScanTools.Prisma.Runtime.ScanErrorCode.EditFailure, false), kernelMessage);
        }

        /// <summary>Method to create and return a UserError.</summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScanError MakeUserError(string message, string recovery)
        {
            // No resource lookup happens here. The caller supplies both texts, already localized.
            return new global::Renvivik.ScanTools.Prisma.Runtime.UserError(message, recovery);
        }
    }
}
namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Helper object to modify an event ID as we go through our event handler.</summary>
    internal class ScoreEventScope : global::System.IDisposable
    {
        /// <summary>
        /// The arguments whose EventId this scope sets on construction and resets on dispose. The
        /// constructor throws InternalException when they are null.
        /// </summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs eventArgs;
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId eventId;
        /// <summary>
        /// Always NotInEvent. Nested scopes do not restore an outer event's id.
        /// </summary>
        internal global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId nextEventId;

        /// <summary>
        /// Stamps the event id onto the shared ScoreEventArgs. Every ScoreEngine handler creates
        /// one of these in a using block around its work.
        /// </summary>
        public ScoreEventScope(global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventArgs _eventArgs, global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId _eventId)
        {
            eventArgs = _eventArgs;
            eventId = _eventId;
            nextEventId = global::Renvivik.ScanTools.Prisma.Runtime.ScoreEventId.NotInEvent;
            string eventName = eventId.ToString();

            // The null check comes before any write to eventArgs, and the exception carries the
            // event name, which is computed first for that reason.
            if (eventArgs == null) throw new global::Renvivik.ScanTools.Prisma.Runtime.InternalException(eventName, new global::System.ArgumentNullException(@"tEventArgs"));
            // Written only after the null check, so a failed construction leaves the arguments
            // unchanged.
            eventArgs.EventId = eventId;
            // Keeps this scope reachable until this call in the constructor.
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Writes NotInEvent back onto the arguments. After any handler leaves, EventId reads
        /// NotInEvent whatever it held before.
        /// </summary>
        private void RestoreEventId()
        {
            eventArgs.EventId = nextEventId;
        }

        /// <summary>
        /// Only explicit disposal resets the id. The using blocks in ScoreEngine always take this
        /// path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing) this.RestoreEventId();
        }

        /// <summary>
        /// Resets the id, then suppresses finalization. Calling it again just writes NotInEvent
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }
    }
}
namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Marks an assembly as an application extension, and tells users where they can go for more information about it.</summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=false)]
    public sealed class UserExtensionAttribute : global::System.Attribute
    {
        /// <summary>
        /// Set only by the constructor that takes a private bin path. It stays null with the other
        /// constructors.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public string PrivateBinPath;
        
        /// <summary>
        /// Set only by the constructor that takes a Boolean. It stays false with the other
        /// constructors, including the one given a bin path.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public bool GacDeployed;
        
        /// <summary>Notifies users where they can go for more information about the extension.</summary>
        public string InfoMessage = @"TODO: For support visit www.mycompany.com.";
        
        /// <summary>Notifies users where they can go for more information about this extension.</summary>
        /// <param name="infoMessage">Info message for the extension.</param>
        /// <param name="gacDeployed">True if the extension will be deployed in the Global Assembly Cache; False if it will be in a private bin path.</param>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UserExtensionAttribute(string infoMessage, bool gacDeployed)
        {
            // The InfoMessage field initializer runs before every constructor body, so this
            // assignment replaces the default text. Null is stored as given.
            this.InfoMessage = infoMessage;
            this.GacDeployed = gacDeployed;
        }
        
        /// <summary>Notifies users where they can go for more information about this extension.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UserExtensionAttribute(string infoMessage, string privateBinPath)
        {
            // Sets the bin path and leaves GacDeployed false. A single attribute therefore
            // describes either GAC or private-path deployment, not both.
            this.InfoMessage = infoMessage;
            this.PrivateBinPath = privateBinPath;
        }
        
        /// <summary>Notifies users where they can go for more information about this extension.</summary>
        public UserExtensionAttribute(string infoMessage)
        {
            // Only the message is replaced. GacDeployed stays false and PrivateBinPath stays null.
            this.InfoMessage = infoMessage;
        }
        
        /// <summary>Marks an assembly as an application extension with the default info message.</summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public UserExtensionAttribute()
        {
        }
    }
}
