/*
 * Holds a numeric length with unit flags, and parses text such as "50%", "2in", "2px", "2pt" or a
 * bare number. The string constructor checks the suffixes in a fixed order and converts inches and
 * points to pixels, so only a percentage keeps a unit of its own. A string without a known suffix
 * is read as pixels.
 */
using System;

namespace MSAvalon.Windows
{
	public struct Length
	{
		public double Value;
		public bool IsAbsolute;
		public bool IsAuto;
		public bool IsPercent;
		public UnitType UnitType;

		public Length(double value)
		{
			Value = value;
			IsAbsolute = false;
			IsAuto = false;
			IsPercent = false;
			UnitType = UnitType.Pixel;
		}

		public Length(double value, UnitType type)
		{
			Value = value;
			IsAbsolute = false;
			IsAuto = false;
			IsPercent = false;
			UnitType = type;
		}

		public Length(string valueAsString)
		{
			IsAbsolute = false;
			IsAuto = false;
			IsPercent = false;
			UnitType = UnitType.Pixel;

			// we could have any of the following
			// 50
			// 50%		/100
			// 2in
			// 2px
			// 2pt		
			valueAsString = valueAsString.Trim();

			string numbers = valueAsString;
			if(valueAsString.EndsWith("%"))
			{
				numbers = valueAsString.Replace("%", "");
				numbers.Trim();
				// A percentage is stored as a fraction, so "50%" gives 0.5 with UnitType Percent
				// and IsPercent set.
				Value = Convert.ToSingle(numbers) / 100.0f;
				UnitType = UnitType.Percent;
				IsPercent = true;
			}
			else if(valueAsString.EndsWith("in"))
			{
				numbers = valueAsString.Replace("in", "");
				numbers.Trim();
				// Inches convert at 96 pixels each, so "2in" gives 192.
				Value = Convert.ToSingle(numbers) * 96.0f;
				UnitType = UnitType.Pixel;
				IsPercent = false;
			}
			else if(valueAsString.EndsWith("px"))
			{
				numbers = valueAsString.Replace("px", "");
				numbers.Trim();
				Value = Convert.ToSingle(numbers) ;
				UnitType = UnitType.Pixel;
				IsPercent = false;
			}
			else if(valueAsString.EndsWith("pt"))
			{
				numbers = valueAsString.Replace("pt", "");
				numbers.Trim();
				// Points convert at 96 pixels to 72 points, e.g. "9pt" becomes 12.
				Value = Convert.ToSingle(numbers) * 96.0f / 72.0f;
				UnitType = UnitType.Pixel;
				IsPercent = false;
			}
			else
			{
				// Bare numbers are read as pixels; Convert.ToSingle throws FormatException on text
				// that is not a number, here and in every branch above.
				Value = Convert.ToSingle(numbers);
				UnitType = UnitType.Pixel;
			}
		}
	}
}
