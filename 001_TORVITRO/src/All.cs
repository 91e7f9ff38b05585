/*
 * Collects static helpers that turn loose object values into typed ones with fallbacks, slice and
 * split strings, escape and unescape URL text byte by byte, read and write whole files, log and
 * trace values, and build rectangles from corners or point sets. Most converters follow one
 * pattern: null gives a default, a value already of the target type is returned unboxed, and
 * anything else goes through Convert with failures caught. Several helpers build on others. Bool
 * uses IsNumerical and Double, ResolveFloatComma uses Float, Split uses Is, and EncodeURL uses
 * Between. The file readers share ReadBytesFile, EmptyDirectory reports to Log, and TraceBitwise
 * writes through Trace.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Globalization;
using TORVITRO.Collections;
using TORVITRO.Drawing;

namespace TORVITRO
{
	/// <summary>
	/// Holds no fields, so calls share no state here. Log and Font read settings from Application.
	/// </summary>
	public static class All
	{
		/// <summary>
		/// An empty string counts as absent: Is("") is false, but Is(" ") is true because
		/// whitespace is not trimmed. Any non-null value that is not a string is true.
		/// </summary>
		public static bool Is(object value)
		{
			if (value is string)
			{
				return value != null && (string)value != "";
			}
			return value != null;
		}
		/// <summary>
		/// This is the exact negation of Is for every input, so null and "" both give true.
		/// </summary>
		public static bool Not(object value)
		{
			if (value is string) return value == null || (value != null && (string)value == "");
			return value == null;
		}
		public static object[] Array(params object[] values)
		{
			return values;
		}

		public static object[] Array(IList values)
		{
			object[] r = new object[values.Count];
			for (int i = 0; i < r.Length; i++)
				r[i] = values[i];
			return r;
		}
		/// <summary>
		/// e must be an enum type, otherwise Enum.GetNames throws ArgumentException. The result
		/// holds the member names as strings, in the order Enum.GetNames returns them.
		/// </summary>
		public static object[] Array(Type e)
		{
			string[] t = Enum.GetNames(e);
			object[] r = new object[t.Length];
			for (int i = 0; i < r.Length; i++)
				r[i] = t[i];
			return r;
		}
		/// <summary>
		/// Flattens one level: Concat(1, new object[] { 2, 3 }) gives { 1, 2, 3 }. An array nested
		/// inside an argument array stays one element. Strings are kept whole, since they are not
		/// arrays.
		/// </summary>
		public static object[] Concat(params object[] values)
		{
			List<object> temp = new List<object>();
			foreach (object o in values)
			{
				if (o is Array)
				{
					foreach (object i in o as Array)
						temp.Add(i);
				}
				else temp.Add(o);
			}
			return Array(temp);
		}

		/// <summary>
		/// Inclusive on both ends: Between(5, 1, 5) is true. The bounds are unboxed as the type of
		/// source, so they must be boxed as that same type; Between(5, 1L, 10) throws
		/// InvalidCastException. Types not listed give false.
		/// </summary>
		public static bool Between(object source, object left, object right)
		{
			if (source is int) return source != null && (int)source >= (int)left && (int)source <= (int)right;
			if (source is long) return source != null && (long)source >= (long)left && (long)source <= (long)right;
			if (source is float) return source != null && (float)source >= (float)left && (float)source <= (float)right;
			if (source is double) return source != null && (double)source >= (double)left && (double)source <= (double)right;
			if (source is decimal) return source != null && (decimal)source >= (decimal)left && (decimal)source <= (decimal)right;
			if (source is DateTime) return source != null && (DateTime)source >= (DateTime)left && (DateTime)source <= (DateTime)right;
			return false;
		}

		public static bool Exclude(object source, object left, object right)
		{
			// True when source is below left or above right, the complement of Between. Unlisted
			// types give true.
			if (source is int) return source != null && ((int)source < (int)left || (int)source > (int)right);
			if (source is long) return source != null && ((long)source < (long)left || (long)source > (long)right);
			if (source is float) return source != null && ((float)source < (float)left || (float)source > (float)right);
			if (source is double) return source != null && ((double)source < (double)left || (double)source > (double)right);
			if (source is decimal) return source != null && ((decimal)source < (decimal)left || (decimal)source > (decimal)right);
			if (source is DateTime) return source != null && ((DateTime)source < (DateTime)left || (DateTime)source > (DateTime)right);
			return true;
		}

		/// <summary>
		/// Matching uses source.Equals, so boxed values of different types differ: In(1, 1L) is
		/// false. A null source is never found, even when the list holds null.
		/// </summary>
		public static bool In(object source, params object[] list)
		{
			if (source != null)
			{
				foreach (object o in list)
				{
					if (source.Equals(o)) return true;
				}
			}
			return false;
		}
		public static bool In(object source, IList list)
		{
			if (source != null)
			{
				foreach (object o in list)
				{
					if (source.Equals(o)) return true;
				}

			}
			return false;
		}
		/// <summary>
		/// Returns the position of the first match by the same Equals rule as In. It returns -1
		/// when there is no match or source is null.
		/// </summary>
		public static int Index(object source, params object[] list)
		{
			if (source != null)
				for (int i = 0; i < list.Length; i++)
				{
					if (source.Equals(list[i])) return i;
				}

			return -1;
		}

		/// <summary>
		/// Reads consecutive pairs as X,Y: Points(1, 2, 3, 4) gives (1,2) and (3,4). With an odd
		/// count the last value is dropped, since the length is halved by integer division.
		/// </summary>
		public static Point[] Points(params int[] pairs)
		{
			Point[] r = new Point[pairs.Length / 2];
			int c = 0;
			for (int i = 0; i < pairs.Length / 2; i++)
			{
				r[i] = new Point(pairs[c], pairs[c + 1]);
				c += 2;
			}
			return r;
		}
		public static bool Inside(PointF[] points, PointF p)
		{
			return Inside(points, p.X, p.Y);
		}
		/// <summary>
		/// True only when some element equals (x, y) exactly, compared float by float. A point
		/// inside the area the points enclose, but not in the list, gives false.
		/// </summary>
		public static bool Inside(PointF[] points, float x, float y)
		{
			foreach (PointF p in points)
			{
				if (p.X == x && p.Y == y) return true;
			}
			return false;
		}
		public static float ResolveFloatComma(string value)
		{
			string val = value;
			// This checks the culture's currency decimal separator, not the number one, and swaps
			// the other mark for it. With "," as separator, "1.5" becomes "1,5"; with ".", "1,5"
			// becomes "1.5".
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator == ",")
				val = value.ToString().Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);
			if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator == ".")
				val = value.ToString().Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator);


			// Float then replaces any "." with the number decimal separator before parsing, so the
			// result also depends on that second separator.
			return Float(val);
		}

		public static void Switch(ref object o1, ref object o2)
		{
			object temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref PointF o1, ref PointF o2)
		{
			PointF temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref Point o1, ref Point o2)
		{
			Point temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref int o1, ref int o2)
		{
			int temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref float o1, ref float o2)
		{
			float temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref double o1, ref double o2)
		{
			double temp = o1;
			o1 = o2;
			o2 = temp;
		}
		public static void Switch(ref string o1, ref string o2)
		{
			string temp = o1;
			o1 = o2;
			o2 = temp;
		}
		/// <summary>
		/// values[0] seeds the running minimum, so an empty call throws IndexOutOfRangeException.
		/// The same holds for every Min and Max overload here.
		/// </summary>
		public static int Min(params int[] values)
		{
			int r = values[0];
			foreach (int i in values)
			{
				if (i < r) r = i;
			}
			return r;
		}
		public static int Max(params int[] values)
		{
			int r = values[0];
			foreach (int i in values)
			{
				if (i > r) r = i;
			}
			return r;
		}

		public static float Min(params float[] values)
		{
			float r = values[0];
			foreach (float f in values)
			{
				if (f < r) r = f;
			}
			return r;
		}
		public static float Max(params float[] values)
		{
			float r = values[0];
			foreach (float f in values)
			{
				if (f > r) r = f;
			}
			return r;
		}
		public static double Min(params double[] values)
		{
			double r = values[0];
			foreach (double d in values)
			{
				if (d < r) r = d;
			}
			return r;
		}
		public static double Max(params double[] values)
		{
			double r = values[0];
			foreach (double d in values)
			{
				if (d > r) r = d;
			}
			return r;
		}

		/// <summary>
		/// Treats a as jagged: element x must itself be an Array, and y indexes into it. A
		/// rectangular [,] array fails, since GetValue with one index needs a one-dimensional
		/// array.
		/// </summary>
		public static object Get(Array a, int x, int y)
		{
			return ((Array)a.GetValue(x)).GetValue(y);
		}
		public static void Set(Array a, int x, int y, object value)
		{
			((Array)a.GetValue(x)).SetValue(value, y);
		}
		/// <summary>
		/// Every value must be non-null and implement IDisposable, because the foreach casts each
		/// one. Values disposed before a failing one stay disposed.
		/// </summary>
		public static void Dispose(params object[] values)
		{
			foreach (IDisposable v in values)
			{
				v.Dispose();
			}
		}

		/// <summary>
		/// Throws IndexOutOfRangeException with the message "Empty list" instead of returning null.
		/// The other Last overloads and GetAt do the same.
		/// </summary>
		public static object Last(object[] values)
		{
			if (values.Length > 0) return values[values.Length - 1];
			throw new IndexOutOfRangeException("Empty list");
		}
		public static object Last(IList list)
		{
			if (list.Count > 0) return list[list.Count - 1];
			throw new IndexOutOfRangeException("Empty list");
		}
		/// <summary>
		/// Walks the enumeration up to Count - 1, so which entry counts as last depends on the
		/// dictionary's enumeration order. It returns the entry's value, not its key.
		/// </summary>
		public static object Last(IDictionary list)
		{
			int c = 0;
			foreach (DictionaryEntry de in list)
			{
				if (c == list.Count - 1) return de.Value;
				c++;
			}
			throw new IndexOutOfRangeException("Empty list");
		}
		public static object Last(ICollection list)
		{
			int c = 0;
			foreach (object de in list)
			{
				if (c == list.Count - 1) return de;
				c++;
			}
			throw new IndexOutOfRangeException("Empty list");
		}
		/// <summary>
		/// Counts along the enumeration until it reaches index, so the cost grows with index. An
		/// index below 0, or at or past Count, also ends in the "Empty list" exception.
		/// </summary>
		public static object GetAt(ICollection list, int index)
		{
			int c = 0;
			foreach (object de in list)
			{
				if (c == index) return de;
				c++;
			}
			throw new IndexOutOfRangeException("Empty list");
		}
		/// <summary>
		/// type is a full type name resolved by Type.GetType. The exact name "System.Drawing.Color"
		/// is handed to TORVITRO.Drawing.Color.ToColor before any lookup, and a string target goes
		/// through String so that null becomes "". Every other target uses Convert.ChangeType with
		/// the current culture.
		/// </summary>
		public static object GetFromType(object o, string type)
		{
			if (type == "System.Drawing.Color") return TORVITRO.Drawing.Color.ToColor(o);
			if (Type.GetType(type) == typeof(string)) return All.String(o, "");
			return Convert.ChangeType(o, Type.GetType(type));
		}

		/// <summary>
		/// Same lookup as the overload above, but the final conversion parses with the given
		/// culture.
		/// </summary>
		public static object GetFromType(object o, string type, CultureInfo culture)
		{
			if (type == "System.Drawing.Color") return TORVITRO.Drawing.Color.ToColor(o);
			if (Type.GetType(type) == typeof(string)) return All.String(o, "");
			return Convert.ChangeType(o, Type.GetType(type), culture);
		}

		/// <summary>
		/// Maps each byte to the char with the same code, so values 0 to 255 come out as the first
		/// 256 Unicode characters. No code page is consulted.
		/// </summary>
		public static string Ansi(byte[] bb)
		{
			string r = "";
			foreach (byte b in bb)
			{
				r = r + Convert.ToChar(b);
			}
			return r;
		}

		/// <summary>
		/// Upper-cases only the first character, using the current culture, and leaves the rest as
		/// it is: "hello World" becomes "Hello World". An empty string is returned unchanged.
		/// </summary>
		public static string ToTitle(string s)
		{
			if (s.Length > 1)
			{
				string first = s.Substring(0, 1);
				string second = s.Substring(1, s.Length - 1);
				return first.ToUpper() + second;
			}
			else if (s.Length == 1) return s.ToUpper();
			return s;
		}
		/// <summary>
		/// Splits on the last backslash only; forward slashes are not treated as separators.
		/// FilePath needs a backslash in name, or Substring gets a length of -1 and throws.
		/// FileName returns a name without a backslash whole.
		/// </summary>
		public static string FilePath(string name)
		{
			return name.Substring(0, name.LastIndexOf(@"\"));
		}
		public static string FileName(string name)
		{
			return name.Substring(name.LastIndexOf(@"\") + 1);
		}
		/// <summary>
		/// Drops the extension after the last dot: "C:\dir\a.b.txt" gives "a.b". A dot at position
		/// 0, as in ".log", does not count as an extension, so such names come back whole.
		/// </summary>
		public static string FileTitle(string name)
		{
			string result = name.Substring(name.LastIndexOf(@"\") + 1);
			int index = result.LastIndexOf(".");
			if (index > 0) return result.Substring(0, result.LastIndexOf("."));
			return result;
		}
		/// <summary>
		/// Returns the text before the first occurrence of value. When value is absent, the whole
		/// source comes back.
		/// </summary>
		public static string Left(string source, string value)
		{
			int index = source.IndexOf(value);
			if (index != -1)
				return source.Substring(0, index);
			return source;
		}
		/// <summary>
		/// index is the count of characters kept. An index that is out of range returns source
		/// unchanged instead of throwing.
		/// </summary>
		public static string Left(string source, int index)
		{
			if (index < 0) return source;
			if (index >= source.Length) return source;
			return source.Substring(0, index);
		}
		/// <summary>
		/// Cuts after the last occurrence, while RightFirstIndex below cuts after the first. For
		/// "a.b.c" and ".", Right gives "c" and RightFirstIndex gives "b.c".
		/// </summary>
		public static string Right(string source, string value)
		{
			int index = source.LastIndexOf(value);
			if (index != -1)
				return source.Substring(index + value.Length);
			return source;
		}
		public static string RightFirstIndex(string source, string value)
		{
			int index = source.IndexOf(value);
			if (index != -1)
				return source.Substring(index + value.Length);
			return source;
		}
		public static string Right(string source, int index)
		{
			if (index < 0) return source;
			if (index >= source.Length) return source;
			return source.Substring(index);
		}
		/// <summary>
		/// Keeps the final index characters: Last("abcdef", 2) gives "ef". An index of 0 gives "",
		/// and one at or past the length returns the whole string.
		/// </summary>
		public static string Last(string source, int index)
		{
			if (index < 0) return source;
			if (index >= source.Length) return source;
			return source.Substring(source.Length - index, index);
		}
		/// <summary>
		/// Each value must be non-null, since ToString is called on it directly.
		/// </summary>
		public static string[] Strings(params object[] values)
		{
			string[] v = new string[values.Length];
			for (int i = 0; i < v.Length; i++)
			{
				v[i] = values[i].ToString();
			}
			return v;
		}
		public static string[] Strings(IList values)
		{
			string[] r = new string[values.Count];
			for (int i = 0; i < r.Length; i++)
				r[i] = values[i].ToString();
			return r;
		}
		/// <summary>
		/// The for header appends every value followed by the separator, then one trailing
		/// separator is trimmed. Cat(", ", 1, 2) builds "1, 2, " and returns "1, 2". At least one
		/// value is needed when the separator is non-empty.
		/// </summary>
		public static string Cat(string separator, params object[] values)
		{
			string v = "";
			for (int i = 0; i < values.Length; v += values[i].ToString() + separator, i++)
			{
			}
			return v.Substring(0, v.Length - separator.Length);
		}
		public static string String(string value)
		{
			if (value == null) return "";
			else return value;
		}
		public static string String(string value, string defaultValue)
		{
			if (value == null) return defaultValue;
			else return value;
		}
		public static string String(object value)
		{
			if (value == null) return "";
			else return value.ToString();
		}
		/// <summary>
		/// When value is null, defaultValue.ToString() is called, so defaultValue must then be
		/// non-null.
		/// </summary>
		public static string String(object value, object defaultValue)
		{
			if (value == null) return defaultValue.ToString();
			else return value.ToString();
		}
		/// <summary>
		/// Decodes as UTF-8, unlike Ansi, which maps each byte to one char.
		/// </summary>
		public static string String(byte[] value)
		{
			return System.Text.Encoding.UTF8.GetString(value);
		}

		/// <summary>
		/// URLDecode Helper for Latin1
		/// </summary>
		public static string DecodeURL(byte[] bytes, Encoding e)
		{
			// The bytes are turned into text with e before any %XX is unescaped, so e decides how
			// bytes above 127 read.
			return DecodeURL(e.GetString(bytes));
		}
		/// <summary>
		/// URLDecode Helper for Latin1
		/// </summary>
		public static string DecodeURL(string source)
		{
			//Esse algoritmo interpreta string codificadas em iso8859-1 (nao confundir com ascii)
			//pois foram bem todas as outras opçoes (muitas) e NENHUMA deu certo, so essa!
			string r = "";
			// Each %XX becomes one char with that hex code, and the loop skips the two digits; "+"
			// becomes a space. "a%41+b" gives "aA b". A UTF-8 sequence such as %C3%A9 therefore
			// yields two chars, not one.
			for (int i = 0; i < source.Length; i++)
			{
				if (source[i] == '%')
				{
					r += (char)Convert.ToInt32(source.Substring(i + 1, 2), 16);
					i += 2;
				}
				else
				{
					if (source[i] == '+') r += " ";
					else r += source[i];
				}
			}
			return r;
		}
		public static string EncodeURL(string source)
		{
			// The text is first converted to ISO-8859-1 bytes, one per char. Bytes from 48 to 126,
			// plus "/" and "&", pass through unchanged. Every other byte becomes %XX in upper-case
			// hex, so a space (32) turns "a b" into "a%20b".
			byte[] bytes = Encoding.GetEncoding("iso8859-1").GetBytes(source);
			string result = "";
			foreach (byte b in bytes)
			{
				if (!All.Between((int)b, 48, 126) && b != '/' && b != '&')
				{
					result = result + "%" + b.ToString("X2");
				}
				else result = result + (char)b;
			}
			return result;
		}

		/// <summary>
		/// String.Split comparable to: http://msdn.microsoft.com/en-us/library/exx2s167(vs.71).aspx
		/// </summary>
		public static string[] Split(string source, string search)
		{
			// Empty pieces are dropped because All.Is rejects "": Split("a,,b,", ",") gives { "a",
			// "b" }. SplitWithBlank below keeps the inner blanks.
			ArrayList separated = new ArrayList();
			string work = source;
			while (work.Length > 0)
			{
				int searchPosition = work.IndexOf(search);
				if (searchPosition > -1)
				{
					string actual = work.Substring(0, searchPosition);
					if (All.Is(actual))
						separated.Add(actual);
					work = work.Substring(searchPosition + search.Length);
				}
				else
				{
					if (All.Is(work)) separated.Add(work);
					break;
				}
			}
			string[] result = new string[separated.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = (string)separated[i];
			return result;
		}

		/// <summary>
		/// String.Split for TXT Files MSDOS/UNIX/MacOS with blank lines between
		/// </summary>
		public static string[] SplitWithBlank(string source, string search)
		{
			// Keeps empty pieces between separators, so blank lines survive: "a\n\nb" split on
			// "\n" gives { "a", "", "b" }. A trailing separator adds no final empty piece, because
			// the loop stops once work is empty. An empty source gives an empty array.
			ArrayList separated = new ArrayList();
			string work = source;
			while (work.Length > 0)
			{
				int searchPosition = work.IndexOf(search);
				if (searchPosition > -1)
				{
					string actual = work.Substring(0, searchPosition);
					separated.Add(actual);
					work = work.Substring(searchPosition + search.Length);
				}
				else
				{
					separated.Add(work);
					break;
				}
			}
			string[] result = new string[separated.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = (string)separated[i];
			return result;
		}

		/// <summary>
		/// Both RemoveFirst and RemoveLast need a non-empty source. On "", Substring gets a length
		/// of -1 and throws.
		/// </summary>
		public static string RemoveFirst(string source)
		{
			return source.Substring(1, source.Length - 1);
		}

		public static string RemoveLast(string source)
		{
			return source.Substring(0, source.Length - 1);
		}
		/// <summary>
		/// Unlike Short, Int and Long, Byte catches no conversion errors: Byte(300) throws
		/// OverflowException.
		/// </summary>
		public static byte Byte(object value)
		{
			if (value == null) return 0;
			else return Convert.ToByte(value);
		}
		public static byte Byte(object value, byte defaultValue)
		{
			if (value == null) return defaultValue;
			else return Convert.ToByte(value);
		}
		/// <summary>
		/// Any failure in Convert.ToInt16 gives 0, including overflow such as Short(40000). Int and
		/// Long below follow the same pattern.
		/// </summary>
		public static short Short(object value)
		{
			if (value == null) return 0;
			if (value is short) return ((short)value);
			try
			{
				return Convert.ToInt16(value);
			}
			catch
			{
				return 0;
			}
		}
		public static short Short(object value, short defaultValue)
		{
			if (value == null) return defaultValue;
			if (value is short) return ((short)value);
			try
			{
				return Convert.ToInt16(value);
			}
			catch
			{
				return defaultValue;
			}
		}
		public static int Int(object value)
		{
			if (value == null) return 0;
			if (value is int) return ((int)value);
			try
			{
				return Convert.ToInt32(value);
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Reads up to four bytes big-endian, first byte most significant: { 1, 2 } gives 258.
		/// Bytes past the fourth are ignored. A leading byte of 128 or more in four bytes makes the
		/// result negative, so Int(Bytes(-1)) gives back -1.
		/// </summary>
		public static int Int(byte[] value)
		{
			int result = 0;
			switch (value.Length)
			{
				case 0:
					result = 0;
					break;
				case 1:
					result = (int)value[0];
					break;
				case 2:
					result = (((int)value[0]) << 8) + value[1];
					break;
				case 3:
					result = (((int)value[0]) << 16) + (((int)value[1]) << 8) + value[2];
					break;
				default:
					result = (((int)value[0]) << 24) + (((int)value[1]) << 16) +
						(((int)value[2]) << 8) + value[3];
					break;
			}
			return result;
		}
		public static int Int(object value, int defaultValue)
		{
			if (value == null) return defaultValue;
			if (value is int) return ((int)value);
			try
			{
				return Convert.ToInt32(value);
			}
			catch
			{
				return defaultValue;
			}
		}
		public static long Long(object value)
		{
			if (value == null) return 0;
			if (value is long) return ((long)value);
			try
			{
				return Convert.ToInt64(value);
			}
			catch
			{
				return 0;
			}
		}
		public static long Long(object value, long defaultValue)
		{
			if (value == null) return defaultValue;
			if (value is long) return ((long)value);
			try
			{
				return Convert.ToInt64(value);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static float Float(object value)
		{
			// A string has every "." turned into the current culture's decimal separator before
			// Convert.ToSingle parses it with that culture. The three-argument overload skips this
			// rewrite and parses with the culture it is given.
			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);            
			if (value == null) return 0;
			if (value is float) return ((float)value);
			try
			{                
				return Convert.ToSingle(value);
			}
			catch
			{
				return 0;
			}
		}
		public static float Float(object value, float defaultValue)
		{
			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (value == null) return defaultValue;
			if (value is float) return ((float)value);
			try
			{                
				return Convert.ToSingle(value);
			}
			catch
			{
				return defaultValue;
			}
		}

		public static float Float(object value, float defaultValue, CultureInfo ci)
		{            
			if (value == null) return defaultValue;
			if (value is float) return ((float)value);
			try
			{                
				return Convert.ToSingle(value, ci);
			}
			catch
			{
				return defaultValue;
			}
		}
		
		public static double Double(object value)
		{
			// Same decimal separator rewrite as Float, done before the null check. Null is not a
			// string and falls through to return 0.
			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (value == null) return 0;
			if (value is double) return ((double)value);
			try
			{
				// Under a culture whose separator is ",", "1.5" becomes "1,5" and parses to 1.5;
				// left as it was, "." would be read as a group separator there and give 15.
				// "1,234.5" becomes "1,234,5", which fails and gives 0.
				return Convert.ToDouble(value);
			}
			catch
			{
				return 0d;
			}
		}
		public static double Double(object value, double defaultValue)
		{

			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (value == null) return defaultValue;
			if (value is double) return ((double)value);
			try
			{
				return Convert.ToDouble(value);
			}
			catch
			{
				return defaultValue;
			}
		}
		
		public static decimal Decimal(object value)
		{
			// Same decimal separator rewrite as Float before parsing with the current culture.
			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (value == null) return 0;
			if (value is decimal) return ((decimal)value);
			try
			{
				return Convert.ToDecimal(value);
			}
			catch
			{
				return 0;
			}
		}
		public static decimal Decimal(object value, decimal defaultValue)
		{
			if (value is string) value = (value as string).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			if (value == null) return defaultValue;
			if (value is decimal) return ((decimal)value);
			try
			{
				return Convert.ToDecimal(value);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Parses with Convert.ToDateTime and the current culture. Null and any failure both give
		/// DateTime.MinValue, so callers cannot tell them apart.
		/// </summary>
		public static DateTime DateTime(object value)
		{
			try
			{
				return value != null ? Convert.ToDateTime(value) : System.DateTime.MinValue;
			}
			catch
			{
				return System.DateTime.MinValue;
			}
		}
		public static DateTime DateTime(object value, DateTime defaultValue)
		{
			try
			{
				return value != null ? Convert.ToDateTime(value) : defaultValue;
			}
			catch
			{
				return defaultValue;
			}
		}
		/// <summary>
		/// Strings are only compared with "true", ignoring case, before any numeric test, so
		/// Bool("1") is false while Bool(1) is true. A non-string number is true when Double gives
		/// a non-zero value, and any other non-null object is true.
		/// </summary>
		public static bool Bool(object value)
		{
			if (value is bool) return (bool)value;
			if (value is string)
			{
				if (value.ToString().ToLower() == "true")
					return true;
				else return false;
			}
			if (value != null && IsNumerical(value.ToString()))
			{
				if (Double(value) != 0) return true;
				else return false;
			}
			if (value == null) return false;
			return true;
		}
		/// <summary>
		/// Same as Bool above, except that null and non-numeric, non-string objects give
		/// defaultValue. A string still gives false unless it reads "true".
		/// </summary>
		public static bool Bool(object value, bool defaultValue)
		{
			if (value is bool) return (bool)value;
			if (value is string)
			{
				if (value.ToString().ToLower() == "true")
					return true;
				else return false;
			}
			if (value != null && IsNumerical(value.ToString()))
			{
				if (Double(value) != 0) return true;
				else return false;
			}
			return defaultValue;
		}
		/// <summary>
		/// A string is taken as a font family name, sized like Application.AppForm.Font. If that
		/// constructor throws, control falls through to the null check and the cast below.
		/// </summary>
		public static Font Font(object value, Font defaultValue)
		{
			if (value != null && value is string)
				try
				{
					Font f = new Font(value.ToString(), Application.AppForm.Font.Size);
					return f;
				}
				catch { }
			if (value == null) return defaultValue;
			return (Font)value;
		}
		public static object Object(object value, object defaultValue)
		{
			if (value == null) return defaultValue;
			return value;
		}
		/// <summary>
		/// Writes value big-endian, the layout Int(byte[]) reads back: 258 gives { 0, 0, 1, 2 }.
		/// </summary>
		public static byte[] Bytes(int value)
		{
			byte[] bytes = new byte[4];
			bytes[0] = (byte)((value >> 24) & 0xFF);
			bytes[1] = (byte)((value >> 16) & 0xFF);
			bytes[2] = (byte)((value >> 8) & 0xFF);
			bytes[3] = (byte)(value & 0xFF);
			return bytes;
		}
		public static byte[] Bytes(string value)
		{
			return System.Text.Encoding.UTF8.GetBytes(value);
		}
		/// <summary>
		/// Scans the text of value for anything other than digits and "-"; the float and double
		/// overloads also allow "." and ",". ToString uses the current culture there, so forms such
		/// as "1E+20" or "NaN" give false.
		/// </summary>
		public static bool IsNumerical(int value)
		{
			string w = value.ToString();

			foreach (char c in w)
			{
				if (c < '0' || c > '9')
				{
					if (c != '-') return false;
				}
			}
			return true;
		}
		public static bool IsNumerical(float value)
		{
			string w = value.ToString();
			foreach (char c in w)
			{
				if (c < '0' || c > '9')
				{
					if (c != '-' && c != '.' && c != ',') return false;
				}
			}
			return true;
		}
		public static bool IsNumerical(double value)
		{
			string w = value.ToString();
			foreach (char c in w)
			{
				if (c < '0' || c > '9')
				{
					if (c != '-' && c != '.' && c != ',') return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Accepts digits, "-", "." and "," in any order and count, but needs at least one digit.
		/// "1-2,3" is true, while "", "-" and " 1" are false.
		/// </summary>
		public static bool IsNumerical(string value)
		{
			bool hadNumber = false;
			foreach (char c in value)
			{
				if (c < '0' || c > '9')
				{
					if (c == '-' || c == '.' || c == ',') continue;
					else return false;
				}
				else hadNumber = true;
			}
			return hadNumber;
		}

		/// <summary>
		/// Read a file with the Text.Encoding provided
		/// </summary>
		/// <param name="path">The file path with name and exntesion</param>
		/// <param name="e">The Encoding.</param>
		public static string ReadFile(string path, System.Text.Encoding e)
		{
			// Compares e by reference with the shared Encoding.UTF8 and Encoding.Unicode
			// instances. Any other instance, including a new UTF8Encoding, falls back to the
			// detecting overload below.
			if (e == System.Text.Encoding.UTF8)
				return ReadUTF8File(path);
			if (e == System.Text.Encoding.Unicode)
				return ReadUTF16File(path);
			return ReadFile(path);
		}

		public static string ReadFile(string path)
		{
			// Picks the decoder from the first two bytes. 255, 254 (the UTF-16 little-endian byte
			// order mark) means UTF-16, and 0x3c, 0x3f means UTF-8. Anything else is read as
			// ASCII, where bytes above 127 become "?". A missing file gives null.
			byte[] bytes = ReadBytesFile(path);
			if (bytes != null && bytes.Length > 1 && bytes[0] == 255 && bytes[1] == 254)
				return System.Text.Encoding.Unicode.GetString(bytes);

			if (bytes != null && bytes.Length > 1 && bytes[0] == 0x3c && bytes[1] == 0x3f)
				return System.Text.Encoding.UTF8.GetString(bytes);

			if (bytes == null) return null;
            return System.Text.Encoding.ASCII.GetString(bytes);
		}
		public static string ReadUTF8File(string path)
		{
			byte[] bytes = ReadBytesFile(path);
			if (bytes == null) return null;
			return System.Text.Encoding.UTF8.GetString(bytes);
		}
		public static string ReadUTF16File(string path)
		{
			byte[] bytes = ReadBytesFile(path);
			if (bytes == null) return null;
			return System.Text.Encoding.Unicode.GetString(bytes);
		}

		/// <summary>
		/// Read a Raw File with the FileStream
		/// </summary>
		/// <param name="path">The file path and name</param>
		public static string ReadUnicodeFile(string path)
		{
			// Same mark test as ReadFile, but without the mark the bytes are read as UTF-8 instead
			// of ASCII.
			byte[] bytes = ReadBytesFile(path);
			if (bytes != null && bytes.Length > 1 && bytes[0] == 255 && bytes[1] == 254)
				return System.Text.Encoding.Unicode.GetString(bytes);

			if (bytes == null) return null;
			return System.Text.Encoding.UTF8.GetString(bytes);
		}
		public static byte[] ReadBytesFile(string path)
		{
			// Returns null when the file does not exist. Otherwise the whole file is read with one
			// Read call into a buffer sized by the stream length.
			if (System.IO.File.Exists(path))
			{
				FileStream fs = new FileStream(path, FileMode.Open);
				byte[] data = new byte[fs.Length];
				fs.Read(data, 0, data.Length);
				fs.Close();
				return data;
			}
			return null;
		}
		/// <summary>
		/// Write a file
		/// </summary>
		public static bool WriteFile(string path, string text)
		{
			return WriteFile(path, text, System.Text.Encoding.UTF8);
		}
		public static bool WriteFile(string path, string text, System.Text.Encoding encoding)
		{
			try
			{
				// The old file is deleted first because FileMode.OpenOrCreate does not truncate,
				// so a shorter text would otherwise leave the old file's tail after it.
				// File.Delete does not throw when the file is missing. Any exception makes the
				// method return false.
				System.IO.File.Delete(path);
				using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
				{
					// GetBytes adds no byte order mark, so a UTF-8 file written here starts with
					// none.
					byte[] data = encoding.GetBytes(text);
					fs.Write(data, 0, data.Length);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static bool WriteFile(string path, byte[] data)
		{
			try
			{
				System.IO.File.Delete(path);
				using (FileStream fs = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
					fs.Write(data, 0, data.Length);
				return true;
			}
			catch
			{
				return false;
			}
		}
		public static bool WriteFileASCII(string path, string data)
		{
			try
			{
				System.IO.File.Delete(path);
				// Encodes with Encoding.Default, whose code page depends on the runtime and system
				// settings.
				using (StreamWriter cs = new StreamWriter(path, false, System.Text.Encoding.Default))
					cs.Write(data);
				return true;
			}
			catch
			{
				return false;
			}
		}
		/// <summary>
		/// Deletes only the files directly in path; subfolders and their contents stay. Returns
		/// false when path is missing or any delete throws. Files deleted before the failure stay
		/// deleted, and the exception goes to Log.
		/// </summary>
		public static bool EmptyDirectory(string path)
		{
			bool r = false;
			if (System.IO.Directory.Exists(path))
			{
				string[] list = System.IO.Directory.GetFiles(path);
				try
				{
					foreach (string s in list)
					{
						System.IO.File.Delete(s);
					}
					r = true;
				}
				catch (Exception z) { All.Log(z); }
			}
			return r;
		}

		/// <summary>
		/// Método de debug, serve para exibir qualquer informação em um arquivo de log dentro do diretório da aplicação.
		/// </summary>
		/// <param name="values">O valor (ou valores) a ser exibido</param>
		public static void Log(params object[] values)
		{
			// "HH" is the 24-hour clock, so 01:00 and 13:00 print apart.
			string v = System.DateTime.Now.ToString("HH:mm:ss : ");
			string arch = Application.Path + "\\" + Application.Title + ".log";
			FileInfo l = new FileInfo(arch);
			try
			{
				// Rotates the log once it passes 1024 * 1000 bytes. The old backup is deleted
				// first because File.Move fails when the target exists. If the log does not exist
				// yet, reading Length throws FileNotFoundException, which the empty catch
				// swallows.
				if (l.Length > (1024 * 1000))
				{
					if (System.IO.File.Exists(Application.Path + "\\" + Application.Title + ".baklog")) System.IO.File.Delete(Application.Path + "\\" + Application.Title + ".baklog");
					System.IO.File.Move(arch, Application.Path + "\\" + Application.Title + ".baklog");
				}
			}
			catch { }

			// Each non-null value is followed by a tab, null values are skipped, and the line ends
			// with CRLF. AppendAllText creates the file when it is missing.
			foreach (object Value in values)
			{
				if (Value != null) v += Value.ToString() + "\t";
			}
			v += "\r\n";
			System.IO.File.AppendAllText(arch, v);
		}
		public static void Trace(object value)
		{
			System.Diagnostics.Trace.WriteLine(Environment.TickCount + " : " + value);
		}
		public static void Trace(IList value)
		{
			foreach (object v in value)
				System.Diagnostics.Trace.WriteLine(Environment.TickCount + " : '" + v + "' ");
			System.Diagnostics.Trace.WriteLine("");
		}
		public static void TraceLN(IList value)
		{
			foreach (object v in value)
				System.Diagnostics.Trace.WriteLine(Environment.TickCount + " : '" + v + "' ");
			System.Diagnostics.Trace.WriteLine("");
		}
		/// <summary>
		/// Writes without a line break, quoting each item. Nested arrays print recursively inside
		/// Array(...), so { 1, new object[] { 2 } } prints '1' Array('2' ). The callers add the
		/// line break.
		/// </summary>
		public static void TraceNotLN(object values)
		{
			if (values is Array)
			{
				foreach (object value in values as object[])
				{
					if (value is Array)
					{
						System.Diagnostics.Trace.Write("Array(");
						TraceNotLN(value);
						System.Diagnostics.Trace.Write(")");
					}
					else System.Diagnostics.Trace.Write("'" + value + "' ");
				}
				return;
			}
			System.Diagnostics.Trace.Write("'" + values + "' ");
		}
		/// <summary>
		/// Each argument goes through TraceNotLN, and one empty WriteLine ends the line. A single
		/// argument such as a string or an int binds to Trace(object) instead, which prefixes
		/// Environment.TickCount.
		/// </summary>
		public static void Trace(params object[] values)
		{
			foreach (object v in values)
				TraceNotLN(v);
			System.Diagnostics.Trace.WriteLine("");
		}
		public static void TraceIf(bool condition, object value)
		{
			if (condition) { TraceNotLN(value); System.Diagnostics.Trace.WriteLine(""); }
		}
		public static void TraceIf(bool condition, params object[] values)
		{
			if (condition) Trace(values);
		}
		/// <summary>
		/// Masks bit number bit, counted from 0 at the least significant end, then shifts it down.
		/// Bit(5, 2) computes 5 &amp; 4 = 4, then 4 &gt;&gt; 2 = 1, so it returns true.
		/// </summary>
		public static bool Bit(int source, int bit)
		{
			int mask = 1 << bit;
			return (source & mask) >> bit == 1;
		}
		/// <summary>
		/// Builds the 32 bits most significant first, so 5 prints as 29 zeros followed by 101. The
		/// short and byte overloads print 16 and 8 bits the same way.
		/// </summary>
		public static void TraceBitwise(int source)
		{
			string t = "";
			for (int i = 31; i >= 0; i--)
			{
				t += ((source & (1 << i)) != 0 ? 1 : 0);
			}
			Trace("Int(" + source.ToString() + "): " + t);
		}
		public static void TraceBitwise(short source)
		{
			string t = "";
			for (int i = 15; i >= 0; i--)
			{
				t += ((source & (1 << i)) > 0 ? 1 : 0);
			}
			Trace("Short(" + source.ToString() + "): " + t);
		}
		public static void TraceBitwise(byte source)
		{
			string t = "";
			for (int i = 7; i >= 0; i--)
			{
				t += ((source & (1 << i)) > 0 ? 1 : 0);
			}
			Trace("Byte(" + source.ToString() + "): " + t);
		}

		/// <summary>
		/// Deg(Math.PI) gives 180, and Rad(90) gives Math.PI / 2.
		/// </summary>
		public static double Deg(double rad)
		{
			return 180 * rad / Math.PI;
		}
		public static double Rad(double deg)
		{
			return Math.PI * deg / 180.0;
		}

		public static Rectangle Rectangle(Point p1, Point p2)
		{
			return Rectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		public static Rectangle Rectangle(PointF p1, PointF p2)
		{
			// The int casts truncate toward zero, so -1.7 becomes -1 and 2.9 becomes 2 before the
			// corners are ordered.
			return Rectangle((int)p1.X, (int)p1.Y, (int)p2.X, (int)p2.Y);
		}

		public static Rectangle Rectangle(float x1, float y1, float x2, float y2)
		{
			return Rectangle((int)x1, (int)y1, (int)x2, (int)y2);
		}
		public static Rectangle Rectangle(double x1, double y1, double x2, double y2)
		{
			return Rectangle((int)x1, (int)y1, (int)x2, (int)y2);
		}
		/// <summary>
		/// Orders the two corners, so either may come first: (10, 20) and (4, 8) give X 4, Y 8,
		/// width 6 and height 12.
		/// </summary>
		public static Rectangle Rectangle(int x1, int y1, int x2, int y2)
		{
			int x = Math.Min(x1, x2);
			int y = Math.Min(y1, y2);
			return new Rectangle(x, y, Math.Abs(x2 - x1), Math.Abs(y2 - y1));
		}

		/// <summary>
		/// Bounding box: the first pass finds the smallest X and Y, and the second finds the
		/// largest distance from them, which becomes width and height. Points (2, 5) and (6, 1)
		/// give X 2, Y 1, width 4 and height 4.
		/// </summary>
		public static Rectangle Rectangle(PointList l)
		{
			int minx, miny, maxx, maxy;
			minx = l[0].X;
			miny = l[0].Y;
			maxx = 0;
			maxy = 0;
			foreach (Point p in l)
			{
				minx = Math.Min(minx, p.X);
				miny = Math.Min(miny, p.Y);
			}
			foreach (Point p in l)
			{
				maxx = Math.Max(maxx, Math.Abs(minx - p.X));
				maxy = Math.Max(maxy, Math.Abs(miny - p.Y));
			}
			return new Rectangle(minx, miny, maxx, maxy);
		}
		/// <summary>
		/// Same bounding box as the PointList overload. An empty array throws
		/// IndexOutOfRangeException at l[0].
		/// </summary>
		public static Rectangle Rectangle(params Point[] l)
		{
			int minx, miny, maxx, maxy;
			minx = l[0].X;
			miny = l[0].Y;
			maxx = 0;
			maxy = 0;
			foreach (Point p in l)
			{
				minx = Math.Min(minx, p.X);
				miny = Math.Min(miny, p.Y);
			}
			foreach (Point p in l)
			{
				maxx = Math.Max(maxx, Math.Abs(minx - p.X));
				maxy = Math.Max(maxy, Math.Abs(miny - p.Y));
			}
			return new Rectangle(minx, miny, maxx, maxy);
		}

		public static RectangleF RectangleF(PointF p1, PointF p2)
		{
			return RectangleF(p1.X, p1.Y, p2.X, p2.Y);
		}
		/// <summary>
		/// Same corner ordering as Rectangle, kept in float with no truncation.
		/// </summary>
		public static RectangleF RectangleF(float x1, float y1, float x2, float y2)
		{
			float x = Math.Min(x1, x2);
			float y = Math.Min(y1, y2);
			return new RectangleF(x, y, Math.Abs(x2 - x1), Math.Abs(y2 - y1));
		}
		public static RectangleF RectangleF(double x1, double y1, double x2, double y2)
		{
			return RectangleF((float)x1, (float)y1, (float)x2, (float)y2);
		}
		public static RectangleF RectangleF(int x1, int y1, int x2, int y2)
		{
			return RectangleF((float)x1, (float)y1, (float)x2, (float)y2);
		}

		/// <summary>
		/// Float form of the bounding box in Rectangle(PointList), with no rounding of the
		/// coordinates.
		/// </summary>
		public static RectangleF RectangleF(PointFList l)
		{
			float minx, miny, maxx, maxy;
			minx = l[0].X;
			miny = l[0].Y;
			maxx = 0;
			maxy = 0;
			foreach (PointF p in l)
			{
				minx = Math.Min(minx, p.X);
				miny = Math.Min(miny, p.Y);
			}
			foreach (PointF p in l)
			{
				maxx = Math.Max(maxx, Math.Abs(minx - p.X));
				maxy = Math.Max(maxy, Math.Abs(miny - p.Y));
			}
			return new RectangleF(minx, miny, maxx, maxy);
		}
		public static RectangleF RectangleF(params PointF[] l)
		{
			float minx, miny, maxx, maxy;
			minx = l[0].X;
			miny = l[0].Y;
			maxx = 0;
			maxy = 0;
			foreach (PointF p in l)
			{
				minx = Math.Min(minx, p.X);
				miny = Math.Min(miny, p.Y);
			}
			foreach (PointF p in l)
			{
				maxx = Math.Max(maxx, Math.Abs(minx - p.X));
				maxy = Math.Max(maxy, Math.Abs(miny - p.Y));
			}
			return new RectangleF(minx, miny, maxx, maxy);
		}
	}
}
