/*
 * Checks by reflection that Language has 404 public static string properties, each non-empty, and
 * spot-checks the Allied side name.
 */
namespace Dravolia.WiretapAPI.Tests
{
	using System.Linq;
	using System.Reflection;
	using Xunit;

	public class LanguageTests
	{
		[Fact]
		public void EveryStringIsThere()
		{
			var properties = typeof(Language).GetProperties(BindingFlags.Public | BindingFlags.Static)
				.Where(p => p.PropertyType == typeof(string)).ToList();

			Assert.Equal(404, properties.Count);
			Assert.All(properties, p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
			Assert.Equal("Allied", Language.Enum_Side_Allied);
		}
	}
}
