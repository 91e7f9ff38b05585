/*
 * Converts objects and strings to System.Drawing.Color, turns colours back into names or "R; G; B"
 * text, and replaces one colour in a bitmap. ToColor(object) and IsColor send non-colour values
 * through ToColor(string), which tries a known colour name first and then a list of three or four
 * numbers. ColorName writes the "R; G; B" form that ToColor reads back. Colors and ColorNames list
 * 137 colours in the same order, so index i in one matches index i in the other.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TORVITRO.Drawing
{
	/// <summary>
	/// TORVITRO.Drawing.Color - Color Conversions
	/// </summary>
	public static class Color
	{
		/// <summary>
		/// Verify that an object is a Valid Color "SystemDrawing.Color"
		/// </summary>
		/// <param name="value">Object to examine</param>
		/// <returns>true is Valid Color, else false</returns>
		public static bool IsColor(object value)
		{
			if (value == null) return false;
			// A Color value counts as valid even when it is Color.Empty, because the type check
			// comes before any parsing.
			if (value is System.Drawing.Color) return true;
			// Any other object is judged by its ToString text: it is valid when ToColor parses it
			// to something other than Color.Empty, such as "Red" or "254; 156; 150".
			return Color.ToColor(value.ToString()) != System.Drawing.Color.Empty;
		}

		/// <summary>
		/// Convert an object to a System.Drawing.Color. 
		/// </summary>
		/// <param name="value">Object to convert to a System.Drawing.Color</param>
		/// <returns>System.Drawing.Color, if unsuccessful returns Color.Empty</returns>
		public static System.Drawing.Color ToColor(object value)
		{
			// Color values are returned unchanged, any other non-null object is parsed through its
			// ToString text, and null yields Color.Empty.
			if (value is System.Drawing.Color) return (System.Drawing.Color)value;
			if (value != null) return Color.ToColor(value.ToString());
			return System.Drawing.Color.Empty;
		}

		/// <summary>
		/// Returns a color name (example: "Red")
		/// </summary>
		/// <param name="color">System.Drawing.Color to get color name for</param>
		/// <returns>if KnownColor returns color.Name else returns color as string (example: "254; 156; 150")</returns>
		public static string ColorName(System.Drawing.Color color)
		{
			// Only colours created from a name count as known, so a colour built with
			// FromArgb(255, 0, 0) comes out as "255; 0; 0". Alpha is dropped: ARGB (128, 254, 156,
			// 150) gives "254; 156; 150", which ToColor reads back as opaque.
			if (color.IsKnownColor)
				return color.Name;
			else
				return color.R.ToString() + "; " + color.G + "; " + color.B;
		}

		/// <summary>
		/// Convert a String to a System.Drawing.Color. 
		/// Valid colors can be in the form of:
		/// - a color name, optionally wrapped as "Color [...]"
		/// - a ARGB
		/// - a RGB
		/// </summary>
		/// <param name="text">String to convert to a System.Drawing.Color</param>
		/// <returns>System.Drawing.Color, if unsuccessful returns Color.Empty</returns>
		public static System.Drawing.Color ToColor(string text)
		{
			// Empty text returns Color.Empty before any parsing.
			if (text == "") return System.Drawing.Color.Empty;
			System.Drawing.Color color = System.Drawing.Color.Empty;
			// _text is the part that All.Right and All.Left cut out of text around "Color [" and
			// "]". Every later step parses _text except the last fallback, which uses the raw
			// text.
			string _text = All.Left(All.Right(text, "Color ["), "]");
			try
			{
				color = System.Drawing.Color.FromName(_text);
				// FromName never throws: a name that is no known colour goes on to the branches below.
				if (!color.IsKnownColor) throw new ArgumentException(_text);
			}
			catch
			{
				try
				{    //From the forms // Example: "Color [Red]"
					// Both ';' and ',' separate the parts, so "A=255; R=254; G=159; B=152" and
					// "A=255, R=254, G=159, B=152" both split into four parts.
					string[] c = _text.Split(new char[] { ';', ',' });
					// a starts at -2 and r, g, b at -1 so that an unset alpha can be told apart
					// from unset colour parts; i is the index of the first colour part.
					int a = -2, r = -1, g = -1, b = -1, i = 0;
					// Only a four-part text is read with alpha first. When alpha parses, i moves
					// to 1 and red, green and blue come from parts 1 to 3; when it fails, i stays
					// 0 and red is read from that same first part.
					if (c.Length == 4)
					{    // Alpha Red Green Blue
						try { a = int.Parse(All.Right(c[0].Trim(), "=")); i++; }
						catch { }
					}
					// Each part is parsed on its own. A parse failure, or a part index past the
					// end of the array, is swallowed and leaves that channel at -1.
					try { r = int.Parse(All.Right(c[i].Trim(), "=")); }
					catch { }
					try { g = int.Parse(All.Right(c[i + 1].Trim(), "=")); }
					catch { }
					try { b = int.Parse(All.Right(c[i + 2].Trim(), "=")); }
					catch { }
					// All three channels must parse. For example, "254; 156; 150" has three parts
					// and a stays -2, so FromArgb(254, 156, 150) gives an opaque colour.
					if ((r != -1) && (g != -1) && (b != -1))
					{    // Example: "A=255; R=254; G=159; B=152"
						// FromArgb throws ArgumentException for any value outside 0 to 255, as
						// with "300; 0; 0". That exception goes to the outer catch below, which
						// passes the raw text to FromName.
						if (a != -2)
							color = System.Drawing.Color.FromArgb(a, r, g, b);
						else
							color = System.Drawing.Color.FromArgb(r, g, b);
					}
					else
					{    // Match known color name
						// This branch is reached when fewer than three channels parse. The lookup
						// repeats the first FromName call on _text, which already found no known
						// colour, so this path returns Color.Empty.
						try
						{
							color = System.Drawing.Color.FromName(_text);
							if (color.IsKnownColor == false) return System.Drawing.Color.Empty;
						}
						catch { }
					}
				}
				catch
				{
					// This fallback handles an exception from the parsing above, such as FromArgb
					// rejecting a value. color becomes whatever FromName returns for the
					// unstripped text.
					try
					{
						color = System.Drawing.Color.FromName(text);
					}
					catch { }
				}
			}
			return color;
		}

		/// <summary>
		/// Change the color of a bitmap. This code is very slow
		/// A better code consider using unsafe code.
		/// </summary>
		/// <param name="bitmap">Bitmap original image</param>
		/// <param name="source">Source color to replace</param>
		/// <param name="destination">Destination color to replace for</param>
		/// <returns>Bitmap new image with changed color</returns>
		public static Bitmap ChangeColor(Bitmap bitmap, System.Drawing.Color source, System.Drawing.Color destination)
		{
			// Works on a new Bitmap built from the input, so the caller's bitmap keeps its pixels;
			// the returned bitmap is a separate object owned by the caller.
			Bitmap bmp = new Bitmap(bitmap);
			for (int Y = 0; Y < bmp.Height; Y++)
				for (int X = 0; X < bmp.Width; X++)
					if (bmp.GetPixel(X, Y).ToArgb() == source.ToArgb()) bmp.SetPixel(X, Y, destination);
			return bmp;
		}

		/// <summary>
		/// Get Array of Defined Colors.
		/// </summary>
		public static System.Drawing.Color[] Colors
		{
			get
			{
				// A new array is built on every read, so callers may change it without affecting
				// later reads. The 137 entries must stay in the same order as ColorNames.
				System.Drawing.Color[] c = new System.Drawing.Color[137];
				c[0] = System.Drawing.Color.Transparent;
				c[1] = System.Drawing.Color.Black;
				c[2] = System.Drawing.Color.White;
				c[3] = System.Drawing.Color.DimGray;
				c[4] = System.Drawing.Color.Gray;
				c[5] = System.Drawing.Color.DarkGray;
				c[6] = System.Drawing.Color.Silver;
				c[7] = System.Drawing.Color.LightGray;
				c[8] = System.Drawing.Color.Gainsboro;
				c[9] = System.Drawing.Color.WhiteSmoke;
				c[10] = System.Drawing.Color.Maroon;
				c[11] = System.Drawing.Color.DarkRed;
				c[12] = System.Drawing.Color.Red;
				c[13] = System.Drawing.Color.Brown;
				c[14] = System.Drawing.Color.Firebrick;
				c[15] = System.Drawing.Color.Snow;
				c[16] = System.Drawing.Color.LightCoral;
				c[17] = System.Drawing.Color.RosyBrown;
				c[18] = System.Drawing.Color.MistyRose;
				c[19] = System.Drawing.Color.Salmon;
				c[20] = System.Drawing.Color.Tomato;
				c[21] = System.Drawing.Color.DarkSalmon;
				c[22] = System.Drawing.Color.Coral;
				c[23] = System.Drawing.Color.OrangeRed;
				c[24] = System.Drawing.Color.LightSalmon;
				c[25] = System.Drawing.Color.Sienna;
				c[26] = System.Drawing.Color.SeaShell;
				c[27] = System.Drawing.Color.Chocolate;
				c[28] = System.Drawing.Color.SaddleBrown;
				c[29] = System.Drawing.Color.SandyBrown;
				c[30] = System.Drawing.Color.PeachPuff;
				c[31] = System.Drawing.Color.Peru;
				c[32] = System.Drawing.Color.Linen;
				c[33] = System.Drawing.Color.Bisque;
				c[34] = System.Drawing.Color.DarkOrange;
				c[35] = System.Drawing.Color.BurlyWood;
				c[36] = System.Drawing.Color.Tan;
				c[37] = System.Drawing.Color.AntiqueWhite;
				c[38] = System.Drawing.Color.NavajoWhite;
				c[39] = System.Drawing.Color.BlanchedAlmond;
				c[40] = System.Drawing.Color.PapayaWhip;
				c[41] = System.Drawing.Color.Moccasin;
				c[42] = System.Drawing.Color.Orange;
				c[43] = System.Drawing.Color.Wheat;
				c[44] = System.Drawing.Color.OldLace;
				c[45] = System.Drawing.Color.FloralWhite;
				c[46] = System.Drawing.Color.DarkGoldenrod;
				c[47] = System.Drawing.Color.Goldenrod;
				c[48] = System.Drawing.Color.Cornsilk;
				c[49] = System.Drawing.Color.Gold;
				c[50] = System.Drawing.Color.Khaki;
				c[51] = System.Drawing.Color.LemonChiffon;
				c[52] = System.Drawing.Color.PaleGoldenrod;
				c[53] = System.Drawing.Color.DarkKhaki;
				c[54] = System.Drawing.Color.Beige;
				c[55] = System.Drawing.Color.LightGoldenrodYellow;
				c[56] = System.Drawing.Color.Olive;
				c[57] = System.Drawing.Color.Yellow;
				c[58] = System.Drawing.Color.LightYellow;
				c[59] = System.Drawing.Color.Ivory;
				c[60] = System.Drawing.Color.OliveDrab;
				c[61] = System.Drawing.Color.YellowGreen;
				c[62] = System.Drawing.Color.DarkOliveGreen;
				c[63] = System.Drawing.Color.GreenYellow;
				c[64] = System.Drawing.Color.Chartreuse;
				c[65] = System.Drawing.Color.LawnGreen;
				c[66] = System.Drawing.Color.DarkSeaGreen;
				c[67] = System.Drawing.Color.LightGreen;
				c[68] = System.Drawing.Color.ForestGreen;
				c[69] = System.Drawing.Color.LimeGreen;
				c[70] = System.Drawing.Color.PaleGreen;
				c[71] = System.Drawing.Color.DarkGreen;
				c[72] = System.Drawing.Color.Green;
				c[73] = System.Drawing.Color.Lime;
				c[74] = System.Drawing.Color.Honeydew;
				c[75] = System.Drawing.Color.SeaGreen;
				c[76] = System.Drawing.Color.MediumSeaGreen;
				c[77] = System.Drawing.Color.SpringGreen;
				c[78] = System.Drawing.Color.MediumSpringGreen;
				c[79] = System.Drawing.Color.MediumAquamarine;
				c[80] = System.Drawing.Color.Aquamarine;
				c[81] = System.Drawing.Color.Turquoise;
				c[82] = System.Drawing.Color.LightSeaGreen;
				c[83] = System.Drawing.Color.MediumTurquoise;
				c[84] = System.Drawing.Color.DarkSlateGray;
				c[85] = System.Drawing.Color.PaleTurquoise;
				c[86] = System.Drawing.Color.Teal;
				c[87] = System.Drawing.Color.DarkCyan;
				c[88] = System.Drawing.Color.Cyan;
				c[89] = System.Drawing.Color.Aqua;
				c[90] = System.Drawing.Color.LightCyan;
				c[91] = System.Drawing.Color.Azure;
				c[92] = System.Drawing.Color.DarkTurquoise;
				c[93] = System.Drawing.Color.CadetBlue;
				c[94] = System.Drawing.Color.PowderBlue;
				c[95] = System.Drawing.Color.LightBlue;
				c[96] = System.Drawing.Color.DeepSkyBlue;
				c[97] = System.Drawing.Color.SteelBlue;
				c[98] = System.Drawing.Color.AliceBlue;
				c[99] = System.Drawing.Color.DodgerBlue;
				c[100] = System.Drawing.Color.SlateGray;
				c[101] = System.Drawing.Color.LightSlateGray;
				c[102] = System.Drawing.Color.LightSteelBlue;
				c[103] = System.Drawing.Color.CornflowerBlue;
				c[104] = System.Drawing.Color.RoyalBlue;
				c[105] = System.Drawing.Color.MidnightBlue;
				c[106] = System.Drawing.Color.Lavender;
				c[107] = System.Drawing.Color.Navy;
				c[108] = System.Drawing.Color.DarkBlue;
				c[109] = System.Drawing.Color.MediumBlue;
				c[110] = System.Drawing.Color.Blue;
				c[111] = System.Drawing.Color.GhostWhite;
				c[112] = System.Drawing.Color.SlateBlue;
				c[113] = System.Drawing.Color.DarkSlateBlue;
				c[114] = System.Drawing.Color.MediumSlateBlue;
				c[115] = System.Drawing.Color.MediumPurple;
				c[116] = System.Drawing.Color.BlueViolet;
				c[117] = System.Drawing.Color.Indigo;
				c[118] = System.Drawing.Color.DarkOrchid;
				c[119] = System.Drawing.Color.DarkViolet;
				c[120] = System.Drawing.Color.MediumOrchid;
				c[121] = System.Drawing.Color.Thistle;
				c[122] = System.Drawing.Color.Plum;
				c[123] = System.Drawing.Color.Violet;
				c[124] = System.Drawing.Color.Purple;
				c[125] = System.Drawing.Color.DarkMagenta;
				c[126] = System.Drawing.Color.Fuchsia;
				c[127] = System.Drawing.Color.Magenta;
				c[128] = System.Drawing.Color.Orchid;
				c[129] = System.Drawing.Color.MediumVioletRed;
				c[130] = System.Drawing.Color.DeepPink;
				c[131] = System.Drawing.Color.HotPink;
				c[132] = System.Drawing.Color.LavenderBlush;
				c[133] = System.Drawing.Color.PaleVioletRed;
				c[134] = System.Drawing.Color.Crimson;
				c[135] = System.Drawing.Color.Pink;
				c[136] = System.Drawing.Color.LightPink;
				return c;
			}
		}

		/// <summary>
		/// Get Array of Defined Color Names.
		/// </summary>
		public static string[] ColorNames
		{
			get
			{
				// Index-aligned with Colors: s[i] names Colors[i], from "Transparent" at 0 to
				// "LightPink" at 136. Each entry is a known colour name, so ToColor(s[i]) resolves
				// it on the first FromName call. Adding or removing a colour means changing the
				// size and the entries of both arrays together.
				string[] s = new string[137];
				s[0] = "Transparent"; s[1] = "Black"; s[2] = "White";
				s[3] = "DimGray"; s[4] = "Gray"; s[5] = "DarkGray"; s[6] = "Silver";
				s[7] = "LightGray"; s[8] = "Gainsboro"; s[9] = "WhiteSmoke";

				s[10] = "Maroon"; s[11] = "DarkRed"; s[12] = "Red"; s[13] = "Brown";
				s[14] = "Firebrick"; s[15] = "Snow"; s[16] = "LightCoral";
				s[17] = "RosyBrown"; s[18] = "MistyRose"; s[19] = "Salmon";

				s[20] = "Tomato"; s[21] = "DarkSalmon"; s[22] = "Coral";
				s[23] = "OrangeRed"; s[24] = "LightSalmon"; s[25] = "Sienna";
				s[26] = "SeaShell"; s[27] = "Chocolate"; s[28] = "SaddleBrown";
				s[29] = "SandyBrown"; s[30] = "PeachPuff"; s[31] = "Peru";
				s[32] = "Linen"; s[33] = "Bisque"; s[34] = "DarkOrange";

				s[35] = "BurlyWood"; s[36] = "Tan"; s[37] = "AntiqueWhite";
				s[38] = "NavajoWhite"; s[39] = "BlanchedAlmond"; s[40] = "PapayaWhip";
				s[41] = "Moccasin"; s[42] = "Orange"; s[43] = "Wheat";
				s[44] = "OldLace"; s[45] = "FloralWhite";
				s[46] = "DarkGoldenrod"; s[47] = "Goldenrod"; s[48] = "Cornsilk";
				s[49] = "Gold"; s[50] = "Khaki"; s[51] = "LemonChiffon";
				s[52] = "PaleGoldenrod"; s[53] = "DarkKhaki"; s[54] = "Beige";
				s[55] = "LightGoldenrodYellow"; s[56] = "Olive";
				s[57] = "Yellow"; s[58] = "LightYellow"; s[59] = "Ivory";

				s[60] = "OliveDrab"; s[61] = "YellowGreen"; s[62] = "DarkOliveGreen";
				s[63] = "GreenYellow"; s[64] = "Chartreuse"; s[65] = "LawnGreen";
				s[66] = "DarkSeaGreen"; s[67] = "LightGreen"; s[68] = "ForestGreen";
				s[69] = "LimeGreen"; s[70] = "PaleGreen"; s[71] = "DarkGreen";
				s[72] = "Green"; s[73] = "Lime"; s[74] = "Honeydew"; s[75] = "SeaGreen";
				s[76] = "MediumSeaGreen"; s[77] = "SpringGreen"; s[78] = "MediumSpringGreen";
				s[79] = "MediumAquamarine"; s[80] = "Aquamarine"; s[81] = "Turquoise";
				s[82] = "LightSeaGreen"; s[83] = "MediumTurquoise"; s[84] = "DarkSlateGray";
				s[85] = "PaleTurquoise"; s[86] = "Teal"; s[87] = "DarkCyan"; s[88] = "Cyan";
				s[89] = "Aqua"; s[90] = "LightCyan"; s[91] = "Azure"; s[92] = "DarkTurquoise";

				s[93] = "CadetBlue"; s[94] = "PowderBlue"; s[95] = "LightBlue";
				s[96] = "DeepSkyBlue"; s[97] = "SteelBlue"; s[98] = "AliceBlue";
				s[99] = "DodgerBlue"; s[100] = "SlateGray"; s[101] = "LightSlateGray";
				s[102] = "LightSteelBlue"; s[103] = "CornflowerBlue"; s[104] = "RoyalBlue";
				s[105] = "MidnightBlue"; s[106] = "Lavender"; s[107] = "Navy";
				s[108] = "DarkBlue"; s[109] = "MediumBlue"; s[110] = "Blue";
				s[111] = "GhostWhite"; s[112] = "SlateBlue"; s[113] = "DarkSlateBlue";
				s[114] = "MediumSlateBlue"; s[115] = "MediumPurple"; s[116] = "BlueViolet";
				s[117] = "Indigo"; s[118] = "DarkOrchid"; s[119] = "DarkViolet";
				s[120] = "MediumOrchid"; s[121] = "Thistle"; s[122] = "Plum";
				s[123] = "Violet"; s[124] = "Purple"; s[125] = "DarkMagenta";
				s[126] = "Fuchsia"; s[127] = "Magenta"; s[128] = "Orchid";
				s[129] = "MediumVioletRed"; s[130] = "DeepPink"; s[131] = "HotPink";
				s[132] = "LavenderBlush"; s[133] = "PaleVioletRed"; s[134] = "Crimson";
				s[135] = "Pink"; s[136] = "LightPink";
				return s;
			}
		}
	}
}
