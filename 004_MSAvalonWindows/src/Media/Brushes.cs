/*
 * Holds one shared SolidColorBrush per named color as a public static field, each built once when
 * the type initializes by passing its name to the SolidColorBrush constructor.
 * SolidColorBrushFromName maps a color name to one of those fields by lowercasing the name and
 * matching it exactly against a fixed list of lowercase names. It returns the field's current
 * object, or null when nothing matches. Every lookup for the same name returns the same object, so
 * callers share brush instances instead of getting new ones, and any change made to a shared brush
 * is seen by every holder of it.
 */
using System;

using System.Drawing;
namespace MSAvalon.Windows.Media
{
	/// <summary>
	/// Summary description for Brushes.
	/// </summary>
	public class Brushes
	{
		/// <summary>
		/// The string given to each constructor is the field's own name with the same
		/// capitalization. The fields initialize in the order written here before the class is
		/// first used, so a constructor that throws for one name leaves the whole type unusable.
		/// These fields are neither readonly nor const: assigning a new brush to one changes what
		/// SolidColorBrushFromName returns for that name from then on, because the lookup reads the
		/// field at call time.
		/// </summary>
		public static SolidColorBrush Red = new SolidColorBrush("Red");
		public static SolidColorBrush Green = new SolidColorBrush("Green");
		public static SolidColorBrush Black = new SolidColorBrush("Black");
		public static SolidColorBrush Yellow = new SolidColorBrush("Yellow");
		public static SolidColorBrush Blue = new SolidColorBrush("Blue");
		public static SolidColorBrush White = new SolidColorBrush("White");
		public static SolidColorBrush Brown = new SolidColorBrush("Brown");
		public static SolidColorBrush Gold = new SolidColorBrush("Gold");
		/// <summary>
		/// Gray and Grey are two separate objects built from different strings, so a brush looked
		/// up as "gray" and one looked up as "grey" are not the same reference; the same holds for
		/// each Gray/Grey pair below, such as DarkSlateGray and DarkSlateGrey.
		/// </summary>
		public static SolidColorBrush Gray = new SolidColorBrush("Gray");
		public static SolidColorBrush Grey = new SolidColorBrush("Grey");
		/// <summary>
		/// The first eleven fields are not in alphabetical order while the rest are; order has no
		/// effect on lookup, which matches by name alone, and the switch below lists its cases in
		/// the same order, which helps when checking that every field has a case.
		/// </summary>
		public static SolidColorBrush Orange = new SolidColorBrush("Orange");
		public static SolidColorBrush AliceBlue = new SolidColorBrush("AliceBlue");
		public static SolidColorBrush AntiqueWhite = new SolidColorBrush("AntiqueWhite");
		public static SolidColorBrush Aqua = new SolidColorBrush("Aqua");
		public static SolidColorBrush Aquamarine = new SolidColorBrush("Aquamarine");
		public static SolidColorBrush Azure = new SolidColorBrush("Azure");
		public static SolidColorBrush Beige = new SolidColorBrush("Beige");
		public static SolidColorBrush Bisque = new SolidColorBrush("Bisque");
		public static SolidColorBrush BlanchedAlmond = new SolidColorBrush("BlanchedAlmond");
		public static SolidColorBrush BlueViolet = new SolidColorBrush("BlueViolet");
		public static SolidColorBrush BurlyWood = new SolidColorBrush("BurlyWood");
		public static SolidColorBrush CadetBlue = new SolidColorBrush("CadetBlue");
		public static SolidColorBrush Chartreuse = new SolidColorBrush("Chartreuse");
		public static SolidColorBrush Chocolate = new SolidColorBrush("Chocolate");
		public static SolidColorBrush Coral = new SolidColorBrush("Coral");
		/// <summary>
		/// The field and its constructor string spell CornFlowerBlue with a capital F; lookup still
		/// works for spellings such as "CornflowerBlue" because the switch compares lowercased
		/// input against "cornflowerblue".
		/// </summary>
		public static SolidColorBrush CornFlowerBlue = new SolidColorBrush("CornFlowerBlue");
		public static SolidColorBrush CornSilk = new SolidColorBrush("CornSilk");
		public static SolidColorBrush Crimson = new SolidColorBrush("Crimson");
		public static SolidColorBrush Cyan = new SolidColorBrush("Cyan");
		public static SolidColorBrush DarkBlue = new SolidColorBrush("DarkBlue");
		public static SolidColorBrush DarkCyan = new SolidColorBrush("DarkCyan");
		/// <summary>
		/// DarkGoldenrod and GoldenRod capitalize the rod part differently; both lookups still
		/// reach their field since case is folded away, so "goldenrod", "GoldenRod" and "GOLDENROD"
		/// all return GoldenRod.
		/// </summary>
		public static SolidColorBrush DarkGoldenrod = new SolidColorBrush("DarkGoldenrod");
		public static SolidColorBrush DarkGray = new SolidColorBrush("DarkGray");
		public static SolidColorBrush DarkGreen = new SolidColorBrush("DarkGreen");
		public static SolidColorBrush DarkGrey = new SolidColorBrush("DarkGrey");
		public static SolidColorBrush DarkKhaki = new SolidColorBrush("DarkKhaki");
		public static SolidColorBrush DarkMagenta = new SolidColorBrush("DarkMagenta");
		public static SolidColorBrush DarkOliveGreen = new SolidColorBrush("DarkOliveGreen");
		public static SolidColorBrush DarkOrange = new SolidColorBrush("DarkOrange");
		public static SolidColorBrush DarkOrchid = new SolidColorBrush("DarkOrchid");
		public static SolidColorBrush DarkRed = new SolidColorBrush("DarkRed");
		public static SolidColorBrush DarkSalmon = new SolidColorBrush("DarkSalmon");
		public static SolidColorBrush DarkSeaGreen = new SolidColorBrush("DarkSeaGreen");
		public static SolidColorBrush DarkSlateBlue = new SolidColorBrush("DarkSlateBlue");
		public static SolidColorBrush DarkSlateGray = new SolidColorBrush("DarkSlateGray");
		public static SolidColorBrush DarkSlateGrey = new SolidColorBrush("DarkSlateGrey");
		public static SolidColorBrush DarkTurquoise = new SolidColorBrush("DarkTurquoise");
		public static SolidColorBrush DarkViolet = new SolidColorBrush("DarkViolet");
		public static SolidColorBrush DeepPink = new SolidColorBrush("DeepPink");
		public static SolidColorBrush DeepSkyBlue = new SolidColorBrush("DeepSkyBlue");
		public static SolidColorBrush DimGray = new SolidColorBrush("DimGray");
		public static SolidColorBrush DimGrey = new SolidColorBrush("DimGrey");
		public static SolidColorBrush DodgerBlue = new SolidColorBrush("DodgerBlue");
		public static SolidColorBrush FireBrick = new SolidColorBrush("FireBrick");
		public static SolidColorBrush FloralWhite = new SolidColorBrush("FloralWhite");
		public static SolidColorBrush ForestGreen = new SolidColorBrush("ForestGreen");
		public static SolidColorBrush Fuchsia = new SolidColorBrush("Fuchsia");
		public static SolidColorBrush Gainsboro = new SolidColorBrush("Gainsboro");
		public static SolidColorBrush GhostWhite = new SolidColorBrush("GhostWhite");
		public static SolidColorBrush GoldenRod = new SolidColorBrush("GoldenRod");
		public static SolidColorBrush GreenYellow = new SolidColorBrush("GreenYellow");
		public static SolidColorBrush Honeydew = new SolidColorBrush("Honeydew");
		public static SolidColorBrush HotPink = new SolidColorBrush("HotPink");
		public static SolidColorBrush IndianRed = new SolidColorBrush("IndianRed");
		public static SolidColorBrush Indigo = new SolidColorBrush("Indigo");
		public static SolidColorBrush Ivory = new SolidColorBrush("Ivory");
		public static SolidColorBrush Khaki = new SolidColorBrush("Khaki");
		public static SolidColorBrush Lavender = new SolidColorBrush("Lavender");
		public static SolidColorBrush LavenderBlush = new SolidColorBrush("LavenderBlush");
		public static SolidColorBrush LawnGreen = new SolidColorBrush("LawnGreen");
		public static SolidColorBrush LemonChiffon = new SolidColorBrush("LemonChiffon");
		public static SolidColorBrush LightBlue = new SolidColorBrush("LightBlue");
		public static SolidColorBrush LightCoral = new SolidColorBrush("LightCoral");
		public static SolidColorBrush LightCyan = new SolidColorBrush("LightCyan");
		public static SolidColorBrush LightGoldenrodYellow = new SolidColorBrush("LightGoldenrodYellow");
		public static SolidColorBrush LightGray = new SolidColorBrush("LightGray");
		public static SolidColorBrush LightGreen = new SolidColorBrush("LightGreen");
		public static SolidColorBrush LightGrey = new SolidColorBrush("LightGrey");
		public static SolidColorBrush LightPink = new SolidColorBrush("LightPink");
		public static SolidColorBrush LightSalmon = new SolidColorBrush("LightSalmon");
		public static SolidColorBrush LightSeaGreen = new SolidColorBrush("LightSeaGreen");
		public static SolidColorBrush LightSkyBlue = new SolidColorBrush("LightSkyBlue");
		public static SolidColorBrush LightSlateGray = new SolidColorBrush("LightSlateGray");
		public static SolidColorBrush LightSlateGrey = new SolidColorBrush("LightSlateGrey");
		public static SolidColorBrush LightSteelBlue = new SolidColorBrush("LightSteelBlue");
		public static SolidColorBrush LightYellow = new SolidColorBrush("LightYellow");
		public static SolidColorBrush Lime = new SolidColorBrush("Lime");
		public static SolidColorBrush LimeGreen = new SolidColorBrush("LimeGreen");
		public static SolidColorBrush Linen = new SolidColorBrush("Linen");
		public static SolidColorBrush Magenta = new SolidColorBrush("Magenta");
		public static SolidColorBrush Maroon = new SolidColorBrush("Maroon");
		public static SolidColorBrush MediumAquamarine = new SolidColorBrush("MediumAquamarine");
		public static SolidColorBrush MediumBlue = new SolidColorBrush("MediumBlue");
		public static SolidColorBrush MediumOrchid = new SolidColorBrush("MediumOrchid");
		public static SolidColorBrush MediumPurple = new SolidColorBrush("MediumPurple");
		public static SolidColorBrush MediumSeaGreen = new SolidColorBrush("MediumSeaGreen");
		public static SolidColorBrush MediumSlateBlue = new SolidColorBrush("MediumSlateBlue");
		public static SolidColorBrush MediumSpringGreen = new SolidColorBrush("MediumSpringGreen");
		public static SolidColorBrush MediumTurquoise = new SolidColorBrush("MediumTurquoise");
		public static SolidColorBrush MediumVioletRed = new SolidColorBrush("MediumVioletRed");
		public static SolidColorBrush MidnightBlue = new SolidColorBrush("MidnightBlue");
		public static SolidColorBrush MintCream = new SolidColorBrush("MintCream");
		public static SolidColorBrush MistyRose = new SolidColorBrush("MistyRose");
		public static SolidColorBrush Moccasin = new SolidColorBrush("Moccasin");
		public static SolidColorBrush NavajoWhite = new SolidColorBrush("NavajoWhite");
		public static SolidColorBrush Navy = new SolidColorBrush("Navy");
		public static SolidColorBrush OldLace = new SolidColorBrush("OldLace");
		public static SolidColorBrush Olive = new SolidColorBrush("Olive");
		public static SolidColorBrush OliveDrab = new SolidColorBrush("OliveDrab");
		public static SolidColorBrush OrangeRed = new SolidColorBrush("OrangeRed");
		public static SolidColorBrush Orchid = new SolidColorBrush("Orchid");
		public static SolidColorBrush PaleGoldenrod = new SolidColorBrush("PaleGoldenrod");
		public static SolidColorBrush PaleGreen = new SolidColorBrush("PaleGreen");
		public static SolidColorBrush PaleTurquoise = new SolidColorBrush("PaleTurquoise");
		public static SolidColorBrush PaleVioletRed = new SolidColorBrush("PaleVioletRed");
		public static SolidColorBrush PapayaWhip = new SolidColorBrush("PapayaWhip");
		public static SolidColorBrush PeachPuff = new SolidColorBrush("PeachPuff");
		public static SolidColorBrush Peru = new SolidColorBrush("Peru");
		public static SolidColorBrush Pink = new SolidColorBrush("Pink");
		public static SolidColorBrush Plum = new SolidColorBrush("Plum");
		public static SolidColorBrush PowderBlue = new SolidColorBrush("PowderBlue");
		public static SolidColorBrush Purple = new SolidColorBrush("Purple");
		public static SolidColorBrush RosyBrown = new SolidColorBrush("RosyBrown");
		public static SolidColorBrush RoyalBlue = new SolidColorBrush("RoyalBlue");
		public static SolidColorBrush SaddleBrown = new SolidColorBrush("SaddleBrown");
		public static SolidColorBrush Salmon = new SolidColorBrush("Salmon");
		public static SolidColorBrush SandyBrown = new SolidColorBrush("SandyBrown");
		public static SolidColorBrush SeaGreen = new SolidColorBrush("SeaGreen");
		public static SolidColorBrush Seashell = new SolidColorBrush("Seashell");
		public static SolidColorBrush Sienna = new SolidColorBrush("Sienna");
		public static SolidColorBrush Silver = new SolidColorBrush("Silver");
		public static SolidColorBrush SkyBlue = new SolidColorBrush("SkyBlue");
		public static SolidColorBrush SlateBlue = new SolidColorBrush("SlateBlue");
		public static SolidColorBrush SlateGray = new SolidColorBrush("SlateGray");
		public static SolidColorBrush SlateGrey = new SolidColorBrush("SlateGrey");
		public static SolidColorBrush Snow = new SolidColorBrush("Snow");
		public static SolidColorBrush SpringGreen = new SolidColorBrush("SpringGreen");
		public static SolidColorBrush SteelBlue = new SolidColorBrush("SteelBlue");
		public static SolidColorBrush Tan = new SolidColorBrush("Tan");
		public static SolidColorBrush Teal = new SolidColorBrush("Teal");
		public static SolidColorBrush Thistle = new SolidColorBrush("Thistle");
		public static SolidColorBrush Tomato = new SolidColorBrush("Tomato");
		public static SolidColorBrush Turquoise = new SolidColorBrush("Turquoise");
		public static SolidColorBrush Violet = new SolidColorBrush("Violet");
		public static SolidColorBrush Wheat = new SolidColorBrush("Wheat");
		public static SolidColorBrush WhiteSmoke = new SolidColorBrush("WhiteSmoke");
		public static SolidColorBrush YellowGreen = new SolidColorBrush("YellowGreen");
		/// <summary>
		/// Transparent is looked up like any other name, through the case "transparent"; what it
		/// paints depends on how SolidColorBrush reads that string.
		/// </summary>
		public static SolidColorBrush Transparent = new SolidColorBrush("Transparent");

