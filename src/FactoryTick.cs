/*
 * Immutable record of one timestamped factory reading that pairs a damage value with an RDP value.
 */
namespace Dravolia.WiretapAPI
{
	using System;

	public struct FactoryTick
	{
		private readonly DateTime stamp;
		private readonly int damage, rdp;

		public FactoryTick(DateTime stamp, int damage, int rdp)
		{
			this.stamp = stamp;
			this.damage = damage;
			this.rdp = rdp;
		}

		// Properties

		public DateTime TimeStamp => stamp;
		public int Damage => damage;
		public int RDP => rdp;
	}
}
