/*
 * Per-cycle supply quantities, built either from a single cycle-zero value or from a start value,
 * optional cycle:value adjustments and a recurring default.
 */
namespace Dravolia.WiretapAPI
{
	using System;
	using XLib.Extensions;

	public struct SupplyLevel
	{
		private readonly int[] cycleValues;

		public SupplyLevel(int cycleZeroQuantity)
		{
			cycleValues = new int[1] { cycleZeroQuantity };
		}

		public SupplyLevel(int start, string adjustments, int cycleCount, int recurring)
		{
			cycleValues = new int[cycleCount]; // initializes with all 0
			cycleValues[0] = start;

			for (int i = 1; i < cycleValues.Length; i++)
				cycleValues[i] = -1;

			if (adjustments == string.Empty)
			{
				for (int i = 0; i < cycleValues.Length; i++)
					if (cycleValues[i] < 0)
						cycleValues[i] = recurring;
			}
			else
			{
				foreach (string entry in adjustments.Split(','))
				{
					if (entry == string.Empty) break;
					var parts = entry.Split(':');
					int cycle = int.Parse(parts[0]);
					int value = int.Parse(parts[1]);
					cycleValues[cycle] = value;
				}
			}

			// Each still-unset cycle copies its predecessor. For example, start 5, adjustments
			// "3:8" and count 5 give 5,5,5,8,8, while an empty adjustments string sets every later
			// cycle to the recurring value instead.
			for (int i = 0; i < cycleValues.Length; i++)
				if (cycleValues[i] < 0)
					cycleValues[i] = cycleValues[i - 1];
		}

		// Properties

		public int[] Cycle => cycleValues;

		// Functions

		public override string ToString()
		{
			return cycleValues.Join(", ");
		}
	}
}
