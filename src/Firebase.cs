namespace Dravolia.WiretapAPI
{
	using System.Collections.Generic;

	/// <summary>
	/// A firebase that a choke point holds toward a linked choke point.
	/// </summary>
	public class Firebase
	{
		private readonly ChokePoint chokePoint;
		private readonly ChokePoint linkedChokePoint;
		private readonly List<SupplyLink> links = new List<SupplyLink>();
		private bool isOpen;

		/// <summary>
		/// The firebase registers itself with its choke point, which then finds it by the linked
		/// choke point.
		/// </summary>
		public Firebase(ChokePoint chokePoint, ChokePoint linkedChokePoint)
		{
			this.chokePoint = chokePoint;
			this.linkedChokePoint = linkedChokePoint;
			chokePoint.AddFirebase(this);
		}

		// Properties

		public ChokePoint ChokePoint => chokePoint;
		public ChokePoint LinkedChokePoint => linkedChokePoint;

		/// <summary>
		/// The linked choke point's firebase back toward this one, or null where it holds none.
		/// </summary>
		public Firebase LinkedFirebase => linkedChokePoint.GetFirebaseTo(chokePoint);

		public bool IsOpen
		{
			get => isOpen;
			set => isOpen = value;
		}

		// Functions

		public void AddLink(SupplyLink link)
		{
			links.Add(link);
		}
	}
}
