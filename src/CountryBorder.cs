/*
 * Stores a country's name, center and border polygons in decimal latitude/longitude and converts
 * them to map coordinates through MapMetrics. Converted borders are kept per scale code, so repeat
 * calls at the same scale reuse earlier work.
 */
namespace Dravolia.WiretapAPI
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;

	public struct CountryBorder
	{
		private readonly string countryName;
		private readonly PointF center;
		private readonly List<PointF[]> borders;
		private readonly Dictionary<int, List<Point[]>> cachedMapBorders;

		public CountryBorder(string countryName, PointF center, List<PointF[]> borders)
		{
			this.countryName = countryName.ToUpper();
			this.center = center;
			this.borders = borders;

			cachedMapBorders = new Dictionary<int, List<Point[]>>();

			// Check for a matching translation.

			string tryTranslation = Language.ResourceManager.GetString(string.Format("Enum_CountryName_{0}", countryName));
			// The lookup key uses the constructor argument as given, not the uppercased copy; with
			// no matching resource, the uppercased name stays.
			if (tryTranslation != null)
				this.countryName = tryTranslation;
		}

		// Properties

		public string CountryName => countryName;

		// Functions

		public PointF GetCenter(MapMetrics mm)
		{
			return mm.DecimalLatLongToMap(center);
		}

		public List<Point[]> GetBorders(MapMetrics mm)
		{
			// Copies of this struct share one dictionary, so a conversion cached through any copy
			// is seen by all; the returned list is the cached object itself.
			if (cachedMapBorders.ContainsKey(mm.ScaleCode))
				return cachedMapBorders[mm.ScaleCode];

			// Map the decimal coordinates to new coordinates.

			List<Point[]> mapped = new List<Point[]>();
			foreach (PointF[] p in borders)
			{
				Point[] mp = new Point[p.Length];

				for (int i = 0; i < mp.Length; i++)
					mp[i] = mm.DecimalLatLongToMap(p[i]);

				mapped.Add(mp);
			}

			cachedMapBorders.Add(mm.ScaleCode, mapped);
			return mapped;
		}

		public override string ToString()
		{
			return countryName;
		}
	}
}
