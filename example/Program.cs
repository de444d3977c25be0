/*
 * Walks through the library once. It prints each rank with its code, then each country border's
 * centre and outline count at ten pixels per degree, four altitudes and a supply cycle. Last, it
 * joins three choke points into two supply links, deploys a brigade and opens one firebase on each
 * link, then prints each link's state and owners.
 */
namespace Dravolia.WiretapAPI.Example
{
	using System;
	using System.Drawing;

	public static class Program
	{
		public static void Main()
		{
			foreach (Rank rank in Data.GetRanks())
				Console.WriteLine("{0} {1}", rank.Code, rank);

			// Ten pixels per degree, with pixel (0,0) at 10 degrees west, 60 degrees north.
			var mm = new MapMetrics(new PointF(-10, 60), 10);
			foreach (CountryBorder border in Data.GetCountryBorders())
				Console.WriteLine("{0}: centre {1}, {2} outline(s)", border.CountryName, border.GetCenter(mm), border.GetBorders(mm).Count);

			int[] altitudes = Data.GetAltitudes(0);
			Console.WriteLine("Altitudes 23 to 26: {0}, {1}, {2}, {3}", altitudes[23], altitudes[24], altitudes[25], altitudes[26]);

			// Base 5 with the entry 3:8 over five cycles prints 5, 5, 5, 8, 8.
			Console.WriteLine("Supply: {0}", new SupplyLevel(5, "3:8", 5, 0));

			var uk = new Country(1, "UK", "England", "British", Side.Allied);
			var de = new Country(4, "DE", "Germany", "German", Side.Axis);
			var antwerp = new ChokePoint(1, "Antwerp") { Owner = uk };
			var breda = new ChokePoint(2, "Breda") { Owner = uk };
			var tilburg = new ChokePoint(3, "Tilburg") { Owner = de };
			var links = new[] { Join(antwerp, breda), Join(breda, tilburg) };

			antwerp.DeployedHCUnits.Add(new HCUnit(Branch.Army, HCUnitLevel.Brigade));
			links[0].FirebaseA.IsOpen = true;
			links[1].FirebaseB.IsOpen = true;

			foreach (SupplyLink link in links)
				Console.WriteLine("{0}: {1}, owner {2}, non-owner {3}", link, link.State, link.Owner, link.NonOwner);
		}

		private static SupplyLink Join(ChokePoint a, ChokePoint b)
		{
			// Each Firebase registers itself with its first choke point, so no variable is needed.
			new Firebase(a, b);
			new Firebase(b, a);
			return new SupplyLink(new Depot(a), new Depot(b));
		}
	}
}
