namespace Dravolia.WiretapAPI
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Equality, hash code and ordering all use id alone.
	/// </summary>
	public class Country : IComparable<Country>, IComparable
	{
		// These properties should never change within a game
		private readonly int id;
		private readonly string abbr;
		private readonly string name;
		private readonly MString demonym;
		private readonly Side side;
		
		private int rdpCycle = -1;
		private int rdpGoal = -1;
		private int rdpPrevCyclePoints;
		
		private readonly Bitmap countryFlag;
		private readonly Bitmap brigadeFlag;

		public Country(int id, string abbr, string name, string demonym, Side side)
		{
			this.id = id;
			this.abbr = abbr;
			this.name = name;
			this.demonym = new MString(demonym);
			this.side = side;

			// An unknown abbreviation gets a plain black 32x19 country flag and an empty brigade
			// flag.
			switch (this.abbr)
			{
				case "UK":
					countryFlag = Properties.Resources.flag_country_british;
					brigadeFlag = Properties.Resources.flag_brigade_british;
					break;
				case "US":
					countryFlag = Properties.Resources.flag_country_usa;
					brigadeFlag = Properties.Resources.flag_brigade_usa;
					break;
				case "FR":
					countryFlag = Properties.Resources.flag_country_french;
					brigadeFlag = Properties.Resources.flag_brigade_french;
					break;
				case "DE":
					countryFlag = Properties.Resources.flag_country_german;
					brigadeFlag = Properties.Resources.flag_brigade_german;
					break;
				case "NF":
					countryFlag = Properties.Resources.flag_country_nf;
					// An empty 41x21 bitmap keeps BrigadeFlag non-null.
					brigadeFlag = new Bitmap(41, 21); // no brigade flag
					break;
				case "NH":
					countryFlag = Properties.Resources.flag_country_nh;
					brigadeFlag = new Bitmap(41, 21); // no brigade flag
					break;
				default:
					countryFlag = new Bitmap(32, 19);
					Graphics flagGraphics = Graphics.FromImage(countryFlag);
					flagGraphics.Clear(Color.Black);
					flagGraphics.Dispose();

					brigadeFlag = new Bitmap(41, 21);
					break;
			}
		}

		// Properties.

		public static Country None => new Country(0, "NONE", Language.Country_Name_NoCountry, Language.Country_Name_NoCountry, Side.None);

		public int ID => id;
		public string Abbr => abbr;
		public string Name => name;
		public MString Demonym => demonym;
		public Side Side => side;

		/// <summary>
		/// Gets the current RDP cycle. Will be -1 if the client isn't receiving RDP updates for this Country.
		/// </summary>
		public int CurrentRDPCycle => rdpCycle;

		/// <summary>
		/// Gets the next RDP cycle. Will be 0 if the client isn't receiving RDP updates for this Country.
		/// </summary>
		public int NextRDPCycle => rdpCycle + 1;

		public int RDPGoal => rdpGoal;
		public int RDPPrevCyclePoints => rdpPrevCyclePoints;

		/// <summary>
		/// Countries on the None or Neutral side count as inactive.
		/// </summary>
		public bool IsActive => side != Side.None && side != Side.Neutral;

		public Image CountryFlag => countryFlag;
		public Image BrigadeFlag => brigadeFlag;

		/// <summary>
		/// Only the cycle changes here. The goal and previous points keep their last values.
		/// </summary>
		public void SetRDPState(int cycle)
		{
			rdpCycle = cycle;
		}

		public void SetRDPState(int cycle, int goal, int prevCyclePoints)
		{
			rdpCycle = cycle;
			rdpGoal = goal;
			rdpPrevCyclePoints = prevCyclePoints;
		}

		// Functions

		public override string ToString()
		{
			return name;
		}

		public override bool Equals(object obj)
		{
			return (obj is Country) && id == ((Country)obj).id;
		}

		public override int GetHashCode()
		{
			return id;
		}

		// Operators

		public static bool operator ==(Country a, Country b)
		{
			// Two nulls are equal, and null never equals a country.
			if (a is null)
				return b is null;
			return a.Equals(b);
		}

		public static bool operator !=(Country a, Country b)
		{
			if (a is null)
				return !(b is null);
			return !a.Equals(b);
		}

		/// <summary>
		/// A null other sorts before this country.
		/// </summary>
		public int CompareTo(Country other)
		{
			if (other == null)
				return 1;
			return id.CompareTo(other.id);
		}

		/// <summary>
		/// A null argument sorts before this country, as in the typed overload; a non-Country argument returns -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			var other = obj as Country;
			if (other == null)
				return obj is null ? 1 : -1;
			return CompareTo(other);
		}
	}
}
