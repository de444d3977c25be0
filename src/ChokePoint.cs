namespace Dravolia.WiretapAPI
{
	using System.Collections.Generic;
	using System.Linq;

	public class ChokePoint
	{
		private readonly int id;
		private readonly string name;
		private readonly List<HCUnit> deployedHCUnits = new List<HCUnit>();
		private readonly List<SupplyLink> links = new List<SupplyLink>();
		private readonly List<Firebase> firebases = new List<Firebase>();
		private Country owner;
		private Country controller;

		public ChokePoint(int id, string name)
		{
			this.id = id;
			this.name = name;
		}

		// Properties

		public int ID => id;
		public string Name => name;

		public Country Owner
		{
			get => owner;
			set => owner = value;
		}

		/// <summary>
		/// Until it is set, the controller is the owner.
		/// </summary>
		public Country Controller
		{
			get => controller ?? owner;
			set => controller = value;
		}

		public List<HCUnit> DeployedHCUnits => deployedHCUnits;
		public bool HasArmyBrigade => deployedHCUnits.Any(u => u.Branch == Branch.Army && u.Level == HCUnitLevel.Brigade);

		/// <summary>
		/// The other choke point of each supply link that this one is on.
		/// </summary>
		public IEnumerable<ChokePoint> LinkedChokePoints => links.Select(l => l.ChokePointA == this ? l.ChokePointB : l.ChokePointA);

		/// <summary>
		/// A choke point is on the frontline when a linked choke point's owner is on another side.
		/// </summary>
		public bool IsFrontline => LinkedChokePoints.Any(cp => cp.Owner.Side != owner.Side);

		// Functions

		public void AddLink(SupplyLink link)
		{
			links.Add(link);
		}

		public void AddFirebase(Firebase firebase)
		{
			firebases.Add(firebase);
		}

		/// <summary>
		/// Returns the firebase this choke point holds toward the other, or null where it holds none.
		/// </summary>
		public Firebase GetFirebaseTo(ChokePoint cp)
		{
			return firebases.FirstOrDefault(fb => fb.LinkedChokePoint == cp);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
