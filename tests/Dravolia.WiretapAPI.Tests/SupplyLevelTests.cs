/*
 * Checks how SupplyLevel expands a base value and cycle:value entries into one value per cycle.
 */
namespace Dravolia.WiretapAPI.Tests
{
	using Xunit;

	public class SupplyLevelTests
	{
		[Fact]
		public void UnsetCyclesTakeTheValueBeforeThem()
		{
			var level = new SupplyLevel(5, "3:8", 5, 0);

			// Entry 3:8 sets index 3, so indexes 1 and 2 repeat 5 and index 4 repeats 8.
			Assert.Equal(new[] { 5, 5, 5, 8, 8 }, level.Cycle);
			Assert.Equal("5, 5, 5, 8, 8", level.ToString());
		}

		[Fact]
		public void EmptyAdjustmentsFillWithTheRecurringValue()
		{
			// With no entries, cycles after the first take the recurring 7.
			Assert.Equal(new[] { 5, 7, 7 }, new SupplyLevel(5, "", 3, 7).Cycle);
		}

		[Fact]
		public void AnEmptyEntryEndsParsing()
		{
			Assert.Equal(new[] { 5, 5, 9, 9 }, new SupplyLevel(5, "2:9,", 4, 0).Cycle);
			// Parsing stops at the first empty entry, so 3:9 after it is never applied.
			Assert.Equal(new[] { 5, 6, 6, 6 }, new SupplyLevel(5, "1:6,,3:9", 4, 0).Cycle);
		}
	}
}
