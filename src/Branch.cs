/*
 * Branch of an HCUnit; None, the first member, is the enum's default value.
 */
namespace Dravolia.WiretapAPI
{
	public enum Branch
	{
		None,
		Army,
		Airforce,
		Navy
	}
}
