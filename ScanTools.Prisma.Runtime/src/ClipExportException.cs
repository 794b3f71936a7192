using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Renvivik.ScanTools.Prisma.Runtime
{
	/// <summary>
	///     This exception is thrown when a clip export fails.
	/// </summary>
	[Serializable]
	public sealed class ClipExportException : Exception
	{
		/// <summary>
		/// Deserialization needs this constructor. It restores only the base Exception data,
		/// because no GetObjectData override writes the properties below, so State, SerialNumber,
		/// Id, ClipRenderOptions, TargetFile and CacheFile come back as their defaults.
		/// </summary>
		private ClipExportException( SerializationInfo serializationInfo, StreamingContext streamingContext ) : base( serializationInfo, streamingContext )
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ClipExportException" /> class.
		/// </summary>
		public ClipExportException()
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ClipExportException" /> class with a specified error message.
		/// </summary>
		/// <param name="message">
		///     A <see cref="string" /> that describes the error. The content of message is intended
		///     to be understood by humans. The caller of this constructor is required to ensure that this string has been
		///     localized for the current system culture.
		/// </param>
		public ClipExportException( string message ) : base( message )
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="ClipExportException" /> class with a specified error message and a
		///     reference to the inner exception that is the cause of this
		///     exception.
		/// </summary>
		/// <param name="message">
		///     A <see cref="string" /> that describes the error. The content of message is intended
		///     to be understood by humans. The caller of this constructor is required to ensure that this string has been
		///     localized for the current system culture.
		/// </param>
		/// <param name="innerException">
		///     The exception that is the cause of the current exception. If the innerException
		///     parameter is not a null reference, the current exception is raised in a catch block that handles the inner
		///     exception.
		/// </param>
		public ClipExportException( string message, Exception innerException ) : base( message, innerException )
		{
		}

		/// <summary>
		/// clipExportItem must not be null, since its members are read directly. CacheFile is not
		/// copied here and stays null unless it is set through its internal setter.
		/// </summary>
		internal ClipExportException( string message, ClipExportItem clipExportItem ) : this( message )
		{
			ClipRenderOptions = clipExportItem.ClipRenderOptions;
			TargetFile = clipExportItem.TargetFile;
			Id = clipExportItem.Id;
			SerialNumber = clipExportItem.SerialNumber;
			// State is read when the exception is built, so it shows the export's state at the
			// point of failure.
			State = clipExportItem.State;
		}

		/// <summary>
		///     The state of the clip export when the exception was thrown.
		/// </summary>
		public ClipExportState State { get; internal set; }

		/// <summary>
		///     The cache file that was used as the source for the export.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string CacheFile { get; internal set; }

		/// <summary>
		///     The serial number of the export.
		/// </summary>
		public int SerialNumber { get; internal set; }

		/// <summary>
		///     The ID of the export.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public long Id { get; internal set; }

		/// <summary>
		///     The clip render options used for the failed export.
		/// </summary>
		public ClipRenderOptions ClipRenderOptions { get; internal set; }

		/// <summary>
		///     The target file for the failed export.
		/// </summary>
		public string TargetFile { get; internal set; }
	}
}
