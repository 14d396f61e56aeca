/*
 * Stores a size in pixels as a double, given directly or parsed from a numeric string.
 */
using System;

namespace MSAvalon.Windows
{
	public struct FontSize
	{
		double _pixels;
		
		public FontSize(double amount)
		{
			_pixels = amount;
		}

		internal FontSize(string strvalue)
		{
			_pixels = System.Convert.ToDouble(strvalue);
		}

		public double Pixels
		{
			get
			{
				return _pixels;
			}
		}
	}
}
