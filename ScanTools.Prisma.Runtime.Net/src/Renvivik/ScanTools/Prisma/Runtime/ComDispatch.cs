using System;
using System.Reflection;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Late binding to the COM engine and its event data by member name, as IDispatch binds them: a
    /// property the object lacks reads as null or 0, a method call's own exception is rethrown.
    /// The members the runtime binds:
    /// engine (ScanEngine.ComEngineClass): Advise(sink), Unadvise(sink), FindScanner(int model, string port),
    ///   Scan(string app, string scoreProfile, string editProfile, string conversionProfile, IntPtr window, int stopAfterDocuments);
    /// search event data: Found, Model, DisplayName, HasPrinter, HasSelectStacker, HasSecondarySelectStacker, HasBarcodeReader;
    /// scan event data: ApplicationFile, ScoreProfileFile, EditProfileFile, ConversionProfileFile, DataFile, SerialNumber,
    ///   SlkRecord, DocumentName, SheetNumber, ErrorCode, KernelMessage, Button, Message, Error; SetStacker(int),
    ///   SetPrintString(string), RejectDocument(), CancelDocument(), EndSession(event, message),
    ///   RaiseScanError(event, message, recovery), ResolveScanError(action).
    /// A session that ends with a message (EndSession) or an error reaches the host through _ServerMessageBox
    /// (Message, Error), raised before _SessionComplete.
    /// </summary>
    internal static class ComDispatch
    {
        internal static T Get<T>(object comObject, string name)
        {
            object value = comObject?.GetType().GetProperty(name)?.GetValue(comObject);
            return value == null ? default(T) : (T)value;
        }

        internal static object Call(object comObject, string name, params object[] values)
        {
            if (comObject == null)
                throw new InvalidOperationException(@"Invalid call context.");
            try
            {
                return comObject.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, comObject, values);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
