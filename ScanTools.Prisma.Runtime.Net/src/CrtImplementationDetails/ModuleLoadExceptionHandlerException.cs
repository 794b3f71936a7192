/*
 * An exception that carries two failures at once: the usual inner exception and a second, nested
 * one kept in its own property. ToString prints both in separate marked sections. The
 * serialization constructor and GetObjectData restore and store the nested exception under one
 * shared key, next to the base class data.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails;

[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	/// <summary>
	/// The four placeholders are, in order, the type name, the message, the inner exception text
	/// and the nested exception text.
	/// </summary>
	private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	private Exception _nestedException;

	public Exception NestedException
	{
		get
		{
			return _nestedException;
		}
		set
		{
			_nestedException = value;
		}
	}
	protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
		// The key must match the one written in GetObjectData, or the nested exception is not
		// found when the object is rebuilt.
		NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
	}

	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
		: base(message, innerException)
	{
		NestedException = nestedException;
	}

	public override string ToString()
	{
		// If the inner or nested exception is missing, its section is left empty rather than
		// causing a failure.
		string innerText = InnerException != null ? InnerException.ToString() : string.Empty;
		string nestedText = NestedException != null ? NestedException.ToString() : string.Empty;
		return string.Format(formatString, GetType(), Message ?? string.Empty, innerText ?? string.Empty, nestedText ?? string.Empty);
	}

	[SecurityCritical]
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
	{
		base.GetObjectData(info, context);
		info.AddValue("NestedException", NestedException, typeof(Exception));
	}
}
