using System;

namespace Dranovan.Utils
{
	public class Util
	{
		public static double SecondsBetween(DateTime later, DateTime earlier)
		{
			TimeSpan span = later - earlier;
			return span.TotalSeconds;
		}

		/// <summary>
		/// The value with exactly that many decimals, e.g. 1.5 with 2 gives "1.50".
		/// </summary>
		public static string FormatDecimal(double value, int places)
		{
			return value.ToString("F" + places);
		}
	}
}
