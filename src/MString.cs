/*
 * Holds one string and returns it unchanged from ToString.
 */
namespace Dravolia.WiretapAPI
{
	public class MString
	{
		private readonly string value;

		public MString(string value)
		{
			this.value = value;
		}

		// Functions

		public override string ToString()
		{
			return value;
		}
	}
}
