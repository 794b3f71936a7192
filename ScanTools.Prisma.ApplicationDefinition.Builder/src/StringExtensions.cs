/*
 * Checks names before use: IsPrismaIdentifier accepts a string only if it is all ASCII and has no
 * control characters, and the two Validate methods throw on missing or failing values.
 */
namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
	using System;
	using System.Linq;
	using System.Text;

	internal static class StringExtensions
	{
		/// <summary>
		/// Whether the string consists only of ASCII characters.
		/// </summary>
		internal static bool IsASCII (this string name) =>
			Encoding.UTF8.GetByteCount (name) == name.Length;

		/// <summary>
		/// Whether the string contains any control characters.
		/// </summary>
		internal static bool HasControlChars (this string name) =>
			name.Any (static c => Char.IsControl (c));

		internal static bool IsPrismaIdentifier (this string name) =>
			IsASCII (name) && !HasControlChars (name);

		internal static void ValidateAsPrismaSDKName (this string name)
		{
			// Runs before IsPrismaIdentifier, so null never reaches it; whitespace-only names such
			// as " " are also refused.
			if (String.IsNullOrWhiteSpace (name))
				throw new ArgumentNullException (nameof (name));
			if (!IsPrismaIdentifier (name))
				throw new ArgumentException ("Must not contain non-ASCII or control characters.", nameof (name));
		}

		internal static void ValidateAsTranslateTableChoice (this string choice)
		{
			// Unlike SDK names, a whitespace-only choice such as " " passes this check.
			if (String.IsNullOrEmpty (choice))
				throw new ArgumentNullException (nameof (choice));
			if (!IsPrismaIdentifier (choice))
				throw new ArgumentException ("Must not contain non-ASCII or control characters.", nameof (choice));
		}
	}
}
