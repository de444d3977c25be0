namespace Dravolia.WiretapAPI
{
	/// <summary>
	/// A high-command unit, such as an army brigade deployed at a choke point.
	/// </summary>
	public class HCUnit
	{
		private readonly Branch branch;
		private readonly HCUnitLevel level;

		public HCUnit(Branch branch, HCUnitLevel level)
		{
			this.branch = branch;
			this.level = level;
		}

		// Properties

		public Branch Branch => branch;
		public HCUnitLevel Level => level;
	}
}