		/// <summary>
		/// Instances carry no state, since every brush member is static; no instance is needed to
		/// reach the fields or the lookup.
		/// </summary>
		public Brushes()
		{
		}

		/// <summary>
		/// Resolves a color name to the matching shared brush. The name must not be null, since
		/// ToLower is called on it directly and a null name throws NullReferenceException. An empty
		/// string or a name with spaces or other extra characters matches no case and yields null,
		/// for instance " red" or "light gray".
		/// </summary>
		internal static SolidColorBrush SolidColorBrushFromName(string colorName)
		{

			#region All the colors
			// ToLower uses the current culture's casing rules, and the lowercased text must equal
			// a case label exactly: "DarkBlue" becomes "darkblue" and returns DarkBlue, while
			// "Dark Blue" becomes "dark blue" and falls through to null. No prefix or partial
			// matching happens, so "gold" returns Gold and never GoldenRod.
			switch(colorName.ToLower())
			{
				// Each case returns the field's current value rather than a new brush, so calls
				// with "Red" and "RED" hand back the very same object.
				case "red":
					return Red;
				case "green":
					return Green;
				case "black":
					return Black;
				case "yellow":
					return Yellow;
				case "blue":
					return Blue;
				case "white":
					return White;
				case "brown":
					return Brown;
				case "gold":
					return Gold;
				// "gray" and "grey" lead to different fields, Gray and Grey, so both spellings are
				// accepted but the two results are not reference-equal.
				case "gray":
					return Gray;
				case "grey":
					return Grey;
				case "orange":
					return Orange;
				case "aliceblue":
					return AliceBlue;
				case "antiquewhite":
					return AntiqueWhite;
				case "aqua":
					return Aqua;
				case "aquamarine":
					return Aquamarine;
				case "azure":
					return Azure;
				case "beige":
					return Beige;
				case "bisque":
					return Bisque;
				case "blanchedalmond":
					return BlanchedAlmond;
				case "blueviolet":
					return BlueViolet;
				case "burlywood":
					return BurlyWood;
				case "cadetblue":
					return CadetBlue;
				case "chartreuse":
					return Chartreuse;
				case "chocolate":
					return Chocolate;
				case "coral":
					return Coral;
				// Case labels are written all lowercase; a label containing an uppercase letter
				// could never match, because the input is always lowercased before the switch.
				case "cornflowerblue":
					return CornFlowerBlue;
				case "cornsilk":
					return CornSilk;
				case "crimson":
					return Crimson;
				case "cyan":
					return Cyan;
				case "darkblue":
					return DarkBlue;
				case "darkcyan":
					return DarkCyan;
				case "darkgoldenrod":
					return DarkGoldenrod;
				case "darkgray":
					return DarkGray;
				case "darkgreen":
					return DarkGreen;
				case "darkgrey":
					return DarkGrey;
				case "darkkhaki":
					return DarkKhaki;
				case "darkmagenta":
					return DarkMagenta;
				case "darkolivegreen":
					return DarkOliveGreen;
				case "darkorange":
					return DarkOrange;
				case "darkorchid":
					return DarkOrchid;
				case "darkred":
					return DarkRed;
				case "darksalmon":
					return DarkSalmon;
				case "darkseagreen":
					return DarkSeaGreen;
				case "darkslateblue":
					return DarkSlateBlue;
				case "darkslategray":
					return DarkSlateGray;
				case "darkslategrey":
					return DarkSlateGrey;
				case "darkturquoise":
					return DarkTurquoise;
				case "darkviolet":
					return DarkViolet;
				case "deeppink":
					return DeepPink;
				case "deepskyblue":
					return DeepSkyBlue;
				case "dimgray":
					return DimGray;
				case "dimgrey":
					return DimGrey;
				case "dodgerblue":
					return DodgerBlue;
				case "firebrick":
					return FireBrick;
				case "floralwhite":
					return FloralWhite;
				case "forestgreen":
					return ForestGreen;
				case "fuchsia":
					return Fuchsia;
				case "gainsboro":
					return Gainsboro;
				case "ghostwhite":
					return GhostWhite;
				// "goldenrod" returns the field named GoldenRod, whose name differs in case from
				// the label; only the lowercased forms have to line up.
				case "goldenrod":
					return GoldenRod;
				case "greenyellow":
					return GreenYellow;
				case "honeydew":
					return Honeydew;
				case "hotpink":
					return HotPink;
				case "indianred":
					return IndianRed;
				case "indigo":
					return Indigo;
				case "ivory":
					return Ivory;
				case "khaki":
					return Khaki;
				case "lavender":
					return Lavender;
				case "lavenderblush":
					return LavenderBlush;
				case "lawngreen":
					return LawnGreen;
				case "lemonchiffon":
					return LemonChiffon;
				case "lightblue":
					return LightBlue;
				case "lightcoral":
					return LightCoral;
				case "lightcyan":
					return LightCyan;
				case "lightgoldenrodyellow":
					return LightGoldenrodYellow;
				case "lightgray":
					return LightGray;
				case "lightgreen":
					return LightGreen;
				case "lightgrey":
					return LightGrey;
				case "lightpink":
					return LightPink;
				case "lightsalmon":
					return LightSalmon;
				case "lightseagreen":
					return LightSeaGreen;
				case "lightskyblue":
					return LightSkyBlue;
				// As with the other Gray/Grey pairs, "lightslategray" and "lightslategrey" each
				// return their own field, so code comparing brushes by reference treats the two
				// spellings as different brushes.
				case "lightslategray":
					return LightSlateGray;
				case "lightslategrey":
					return LightSlateGrey;
				case "lightsteelblue":
					return LightSteelBlue;
				case "lightyellow":
					return LightYellow;
				case "lime":
					return Lime;
				case "limegreen":
					return LimeGreen;
				case "linen":
					return Linen;
				case "magenta":
					return Magenta;
				case "maroon":
					return Maroon;
				case "mediumaquamarine":
					return MediumAquamarine;
				case "mediumblue":
					return MediumBlue;
				case "mediumorchid":
					return MediumOrchid;
				case "mediumpurple":
					return MediumPurple;
				case "mediumseagreen":
					return MediumSeaGreen;
				case "mediumslateblue":
					return MediumSlateBlue;
				case "mediumspringgreen":
					return MediumSpringGreen;
				case "mediumturquoise":
					return MediumTurquoise;
				case "mediumvioletred":
					return MediumVioletRed;
				case "midnightblue":
					return MidnightBlue;
				case "mintcream":
					return MintCream;
				case "mistyrose":
					return MistyRose;
				case "moccasin":
					return Moccasin;
				case "navajowhite":
					return NavajoWhite;
				case "navy":
					return Navy;
				case "oldlace":
					return OldLace;
				case "olive":
					return Olive;
				case "olivedrab":
					return OliveDrab;
				case "orangered":
					return OrangeRed;
				case "orchid":
					return Orchid;
				case "palegoldenrod":
					return PaleGoldenrod;
				case "palegreen":
					return PaleGreen;
				case "paleturquoise":
					return PaleTurquoise;
				case "palevioletred":
					return PaleVioletRed;
				case "papayawhip":
					return PapayaWhip;
				case "peachpuff":
					return PeachPuff;
				case "peru":
					return Peru;
				case "pink":
					return Pink;
				case "plum":
					return Plum;
				case "powderblue":
					return PowderBlue;
				case "purple":
					return Purple;
				case "rosybrown":
					return RosyBrown;
				case "royalblue":
					return RoyalBlue;
				case "saddlebrown":
					return SaddleBrown;
				case "salmon":
					return Salmon;
				case "sandybrown":
					return SandyBrown;
				case "seagreen":
					return SeaGreen;
				case "seashell":
					return Seashell;
				case "sienna":
					return Sienna;
				case "silver":
					return Silver;
				case "skyblue":
					return SkyBlue;
				case "slateblue":
					return SlateBlue;
				case "slategray":
					return SlateGray;
				case "slategrey":
					return SlateGrey;
				case "snow":
					return Snow;
				case "springgreen":
					return SpringGreen;
				case "steelblue":
					return SteelBlue;
				case "tan":
					return Tan;
				case "teal":
					return Teal;
				case "thistle":
					return Thistle;
				case "tomato":
					return Tomato;
				case "turquoise":
					return Turquoise;
				case "violet":
					return Violet;
				case "wheat":
					return Wheat;
				case "whitesmoke":
					return WhiteSmoke;
				case "yellowgreen":
					return YellowGreen;
				// Transparent is the last case; a brush added as a new field needs its own
				// lowercase case here too, or lookup by its name returns null.
				case "transparent":
					return Transparent;
			}
			#endregion
			// Reached when no case matched; callers receive null instead of an exception, so they
			// must check the result before using it.
			return null;
		}
	}
}
