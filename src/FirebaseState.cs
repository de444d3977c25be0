/*
 * States a supply link reports; Inactive is the enum's default value.
 */
namespace Dravolia.WiretapAPI
{
	public enum FirebaseState
	{
		Inactive,
		Offensive,
		Defensive,
		Brigade
	}
}
