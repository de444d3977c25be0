/*
 * Sides a country takes; Misc.AreFriendly treats countries on the same side as friendly.
 */
namespace Dravolia.WiretapAPI
{
	public enum Side
	{
		None,
		Allied,
		Axis,
		Neutral
	}
}
