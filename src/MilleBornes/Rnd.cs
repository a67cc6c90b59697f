using System;

namespace MilleBornes
{
	/// <summary>
	/// Rnd: Utility class that holds a Random object.
	/// </summary>
	public class Rnd
	{
		/// <summary>
		/// One Random is shared by every call, so quick calls in a row are not reseeded with equal
		/// values.
		/// </summary>
		private static Random r = new Random();
/// <summary>
/// Will return a new random number.
/// </summary>
/// <param name="max">The random number will be less then this parameter.</param>
/// <returns>A new number less than max.</returns>
		public static int Next(int max)
		{
			// The upper bound is exclusive: Next(6) gives 0 to 5. Next(0) gives 0, and a negative
			// max throws.
			return r.Next(max);
		}

/// <summary>
/// Will return a new random number.
/// </summary>
/// <param name="min">The random number will be at least this parameter.</param>
/// <param name="max">The random number will be less then this parameter.</param>
/// <returns>A new number less than max.</returns>
		public static int Next(int min, int max)
		{
			// The range is min inclusive and max exclusive: Next(1, 7) gives 1 to 6. Equal bounds
			// return min, and min greater than max throws.
			return r.Next(min, max);
		}

	}
}
