/*
 * Levels of an HCUnit; ChokePoint.HasArmyBrigade looks for Brigade with Branch.Army.
 */
namespace Dravolia.WiretapAPI
{
	public enum HCUnitLevel
	{
		Top,
		Branch,
		Corps,
		Division,
		Brigade
	}
}
