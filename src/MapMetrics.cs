namespace Dravolia.WiretapAPI
{
	using System;
	using System.Drawing;

	/// <summary>
	/// Projects decimal degrees (X longitude, Y latitude) to map pixels at one scale, with x
	/// growing east and y growing south.
	/// </summary>
	public class MapMetrics
	{
		private readonly PointF origin;
		private readonly int pixelsPerDegree;

		/// <summary>
		/// origin is the longitude and latitude at map pixel (0,0).
		/// </summary>
		public MapMetrics(PointF origin, int pixelsPerDegree)
		{
			this.origin = origin;
			this.pixelsPerDegree = pixelsPerDegree;
		}

		// Properties

		/// <summary>
		/// Names the scale by its pixels per degree.
		/// </summary>
		public int ScaleCode => pixelsPerDegree;

		// Functions

		public Point DecimalLatLongToMap(PointF p)
		{
			return new Point(
				(int)Math.Round((p.X - origin.X) * pixelsPerDegree),
				(int)Math.Round((origin.Y - p.Y) * pixelsPerDegree));
		}
	}
}
