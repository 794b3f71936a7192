using System;
using System.Runtime.Serialization;

namespace CrtImplementationDetails;

/// <summary>A failure while the module starts up; ModuleLoadExceptionHandlerException adds the nested exception.</summary>
[Serializable]
internal class ModuleLoadException : Exception
{
	protected ModuleLoadException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public ModuleLoadException(string message, Exception innerException)
		: base(message, innerException)
	{
	}
}
