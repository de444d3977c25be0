/*
 * Rank identified by a numeric id, whose equality and hash use only that id, with a short code
 * built from the type's first letter and an id offset.
 */
namespace Dravolia.WiretapAPI
{
	using System;

	public struct Rank
	{
		private readonly int id;
		private readonly string type;
		private readonly string[,] names;

		public Rank(int id, string type, string[,] names)
		{
			this.id = id;
			this.type = type;
			this.names = names;
		}

		// Properties

		public string[,] Name => names;

		/// <summary>
		/// For example, a type starting with s and id 25 gives R3; a letter other than E, O, C or R
		/// keeps number 0, and an empty type throws.
		/// </summary>
		public string Code
		{
			get
			{
				string letter = type[0].ToString().ToUpper();
				if (letter == "S")
					letter = "R";
				int number = 0;

				switch (letter)
				{
					case "E":
						number = id;
						break;
					case "O":
						number = id - 8;
						break;
					case "C":
						number = id - 13;
						break;
					case "R":
						number = id - 22;
						break;
				}

				return string.Format("{0}{1}", letter, number);
			}
		}

		// Functions

		public override string ToString()
		{
			// Reads the middle entry, so names must be at least 2 by 2.
			return names[1, 1];
		}

		public override bool Equals(object obj)
		{
			return (obj is Rank) && id == ((Rank)obj).id;
		}

		public override int GetHashCode()
		{
			return id;
		}

		// Operators

		public static bool operator ==(Rank a, Rank b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Rank a, Rank b)
		{
			return !a.Equals(b);
		}
	}
}
