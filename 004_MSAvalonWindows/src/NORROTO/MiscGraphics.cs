/*
 * Converts colours between text and System.Drawing.Color for drawing code. MakeColorRGB writes a
 * Color as a lowercase #rrggbb string, and ColorFromString reads text back, using an opacity from
 * 0 to 1 as the alpha. ColorFromString tries these forms in order: the keywords transparent and
 * none, an rgb(...) list, a # hex code, and finally a colour name, which it hands to
 * ColorFromName. ColorFromName looks up a lowercase name in a table of 148 names that it rebuilds
 * on each call, so callers must lowercase names before passing them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;

/* 
 * Various drawing functions and data
 * 
*/
namespace NORROTO
{
	/// <summary>
	/// Holds only static helpers; the public constructor is empty, so an instance carries no data.
	/// </summary>
	class MiscGraphics
	{
		public MiscGraphics()
		{
		}
		/// <summary>
		/// Writes the red, green and blue bytes as two lowercase hex digits each and drops alpha,
		/// so (255,165,0) gives "#ffa500".
		/// </summary>
		public static string MakeColorRGB(Color color)
		{
			// System.Drawing compares Color by value and by name, so only Color.Empty and the
			// named Color.Transparent give the empty string; a colour built by FromArgb with alpha
			// 0 is still written as hex.
			if (color == Color.Empty || color == Color.Transparent)
				return "";
			return "#" + color.R.ToString("x2") + color.G.ToString("x2") + color.B.ToString("x2");
		}
		/// <summary>
		/// Matches the text without regard to case after trimming it, then builds the alpha from
		/// opacity, which must lie in 0..1; outside that range the alpha conversion or
		/// Color.FromArgb throws. The empty string, none and transparent return the named
		/// Color.Transparent without using opacity.
		/// </summary>
		public static Color ColorFromString(string colorValue, double opacity)
		{
			colorValue = colorValue.ToUpper();
			colorValue = colorValue.Trim();
			if ( colorValue == "TRANSPARENT")
				return Color.Transparent;
			// Length is tested only after trimming, so input that is all blanks also counts as no
			// colour.
			if ( colorValue == "NONE" || colorValue.Length == 0)
				return Color.Transparent;
			// could be RGB value in format RGB(a,b,c) where a, b, c can be 0%-100%
			if ( colorValue[0] == 'R' && colorValue[1] == 'G' && colorValue[2] == 'B')
			{
				// Strips the wrapper, so "RGB(50%, 0, 100)" becomes "50%, 0, 100" and splits at
				// commas into "50%", " 0" and " 100"; Convert.ToSingle accepts the spaces left
				// around each part.
				colorValue = colorValue.Replace("RGB(","");
				colorValue = colorValue.Replace(")","");
				colorValue.Trim();
				string[] temp = colorValue.Split(',');
				float[] rgbvalues = new float[3];
				int i = 0;
				foreach (string x in temp)
				{
					// A part with % is scaled by 2.55 so that 100% maps to 255; "50%" gives 127.5,
					// which Convert.ToInt32 below rounds to 128. Parts without % are taken as
					// channel values from 0 to 255, and the slot index i follows the order of the
					// parts.
					if (x.IndexOf('%') != -1)
						// have to normalize it so 100% pixel color would fit in a byte
						rgbvalues[i] = Convert.ToSingle(temp[i].Replace("%",""))*2.55f;
					else
						rgbvalues[i] = Convert.ToSingle(temp[i]);
					i++;
				}
				// Alpha here is opacity*255 truncated by the cast, so opacity 0.5 gives 127; the
				// channels are rounded, and a channel outside 0-255 makes Color.FromArgb throw.
				return Color.FromArgb((int)(opacity*255),Convert.ToInt32(rgbvalues[0]),Convert.ToInt32(rgbvalues[1]),Convert.ToInt32(rgbvalues[2]));
			}
			else
				// Could be a HTML color values like #43ab2f
				if (colorValue[0] == '#') 
			{
				// shorten version
				byte red = 0, green = 0, blue = 0;
				// A four-character code such as "#3AF" doubles each digit, computed as digit*17: 3
				// gives 51, A gives 170 and F gives 255.
				if ( colorValue.Length == 4 ) // shorten version #rgb
				{
					red = Convert.ToByte(colorValue[1].ToString(),16);
					red = Convert.ToByte(red*17);
					green = Convert.ToByte(colorValue[2].ToString(),16);
					green = Convert.ToByte(green*17);
					blue = Convert.ToByte(colorValue[3].ToString(),16);
					blue = Convert.ToByte(blue*17);
				}
				else
				{
					// Any other length is read as #RRGGBB from fixed offsets 1, 3 and 5, so
					// "#43AB2F" gives 67, 171 and 47; characters after the seventh are not read,
					// and a shorter code makes Substring throw.
					string colorPart = colorValue.Substring(1,2);
					red = Convert.ToByte(colorPart,16);
					colorPart = colorValue.Substring(3,2);
					green = Convert.ToByte(colorPart,16);
					colorPart = colorValue.Substring(5,2);
					blue = Convert.ToByte(colorPart,16);
				}
				// Convert.ToByte rounds instead of truncating, so opacity 0.5 yields 128 here
				// against 127 in the rgb branch; opacity above 1 throws OverflowException.
				byte alpha = Convert.ToByte(opacity*255);
				return Color.FromArgb(alpha, red, green, blue);
			}
			else
			{
				// could be a predefined color name; an unknown one stays transparent
				Color color = ColorFromName(colorValue.ToLower());
				// Scaling by color.A rather than by 255 keeps an unknown name, which comes back
				// with alpha 0, at alpha 0 for any opacity; known names have alpha 255. The result
				// is a FromArgb value, not the named Color.Transparent, so MakeColorRGB would
				// write an unknown name's result as "#ffffff".
				return Color.FromArgb((int)(opacity*color.A), color.R, color.G, color.B);
			}
		}
		internal static string currentColor = "";
		/// <summary>
		/// Maps a lowercase name to a Color in two steps: the hashtable turns the name into an
		/// index, and the switch turns the index into RGB values, so a new name needs both a key
		/// here and a matching case below. Lookup is case-sensitive, and a null or unknown name
		/// gives Color.Transparent. Alternate spellings such as gray and grey have separate indexes
		/// with the same RGB.
		/// </summary>
		public static Color ColorFromName(string colorName)
		{
			// The table is rebuilt on every call; capacity 296 with load factor 0.5 holds the 148
			// entries. Hashtable.Add throws ArgumentException on a repeated key, so a duplicate
			// name here would make every call fail.
			Hashtable ht = new Hashtable(296,(float)0.5);
			ht.Add("red",0);
			ht.Add("green",1);
			ht.Add("black",2);
			ht.Add("yellow",3);
			ht.Add("blue",4);
			ht.Add("white",5);
			ht.Add("brown",6);
			ht.Add("gold",7);
			ht.Add("gray",8);
			ht.Add("grey",9);
			ht.Add("orange",10);
			ht.Add("aliceblue",11);
			ht.Add("antiquewhite",12);
			ht.Add("aqua",13);
			ht.Add("aquamarine",14);
			ht.Add("azure",15);
			ht.Add("beige",16);
			ht.Add("bisque",17);
			ht.Add("blanchedalmond",18);
			ht.Add("blueviolet",19);
			ht.Add("burlywood",20);
			ht.Add("cadetblue",21);
			ht.Add("chartreuse",22);
			ht.Add("chocolate",23);
			ht.Add("coral",24);
			ht.Add("cornflowerblue",25);
			ht.Add("cornsilk",26);
			ht.Add("crimson",27);
			ht.Add("cyan",28);
			ht.Add("darkblue",29);
			ht.Add("darkcyan",30);
			ht.Add("darkgoldenrod",31);
			ht.Add("darkgray",32);
			ht.Add("darkgreen",33);
			ht.Add("darkgrey",34);
			ht.Add("darkkhaki",35);
			ht.Add("darkmagenta",36);
			ht.Add("darkolivegreen",37);
			ht.Add("darkorange",38);
			ht.Add("darkorchid",39);
			ht.Add("darkred",40);
			ht.Add("darksalmon",41);
			ht.Add("darkseagreen",42);
			ht.Add("darkslateblue",43);
			ht.Add("darkslategray",44);
			ht.Add("darkslategrey",45);
			ht.Add("darkturquoise",46);
			ht.Add("darkviolet",47);
			ht.Add("deeppink",48);
			ht.Add("deepskyblue",49);
			ht.Add("dimgray",50);
			ht.Add("dimgrey",51);
			ht.Add("dodgerblue",52);
			ht.Add("firebrick",53);
			ht.Add("floralwhite",54);
			ht.Add("forestgreen",55);
			ht.Add("fuchsia",56);
			ht.Add("gainsboro",57);
			ht.Add("ghostwhite",58);
			ht.Add("goldenrod",59);
			ht.Add("greenyellow",60);
			ht.Add("honeydew",61);
			ht.Add("hotpink",62);
			ht.Add("indianred",63);
			ht.Add("indigo",64);
			ht.Add("ivory",65);
			ht.Add("khaki",66);
			ht.Add("lavender",67);
			ht.Add("lavenderblush",68);
			ht.Add("lawngreen",69);
			ht.Add("lemonchiffon",70);
			ht.Add("lightblue",71);
			ht.Add("lightcoral",72);
			ht.Add("lightcyan",73);
			ht.Add("lightgoldenrodyellow",74);
			ht.Add("lightgray",75);
			ht.Add("lightgreen",76);
			ht.Add("lightgrey",77);
			ht.Add("lightpink",78);
			ht.Add("lightsalmon",79);
			ht.Add("lightseagreen",80);
			ht.Add("lightskyblue",81);
			ht.Add("lightslategray",82);
			ht.Add("lightslategrey",83);
			ht.Add("lightsteelblue",84);
			ht.Add("lightyellow",85);
			ht.Add("lime",86);
			ht.Add("limegreen",87);
			ht.Add("linen",88);
			ht.Add("magenta",89);
			ht.Add("maroon",90);
			ht.Add("mediumaquamarine",91);
			ht.Add("mediumblue",92);
			ht.Add("mediumorchid",93);
			ht.Add("mediumpurple",94);
			ht.Add("mediumseagreen",95);
			ht.Add("mediumslateblue",96);
			ht.Add("mediumspringgreen",97);
			ht.Add("mediumturquoise",98);
			ht.Add("mediumvioletred",99);
			ht.Add("midnightblue",100);
			ht.Add("mintcream",101);
			ht.Add("mistyrose",102);
			ht.Add("moccasin",103);
			ht.Add("navajowhite",104);
			ht.Add("navy",105);
			ht.Add("oldlace",106);
			ht.Add("olive",107);
			ht.Add("olivedrab",108);
			ht.Add("orangered",109);
			ht.Add("orchid",110);
			ht.Add("palegoldenrod",111);
			ht.Add("palegreen",112);
			ht.Add("paleturquoise",113);
			ht.Add("palevioletred",114);
			ht.Add("papayawhip",115);
			ht.Add("peachpuff",116);
			ht.Add("peru",117);
			ht.Add("pink",118);
			ht.Add("plum",119);
			ht.Add("powderblue",120);
			ht.Add("purple",121);
			ht.Add("rosybrown",122);
			ht.Add("royalblue",123);
			ht.Add("saddlebrown",124);
			ht.Add("salmon",125);
			ht.Add("sandybrown",126);
			ht.Add("seagreen",127);
			ht.Add("seashell",128);
			ht.Add("sienna",129);
			ht.Add("silver",130);
			ht.Add("skyblue",131);
			ht.Add("slateblue",132);
			ht.Add("slategray",133);
			ht.Add("slategrey",134);
			ht.Add("snow",135);
			ht.Add("springgreen",136);
			ht.Add("steelblue",137);
			ht.Add("tan",138);
			ht.Add("teal",139);
			ht.Add("thistle",140);
			ht.Add("tomato",141);
			ht.Add("turquoise",142);
			ht.Add("violet",143);
			ht.Add("wheat",144);
			ht.Add("whitesmoke",145);
			ht.Add("yellowgreen",146);
			ht.Add("transparent",147);
			// The null test is needed because Hashtable throws on a null key; a missing key reads
			// as null and sends the method to Transparent.
			object index = colorName == null ? null : ht[colorName];
			if (index == null)
				return Color.Transparent;
			// Colours are built with the three-argument FromArgb, so every named colour except
			// transparent is fully opaque.
			switch ((int)index)
			{
				case 0: return Color.FromArgb(255,0,0);
				case 1: return Color.FromArgb(0,128,0);
				case 2: return Color.FromArgb(0,0,0);
				case 3: return Color.FromArgb(255,255,0);
				case 4: return Color.FromArgb(0,0,255);
				case 5: return Color.FromArgb(255,255,255);
				case 6: return Color.FromArgb(165,42,42);
				case 7: return Color.FromArgb(255,215,0); 
				case 8: return Color.FromArgb(128,128,128);
				case 9: return Color.FromArgb(128,128,128);
				case 10: return Color.FromArgb(255,165,0);
				case 11: return Color.FromArgb(240,248,255);//ALICEBLUE
				case 12: return Color.FromArgb(250,235,215);//ANTIQUEWHITE 
				case 13: return Color.FromArgb(0,255,255);//AQUA 
				case 14: return Color.FromArgb(127,255,212);//AQUAMARINE 
				case 15: return Color.FromArgb(240,255,255);//AZURE 
				case 16: return Color.FromArgb(245,245,220);//BEIGE 
				case 17: return Color.FromArgb(255,228,196);//BISQUE 
				case 18: return Color.FromArgb(255,235,205);//BLANCHEDALMOND 
				case 19: return Color.FromArgb(138,43,226);//BLUEVIOLET 
				case 20: return Color.FromArgb(222,184,135);//BURLYWOOD 
				case 21: return Color.FromArgb(95,158,160);//CADETBLUE 
				case 22: return Color.FromArgb(127,255,0);//CHARTREUSE 
				case 23: return Color.FromArgb(210,105,30);//CHOCOLATE 
				case 24: return Color.FromArgb(255,127,80);//CORAL 
				case 25: return Color.FromArgb(100,149,237);//CORNFLOWERBLUE 
				case 26: return Color.FromArgb(255,248,220);//CORNSILK 
				case 27: return Color.FromArgb(220,20,60);//CRIMSON 
				case 28: return Color.FromArgb(0,255,255);//CYAN 
				case 29: return Color.FromArgb(0,0,139);//DARKBLUE 
				case 30: return Color.FromArgb(0,139,139);//DARKCYAN 
				case 31: return Color.FromArgb(184,134,11);//DARKGOLDENROD 
				case 32: return Color.FromArgb(169,169,169);//DARKGRAY 
				case 33: return Color.FromArgb(0,100,0);//DARKGREEN 
				case 34: return Color.FromArgb(169,169,169);//DARKGREY 
				case 35: return Color.FromArgb(189,183,107);//DARKKHAKI 
				case 36: return Color.FromArgb(139,0,139);//DARKMAGENTA 
				case 37: return Color.FromArgb(85,107,47);//DARKOLIVEGREEN 
				case 38: return Color.FromArgb(255,140,0);//DARKORANGE 
				case 39: return Color.FromArgb(153,50,204);//DARKORCHID 
				case 40: return Color.FromArgb(139,0,0);//DARKRED 
				case 41: return Color.FromArgb(233,150,122);//DARKSALMON 
				case 42: return Color.FromArgb(143,188,143);//DARKSEAGREEN 
				case 43: return Color.FromArgb(72,61,139);//DARKSLATEBLUE 
				case 44: return Color.FromArgb(47,79,79);//DARKSLATEGRAY 
				case 45: return Color.FromArgb(47,79,79);//DARKSLATEGREY 
				case 46: return Color.FromArgb(0,206,209);//DARKTURQUOISE 
				case 47: return Color.FromArgb(148,0,211);//DARKVIOLET 
				case 48: return Color.FromArgb(255,20,147);//DEEPPINK 
				case 49: return Color.FromArgb(0,191,255);//DEEPSKYBLUE 
				case 50: return Color.FromArgb(105,105,105);//DIMGRAY 
				case 51: return Color.FromArgb(105,105,105);//DIMGREY 
				case 52: return Color.FromArgb(30,144,255);//DODGERBLUE 
				case 53: return Color.FromArgb(178,34,34);//FIREBRICK 
				case 54: return Color.FromArgb(255,250,240);//FLORALWHITE 
				case 55: return Color.FromArgb(34,139,34);//FORESTGREEN 
				case 56: return Color.FromArgb(255,0,255);//FUCHSIA 
				case 57: return Color.FromArgb(220,220,220);//GAINSBORO 
				case 58: return Color.FromArgb(248,248,255);//GHOSTWHITE 
				case 59: return Color.FromArgb(218,165,32);//GOLDENROD 
				case 60: return Color.FromArgb(173,255,47);//GREENYELLOW 
				case 61: return Color.FromArgb(240,255,240);//HONEYDEW 
				case 62: return Color.FromArgb(255,105,180);//HOTPINK 
				case 63: return Color.FromArgb(205,92,92);//INDIANRED 
				case 64: return Color.FromArgb(75,0,130);//INDIGO 
				case 65: return Color.FromArgb(255,255,240);//IVORY 
				case 66: return Color.FromArgb(240,230,140);//KHAKI 
				case 67: return Color.FromArgb(230,230,250);//LAVENDER 
				case 68: return Color.FromArgb(255,240,245);//LAVENDERBLUSH 
				case 69: return Color.FromArgb(124,252,0);//LAWNGREEN 
				case 70: return Color.FromArgb(255,250,205);//LEMONCHIFFON 
				case 71: return Color.FromArgb(173,216,230);//LIGHTBLUE 
				case 72: return Color.FromArgb(240,128,128);//LIGHTCORAL 
				case 73: return Color.FromArgb(224,255,255);//LIGHTCYAN 
				case 74: return Color.FromArgb(250,250,210);//LIGHTGOLDENRODYELLOW 
				case 75: return Color.FromArgb(211,211,211);//LIGHTGRAY 
				case 76: return Color.FromArgb(144,238,144);//LIGHTGREEN 
				case 77: return Color.FromArgb(211,211,211);//LIGHTGREY 
				case 78: return Color.FromArgb(255,182,193);//LIGHTPINK 
				case 79: return Color.FromArgb(255,160,122);//LIGHTSALMON 
				case 80: return Color.FromArgb(32,178,170);//LIGHTSEAGREEN 
				case 81: return Color.FromArgb(135,206,250);//LIGHTSKYBLUE 
				case 82: return Color.FromArgb(119,136,153);//LIGHTSLATEGRAY 
				case 83: return Color.FromArgb(119,136,153);//LIGHTSLATEGREY 
				case 84: return Color.FromArgb(176,196,222);//LIGHTSTEELBLUE 
				case 85: return Color.FromArgb(255,255,224);//LIGHTYELLOW 
				case 86: return Color.FromArgb(0,255,0);//LIME 
				case 87: return Color.FromArgb(50,205,50);//LIMEGREEN 
				case 88: return Color.FromArgb(250,240,230);//LINEN 
				case 89: return Color.FromArgb(255,0,255);//MAGENTA 
				case 90: return Color.FromArgb(128,0,0);//MAROON 
				case 91: return Color.FromArgb(102,205,170);//MEDIUMAQUAMARINE 
				case 92: return Color.FromArgb(0,0,205);//MEDIUMBLUE 
				case 93: return Color.FromArgb(186,85,211);//MEDIUMORCHID 
				case 94: return Color.FromArgb(147,112,219);//MEDIUMPURPLE 
				case 95: return Color.FromArgb(60,179,113);//MEDIUMSEAGREEN 
				case 96: return Color.FromArgb(123,104,238);//MEDIUMSLATEBLUE 
				case 97: return Color.FromArgb(0,250,154);//MEDIUMSPRINGGREEN 
				case 98: return Color.FromArgb(72,209,204);//MEDIUMTURQUOISE 
				case 99: return Color.FromArgb(199,21,133);//MEDIUMVIOLETRED 
				case 100: return Color.FromArgb(25,25,112);//MIDNIGHTBLUE 
				case 101: return Color.FromArgb(245,255,250);//MINTCREAM 
				case 102: return Color.FromArgb(255,228,225);//MISTYROSE 
				case 103: return Color.FromArgb(255,228,181);//MOCCASIN 
				case 104: return Color.FromArgb(255,222,173);//NAVAJOWHITE 
				case 105: return Color.FromArgb(0,0,128);//NAVY 
				case 106: return Color.FromArgb(253,245,230);//OLDLACE 
				case 107: return Color.FromArgb(128,128,0);//OLIVE 
				case 108: return Color.FromArgb(107,142,35);//OLIVEDRAB 
				case 109: return Color.FromArgb(255,69,0);//ORANGERED 
				case 110: return Color.FromArgb(218,112,214);//ORCHID 
				case 111: return Color.FromArgb(238,232,170);//PALEGOLDENROD 
				case 112: return Color.FromArgb(152,251,152);//PALEGREEN 
				case 113: return Color.FromArgb(175,238,238);//PALETURQUOISE 
				case 114: return Color.FromArgb(219,112,147);//PALEVIOLETRED 
				case 115: return Color.FromArgb(255,239,213);//PAPAYAWHIP 
				case 116: return Color.FromArgb(255,218,185);//PEACHPUFF 
				case 117: return Color.FromArgb(205,133,63);//PERU 
				case 118: return Color.FromArgb(255,192,203);//PINK 
				case 119: return Color.FromArgb(221,160,221);//PLUM 
				case 120: return Color.FromArgb(176,224,230);//POWDERBLUE 
				case 121: return Color.FromArgb(128,0,128);//PURPLE 
				case 122: return Color.FromArgb(188,143,143);//ROSYBROWN 
				case 123: return Color.FromArgb(65,105,225);//ROYALBLUE 
				case 124: return Color.FromArgb(139,69,19);//SADDLEBROWN 
				case 125: return Color.FromArgb(250,128,114);//SALMON 
				case 126: return Color.FromArgb(244,164,96);//SANDYBROWN 
				case 127: return Color.FromArgb(46,139,87);//SEAGREEN 
				case 128: return Color.FromArgb(255,245,238);//SEASHELL 
				case 129: return Color.FromArgb(160,82,45);//SIENNA 
				case 130: return Color.FromArgb(192,192,192);//SILVER 
				case 131: return Color.FromArgb(135,206,235);//SKYBLUE 
				case 132: return Color.FromArgb(106,90,205);//SLATEBLUE 
				case 133: return Color.FromArgb(112,128,144);//SLATEGRAY 
				case 134: return Color.FromArgb(112,128,144);//SLATEGREY 
				case 135: return Color.FromArgb(255,250,250);//SNOW 
				case 136: return Color.FromArgb(0,255,127);//SPRINGGREEN 
				case 137: return Color.FromArgb(70,130,180);//STEELBLUE 
				case 138: return Color.FromArgb(210,180,140);//TAN 
				case 139: return Color.FromArgb(0,128,128);//TEAL 
				case 140: return Color.FromArgb(216,191,216);//THISTLE 
				case 141: return Color.FromArgb(255,99,71);//TOMATO 
				case 142: return Color.FromArgb(64,224,208);//TURQUOISE 
				case 143: return Color.FromArgb(238,130,238);//VIOLET 
				case 144: return Color.FromArgb(245,222,179);//WHEAT 
				case 145: return Color.FromArgb(245,245,245);//WHITESMOKE 
				case 146: return Color.FromArgb(154,205,50);//YELLOWGREEN 
				case 147: return Color.Transparent;//TRANSPARENT
			}
			// Reached only if an index in the table has no matching case.
			return Color.Transparent;
		}
	}
}
