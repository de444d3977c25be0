namespace Dravolia.WiretapAPI
{
	public static class Misc
	{
		// Functions

		/// <summary>
		/// Countries are friendly when they are on the same side.
		/// </summary>
		public static bool AreFriendly(Country a, Country b)
		{
			return a.Side == b.Side;
		}
	}
}
