/*
 * Builds small networks of choke points owned by UK, DE and a neutral country, then checks
 * SupplyLink. It covers the link's ID and ends, how its firebases pair up, and how State picks
 * Inactive, Offensive, Defensive or Brigade from owners, controllers and army brigades. It also
 * covers which country Owner and NonOwner name, how setting Side toggles FirebaseA, and that
 * lookups reject choke points off the link. Join creates both firebases, each registering with its
 * own choke point, before building the link.
 */
namespace Dravolia.WiretapAPI.Tests
{
	using System;
	using Xunit;

	public class SupplyLinkTests
	{
		private static readonly Country Uk = new Country(1, "UK", "England", "British", Side.Allied);
		private static readonly Country De = new Country(4, "DE", "Germany", "German", Side.Axis);
		private static readonly Country Nf = new Country(6, "NF", "Neutral", "Neutral", Side.Neutral);

		/// <summary>
		/// Names follow the ID, so a link's ToString reads like "Town 12 - Town 345".
		/// </summary>
		private static ChokePoint Town(int id, Country owner) => new ChokePoint(id, "Town " + id) { Owner = owner };

		private static SupplyLink Join(ChokePoint a, ChokePoint b)
		{
			new Firebase(a, b);
			new Firebase(b, a);
			// The depots go in the reverse order of the firebases.
			return new SupplyLink(new Depot(b), new Depot(a));
		}

		private static void DeployBrigade(ChokePoint cp) => cp.DeployedHCUnits.Add(new HCUnit(Branch.Army, HCUnitLevel.Brigade));

		[Fact]
		public void LinkJoinsTwoChokePointsAndTheirFirebasePair()
		{
			var a = Town(12, Uk);
			var b = Town(345, De);
			var link = Join(b, a);

			// IDs 12 and 345 give 120345, and the next line builds the same link directly and gets
			// the same ID.
			Assert.Equal(120345, link.ID);
			Assert.Equal(link.ID, new SupplyLink(new Depot(a), new Depot(b)).ID);
			Assert.Same(a, link.ChokePointA);
			Assert.Same(a, link.DepotA.ChokePoint);
			Assert.Same(a.GetFirebaseTo(b), link.FirebaseA);
			Assert.Same(b.GetFirebaseTo(a), link.FirebaseB);
			// Each firebase finds its partner through the other choke point's GetFirebaseTo.
			Assert.Same(link.FirebaseB, link.FirebaseA.LinkedFirebase);
			Assert.Contains(b, a.LinkedChokePoints);
			Assert.Contains(a, b.LinkedChokePoints);
			Assert.Equal("Town 12 - Town 345", link.ToString());
			// One end is Allied and the other Axis here.
			Assert.False(link.IsFriendly);
		}

		[Fact]
		public void LinkWithoutFirebasesHasNone()
		{
			// No firebases exist, so the lookups give null and Owner falls back to Country.None.
			var link = new SupplyLink(new Depot(Town(1, Uk)), new Depot(Town(2, De)));

			Assert.False(link.HasFirebases);
			Assert.Null(link.FirebaseA);
			Assert.Null(link.OpenFirebase);
			Assert.Equal(Country.None, link.Owner);
		}

		[Fact]
		public void StateFollowsItsRulesInOrder()
		{
			// Neutral against Axis is Inactive, Allied against Axis is Offensive.
			Assert.Equal(FirebaseState.Inactive, Join(Town(1, Nf), Town(2, De)).State);
			Assert.Equal(FirebaseState.Offensive, Join(Town(1, Uk), Town(2, De)).State);
			// Two UK ends give Inactive.
			Assert.Equal(FirebaseState.Inactive, Join(Town(1, Uk), Town(2, Uk)).State);

			var a = Town(1, Uk);
			var b = Town(2, De);
			var link = Join(a, b);
			// With the controllers swapped, each end is held by the other side, which reads as
			// Inactive.
			a.Controller = De;
			b.Controller = Uk;
			Assert.Equal(FirebaseState.Inactive, link.State);

			var c = Town(3, Uk);
			var d = Town(4, Uk);
			var defensive = Join(c, d);
			// Both ends are UK-owned but d is DE-controlled, which gives Defensive.
			d.Controller = De;
			Assert.Equal(FirebaseState.Defensive, defensive.State);
		}

