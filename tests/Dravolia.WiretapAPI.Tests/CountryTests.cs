/*
 * Checks Country through its public members. SetRDPState with one argument moves only the cycle,
 * while equality, hashing and ordering go by ID alone. None and Neutral countries are not active,
 * and flag images keep fixed sizes whatever the abbreviation.
 */
namespace Dravolia.WiretapAPI.Tests
{
	using System;
	using System.Drawing;
	using Xunit;

	public class CountryTests
	{
		private static Country Make(int id, string abbr, Side side = Side.Allied) => new Country(id, abbr, abbr, abbr, side);

		[Fact]
		public void SetRDPStateWithOneArgumentChangesOnlyTheCycle()
		{
			var country = Make(1, "UK");
			country.SetRDPState(3, 100, 40);
			// The one-argument call keeps goal 100 and points 40 from the earlier call, and the
			// next cycle follows as 4 + 1 = 5.
			country.SetRDPState(4);

			Assert.Equal(4, country.CurrentRDPCycle);
			Assert.Equal(5, country.NextRDPCycle);
			Assert.Equal(100, country.RDPGoal);
			Assert.Equal(40, country.RDPPrevCyclePoints);
		}

		[Fact]
		public void EqualityHashAndOrderingUseTheIdAlone()
		{
			var uk = Make(1, "UK");
			// Same ID 1 with another abbreviation and side, yet it equals uk.
			var sameId = Make(1, "DE", Side.Axis);
			var de = Make(4, "DE", Side.Axis);

			Assert.True(uk == sameId);
			Assert.Equal(uk.GetHashCode(), sameId.GetHashCode());
			Assert.True(uk != de);
			Assert.False(uk == null);
			Assert.True((Country)null == null);

			Assert.True(uk.CompareTo(de) < 0);
			Assert.Equal(0, uk.CompareTo(sameId));
			// A country sorts after null.
			Assert.True(uk.CompareTo((Country)null) > 0);
			// Through IComparable, an object that is not a Country, here a string, gives -1.
			Assert.Equal(-1, ((IComparable)de).CompareTo("DE"));
		}

		[Fact]
		public void NoneAndNeutralAreNotActive()
		{
			Assert.True(Make(1, "UK").IsActive);
			Assert.False(Make(5, "NH", Side.Neutral).IsActive);

			var none = Country.None;
			Assert.Equal(Language.Country_Name_NoCountry, none.Name);
			Assert.Equal(Side.None, none.Side);
			Assert.False(none.IsActive);
		}

		[Fact]
		public void FlagsComeFromTheAbbreviation()
		{
			var uk = Make(1, "UK");
			Assert.Equal(new Size(32, 19), uk.CountryFlag.Size);
			Assert.Equal(new Size(41, 21), uk.BrigadeFlag.Size);
			Assert.Equal(0, ((Bitmap)uk.CountryFlag).GetPixel(0, 0).A);

			var nf = Make(6, "NF", Side.Neutral);
			Assert.Equal(new Size(32, 19), nf.CountryFlag.Size);
			Assert.Equal(new Size(41, 21), nf.BrigadeFlag.Size);

			// An unknown abbreviation still gets flags of the standard sizes, with black at pixel
			// (5,5).
			var unknown = Make(9, "XX");
			Assert.Equal(new Size(32, 19), unknown.CountryFlag.Size);
			Assert.Equal(Color.Black.ToArgb(), ((Bitmap)unknown.CountryFlag).GetPixel(5, 5).ToArgb());
			Assert.Equal(new Size(41, 21), unknown.BrigadeFlag.Size);
		}
	}
}
