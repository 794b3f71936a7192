using System;
using System.Runtime.Serialization;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
   /// <summary>
   /// An exception raised by the <see cref="ApplicationDefinition"/> class when an internal error occurs.
   /// </summary>
   [Serializable]
   public sealed class InternalException : Exception, IDisposable
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="InternalException"/> class with serialized data.
      /// </summary>
      /// <param name="serializationInfo">The <see cref="SerializationInfo"/> object that holds the serialized information
      /// about the exception being thrown.</param>
      /// <param name="streamingContext">The <see cref="StreamingContext"/> structure that details the context of the
      /// serialization.</param>
      InternalException(SerializationInfo serializationInfo, StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="InternalException"/> class with a specified error
      /// message and a reference to the inner exception that is the cause of this exception.
      /// </summary>
      /// <param name="message">The error message that explains the reason for the exception.</param>
      /// <param name="innerException">The exception that is the cause of the current exception, or a null
      /// reference if no inner exception is specified.</param>
      internal InternalException(string message, Exception innerException) : base(message, innerException) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="InternalException"/> class with a specified error
      /// message.
      /// </summary>
      /// <param name="message">The error message that explains the reason for the exception.</param>
      internal InternalException(string message) : base(message) { }

      /// <summary>
      /// Initializes a new instance of the <see cref="InternalException"/> class.
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public InternalException() { }

      /// <summary>
      /// Releases the managed resources used by this exception.
      /// </summary>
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
         // The false branch does nothing. Only the public Dispose calls this overload, and it
         // always passes true, so the managed step is reached only that way.
         if (disposing)
         {
            // ReleaseManagedResources has no statements, so disposing an InternalException leaves
            // its message, inner exception and serialized state unchanged.
            ReleaseManagedResources();
         }
      }

      /// <summary>
      /// Releases all resources used by this <see cref="InternalException"/>.
      /// </summary>
      public void Dispose()
      {
         // Cleanup runs first, so it is finished before the object is taken off finalization.
         Dispose(true);
         // This tells the runtime not to run a finalizer for this object. Calling Dispose a second
         // time just repeats both steps with no further effect.
         GC.SuppressFinalize(this);
      }
   }
}