		[Fact]
		public void AnArmyBrigadeFacingAnEmptyFrontlineGivesBrigade()
		{
			var rear = Town(1, Uk);
			var front = Town(2, Uk);
			var enemy = Town(3, De);
			var link = Join(rear, front);
			Join(front, enemy);

			// An airforce brigade does not count.
			rear.DeployedHCUnits.Add(new HCUnit(Branch.Airforce, HCUnitLevel.Brigade));
			Assert.Equal(FirebaseState.Inactive, link.State);

			DeployBrigade(rear);
			// rear's army brigade faces front, which links to DE-held enemy and holds no units.
			Assert.Equal(FirebaseState.Brigade, link.State);
			Assert.True(link.IsActive);

			// A division deployed at front ends the Brigade state.
			front.DeployedHCUnits.Add(new HCUnit(Branch.Army, HCUnitLevel.Division));
			Assert.Equal(FirebaseState.Inactive, link.State);
		}

		[Fact]
		public void OffensiveAndDefensiveOwnersFollowTheOpenFirebase()
		{
			var a = Town(1, Uk);
			var b = Town(2, De);
			var link = Join(a, b);
			// With no firebase open, both Owner and NonOwner are Country.None.
			Assert.Equal(Country.None, link.Owner);
			Assert.Equal(Country.None, link.NonOwner);

			// Only FirebaseB open gives Owner DE and NonOwner UK.
			link.FirebaseB.IsOpen = true;
			Assert.Equal(De, link.Owner);
			Assert.Equal(Uk, link.NonOwner);

			// With both open, FirebaseA is the OpenFirebase and the owners swap.
			link.FirebaseA.IsOpen = true;
			Assert.Same(link.FirebaseA, link.OpenFirebase);
			Assert.Equal(Uk, link.Owner);
			Assert.Equal(De, link.NonOwner);

			// FirebaseB is open alone again and the state turns Defensive, so Owner is DE.
			b.Owner = Uk;
			b.Controller = De;
			link.FirebaseA.IsOpen = false;
			Assert.Equal(FirebaseState.Defensive, link.State);
			Assert.Equal(De, link.Owner);
			Assert.Equal(Uk, link.NonOwner);
		}

		[Fact]
		public void BrigadeOwnersFollowTheBrigadeFirebase()
		{
			// The brigade sits at the higher ID, so the second brigade test and FirebaseB apply.
			var front = Town(1, Uk);
			var rear = Town(2, Uk);
			var enemy = Town(3, De);
			var link = Join(front, rear);
			Join(front, enemy);
			DeployBrigade(rear);

			// With FirebaseB open the owner is UK; with only FirebaseA open it is DE.
			link.FirebaseB.IsOpen = true;
			Assert.Equal(Uk, link.Owner);
			Assert.Equal(De, link.NonOwner);

			link.FirebaseB.IsOpen = false;
			link.FirebaseA.IsOpen = true;
			Assert.Equal(De, link.Owner);
			Assert.Equal(Uk, link.NonOwner);
		}

		[Fact]
		public void SideSetterFlipsFirebaseA()
		{
			var link = Join(Town(1, Uk), Town(2, De));
			link.FirebaseA.IsOpen = true;
			Assert.Equal(Side.Allied, link.Side);

			// Setting the link's current side, or Neutral, leaves FirebaseA open, while Axis
			// closes it.
			link.Side = Side.Allied;
			link.Side = Side.Neutral;
			Assert.True(link.FirebaseA.IsOpen);

			link.Side = Side.Axis;
			Assert.False(link.FirebaseA.IsOpen);
		}

		[Fact]
		public void FirebaseLookupsTakeOnlyTheLinksChokePoints()
		{
			var a = Town(1, Uk);
			var b = Town(2, De);
			var link = Join(a, b);

			Assert.Same(link.FirebaseA, link.GetFirebaseFrom(a));
			Assert.Same(link.FirebaseA, link.GetFirebaseTo(b));
			Assert.Same(link.FirebaseB, link.GetFirebaseTo(a));
			// A choke point off the link throws ArgumentException from both lookups.
			Assert.Throws<ArgumentException>(() => link.GetFirebaseFrom(Town(3, Uk)));
			Assert.Throws<ArgumentException>(() => link.GetFirebaseTo(Town(3, Uk)));
		}
	}
}
