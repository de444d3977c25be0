// Stand-in for the outside XLib library, which no package registry serves. It holds only the
// member that this library calls.
namespace XLib.Extensions
{
	using System.Collections.Generic;

	public static class Extensions
	{
		// Functions

		/// <summary>
		/// Joins the items' strings with the separator, so 5, 5, 8 with ", " gives "5, 5, 8".
		/// </summary>
		public static string Join<T>(this IEnumerable<T> items, string separator)
		{
			return string.Join(separator, items);
		}
	}
}
