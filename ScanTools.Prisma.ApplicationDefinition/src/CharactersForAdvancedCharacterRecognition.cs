namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// The characters of each group that advanced character recognition can be told to read
	/// (the Filter flags Digit, LowerCase, UpperCase, Punctuation and Miscellaneous).
	/// </summary>
	public static class CharactersForAdvancedCharacterRecognition
	{
		public const string Digits = "0123456789";
		public const string LowerCase = "abcdefghijklmnopqrstuvwxyz";
		public const string UpperCase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
		public const string Punctuation = ".,;:!?'\"-";
		public const string Special = " #$%&*+/<=>@\\^_`|~()[]{}";
	}
}
