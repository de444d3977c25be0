/*
 * Checks the built-in tables. GetAltitudes returns an 801-entry table, zero-padded to a longer
 * requested length. GetRanks gives 26 ranks indexed by level. GetCountryBorders names six
 * countries and maps their outlines, reusing the mapped result for a MapMetrics of the same origin
 * and scale.
 */
namespace Dravolia.WiretapAPI.Tests
{
	using System.Drawing;
	using System.Linq;
	using Xunit;

	public class DataTests
	{
		[Fact]
		public void GetAltitudesHoldsTheTableAndPadsWithZeros()
		{
			int[] heights = Data.GetAltitudes(0);
			Assert.Equal(801, heights.Length);
			Assert.Equal(484, heights[24]);

			int[] padded = Data.GetAltitudes(1000);
			Assert.Equal(1000, padded.Length);
			Assert.Equal(484, padded[24]);
			Assert.Equal(0, padded[999]);

			// Writing into a returned array leaves later calls unchanged.
			heights[24] = 0;
			Assert.Equal(484, Data.GetAltitudes(0)[24]);
		}

		[Fact]
		public void GetRanksGivesEachLevelItsCodeAndUkArmyName()
		{
			Rank[] ranks = Data.GetRanks();

			Assert.Equal(26, ranks.Length);
			Assert.Equal(
				new[] { "E0", "E8", "O1", "O2", "C1", "R1", "R3" },
				new[] { 0, 8, 9, 10, 14, 23, 25 }.Select(level => ranks[level].Code));
			Assert.Equal("Second Lieutenant", ranks[9].ToString());
			// Name[1, 1] holds the UK army title that ToString returns.
			Assert.Equal("Second Lieutenant", ranks[9].Name[1, 1]);
		}

		[Fact]
		public void GetCountryBordersNamesTheCountriesAndMapsTheirOutlines()
		{
			var borders = Data.GetCountryBorders();

			Assert.Equal(
				new[] { Language.Enum_CountryName_Belgium, Language.Enum_CountryName_France, Language.Enum_CountryName_Germany,
					Language.Enum_CountryName_Luxembourg, Language.Enum_CountryName_Netherlands, Language.Enum_CountryName_England },
				borders.Select(b => b.CountryName));
			Assert.Equal("Belgium", borders[0].CountryName);

			var mm = new MapMetrics(new PointF(0, 52), 100);
			Assert.Equal(new[] { 1, 1, 1, 1, 1, 2 }, borders.Select(b => b.GetBorders(mm).Count));

			// Belgium's label point is 4.47 E, 50.50 N and its outline starts at 2.54 E, 51.09 N.
			CountryBorder belgium = borders[0];
			// Matches (4.47 - 0) × 100 = 447 and (52 - 50.50) × 100 = 150.
			Assert.Equal(new PointF(447, 150), belgium.GetCenter(mm));
			var mapped = belgium.GetBorders(mm);
			// 2.54 × 100 = 254 and (52 - 51.09) × 100 = 91; the outline ends where it starts.
			Assert.Equal(new Point(254, 91), mapped[0][0]);
			Assert.Equal(mapped[0][0], mapped[0][mapped[0].Length - 1]);
			// A new MapMetrics with the same origin and scale gets back the same list.
			Assert.Same(mapped, belgium.GetBorders(new MapMetrics(new PointF(0, 52), 100)));

			var coarse = belgium.GetBorders(new MapMetrics(new PointF(0, 52), 10));
			Assert.NotSame(mapped, coarse);
			// At 10 pixels per degree, 25.4 rounds to 25 and 9.1 to 9.
			Assert.Equal(new Point(25, 9), coarse[0][0]);
		}
	}
}
