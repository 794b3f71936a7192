using System;
using System.Runtime.Serialization;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
   /// <summary>
   /// An exception raised by the <see cref="ApplicationDefinition"/> class when an internal error occurs.
   /// </summary>
   [Serializable]
   public sealed class ApplicationDefinitionException : Exception, IDisposable
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ApplicationDefinitionException"/> class with a specified error
      /// message and a reference to the inner exception that is the cause of this exception.
      /// </summary>
      /// <param name="message">The error message that explains the reason for the exception.</param>
      /// <param name="innerException">The exception that is the cause of the current exception, or a null
      /// reference if no inner exception is specified.</param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public ApplicationDefinitionException(string message, Exception innerException) : base(message, innerException) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="ApplicationDefinitionException"/> class with a specified error
      /// message.
      /// </summary>
      /// <param name="message">The error message that explains the reason for the exception.</param>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public ApplicationDefinitionException(string message) : base(message) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="ApplicationDefinitionException"/> class.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public ApplicationDefinitionException() { }

      /// <summary>
      /// Initializes a new instance of the <see cref="ApplicationDefinitionException"/> class with serialized data.
      /// </summary>
      /// <param name="serializationInfo">The <see cref="SerializationInfo"/> object that holds the serialized information
      /// about the exception being thrown.</param>
      /// <param name="streamingContext">The <see cref="StreamingContext"/> structure that details the context of the
      /// serialization.</param>
      private ApplicationDefinitionException(SerializationInfo serializationInfo, StreamingContext streamingContext)
         : base(serializationInfo, streamingContext) { }

      /// <summary>
      /// Releases the managed resources used by this exception.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      void ReleaseManagedResources()
      {
      }

      /// <summary>
      /// Releases the unmanaged resources used by this exception and optionally releases the managed resources.
      /// </summary>
      /// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; otherwise, <c>false</c>
      /// to release only unmanaged resources.</param>
      protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
      {
         // Because the class is sealed, this protected overload cannot be overridden and is
         // reachable only from inside the class. The one caller shown passes true, so the false
         // path never runs.
         if (disposing)
         {
            // The managed step has an empty body, so disposing leaves Message, InnerException and
            // any serialized data exactly as they were.
            ReleaseManagedResources();
         }
      }

      /// <summary>
      /// Releases all resources used by this <see cref="ApplicationDefinitionException"/>.
      /// </summary>
      public void Dispose()
      {
         // Disposal does not depend on how the exception was built. Any of the four constructors,
         // including the serialization one, leaves the object ready for this call.
         Dispose(true);
         // The runtime is told not to finalize this object after cleanup has run. Repeated Dispose
         // calls only repeat this.
         GC.SuppressFinalize(this);
      }
   }
}
