/*
 * Holds the format strings used to build the description text. The Yes and No words aside, each
 * string starts with a tab and takes one argument.
 */
namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Properties
{
	/// <summary>
	/// Text of the output-format descriptions.
	/// </summary>
	internal static class Resources
	{
		internal const string Yes = "Yes";
		internal const string No = "No";
		internal const string ODE_OutFormat_CharSet = "\tCharacter set: {0}";
		/// <summary>
		/// OutputFormat fills this with FriendlyDelimiter's result, for example "CR/LF".
		/// </summary>
		internal const string ODE_OutFormat_RecDelimiter = "\tRecord delimiter: {0}";
		internal const string ODE_OutFormat_SerialNumbering = "\tSerial numbering: {0}";
		internal const string ODE_OutFormat_SelectOnFlag = "\tSelect on flag: {0}";
		internal const string ODE_OutFormat_InputMultiple = "\tInput multiple: {0}";
		internal const string ODE_OutFormat_OutputMultiple = "\tOutput multiple: {0}";
	}
}
