namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
	using System.ComponentModel;

	/// <summary>
	/// A type to provide a formattable string representation of a value.
	/// </summary>
	/// <typeparam name="T">
	/// <para>The value type that gets represented as a string.</para>
	/// </typeparam>
	/// <remarks>This interface is used to decouple the default formatting of a system type from this project.</remarks>
	[EditorBrowsable (EditorBrowsableState.Never)]
	public interface IShow<T>
	{
		/// <summary>
		/// Provides a formattable string representation of the value.
		/// </summary>
		/// <remarks>This is like a <see cref="object.ToString"/> override but with a new naming to not conflict.</remarks>
		T Show ();
	}
}
