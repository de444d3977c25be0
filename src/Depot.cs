/*
 * Wraps one choke point so a supply link can take it as an end.
 */
namespace Dravolia.WiretapAPI
{
	public class Depot
	{
		private readonly ChokePoint chokePoint;

		public Depot(ChokePoint chokePoint)
		{
			this.chokePoint = chokePoint;
		}

		// Properties

		public ChokePoint ChokePoint => chokePoint;
	}
}
