/*
 * Exercises the TORVITRO helpers one area per fact, each calling the library directly and checking
 * its results against values built in place. Setup's static constructor makes one temporary
 * folder, copies countries.xml into it and sets the application's full path, so the language file,
 * log, configuration and test files all resolve inside that folder. Facts that touch shared state
 * put it back or reset it themselves: the thread culture is restored in a finally block, AppForm
 * is set back to null and Application.Error is cleared before it is checked.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using TORVITRO;
using TORVITRO.Drawing;
using Color = System.Drawing.Color;
using Xunit;

namespace Tests
{
	/// <summary>
	/// TORVITRO outside its XML, collections and filters: languages, paths, conversions, strings,
	/// files, log, cypher, random numbers, resources, waiting and colours.
	/// </summary>
	public class LibraryTests
	{
		[Fact]
		public void CountryReadsTheLanguagesWithAnEnglishFallback()
		{
			// Country reads the copy of countries.xml that Setup placed in the folder, so the
			// expected languages, version and words are what that file holds.
			Country country = new Country("Français");
			Assert.Equal(new object[] { "English", "Français", "Español" }, country.Countries.Keys);
			Assert.Equal("1.0", country.Version);
			Assert.Equal("Ouvrir", country["OPEN"]);
			// An unknown key comes back as the key itself rather than null or an exception.
			Assert.Equal("NO_SUCH_KEY", country["NO_SUCH_KEY"]);
			// A language absent from the file makes lookups fall back to English, as the next two
			// asserts show for both the indexer and List.
			country.Name = "Klingon";
			Assert.Equal("Open", country["OPEN"]);
			Assert.Equal("Run", country.List["RUN"]);

			// Write sorts the keys and saves the file that Read loads.
			country.Write();
			// A fresh Country reads the file that Write just saved, so this checks that the
			// Spanish words survive the rewrite; the root element is named after the application
			// title.
			Assert.Equal("Salir", new Country("Español")["EXIT"]);
			Assert.Contains("<ImageImport.test version='1.0'>", System.IO.File.ReadAllText(Setup.File("countries.xml")));
		}

		[Fact]
		public void ApplicationPathsComeFromTheFullPath()
		{
			// Setup stores FullPath with backslashes, so the expected folder is converted the same
			// way before comparing.
			string dir = Setup.Dir.Replace('/', '\\');
			Assert.Equal(dir, TORVITRO.Application.Path);
			Assert.Equal(dir + "\\temp", TORVITRO.Application.Temp);
			Assert.Equal("ImageImport.test.exe", TORVITRO.Application.Name);
			// Only the last extension is dropped.
			Assert.Equal("ImageImport.test", TORVITRO.Application.Title);
			// Configuration is the title plus .xml in the application folder; the IniXml test in
			// XmlTests reads this same file.
			Assert.Equal(dir + "\\ImageImport.test.xml", TORVITRO.Application.Configuration);

			string library = typeof(All).Assembly.Location;
			Assert.IsType<TORVITRO.Collections.StringList>(TORVITRO.Application.Instanciate(library, "TORVITRO.Collections.StringList"));
			// Without its namespace the type is not found and Instanciate returns null.
			Assert.Null(TORVITRO.Application.Instanciate(library, "StringList"));
			// Error is cleared first, so the NotEqual below proves that the failed load of a
			// missing file set it, not an earlier test.
			TORVITRO.Application.Error = "";
			Assert.Null(TORVITRO.Application.Instanciate(Setup.File("none.dll"), "X"));
			Assert.NotEqual("", TORVITRO.Application.Error);
		}

		[Fact]
		public void ConversionsFallBackToTheirDefaults()
		{
			// Null gives 0, but a string that is not a number throws, unlike Short and Int, which
			// fall back to their default.
			Assert.Equal(0, All.Byte(null));
			Assert.Equal(7, All.Byte("7"));
			Assert.Throws<FormatException>(() => All.Byte("x"));
			Assert.Equal(4, All.Short("x", (short)4));
			Assert.Equal(0, All.Short("x"));
			// Half to even.
			Assert.Equal(2, All.Int(2.5));
			Assert.Equal(4, All.Int(3.5));
			Assert.Equal(9, All.Int("x", 9));
			Assert.Equal(12L, All.Long("12"));
			Assert.Equal(DateTime.MinValue, All.DateTime("nonsense"));
			Assert.Equal(new DateTime(2000, 1, 2), All.DateTime(null, new DateTime(2000, 1, 2)));
			// A string counts as true when it is a word such as "TRUE" in any case, so "1" is
			// false, while the number 1 and an object of no known kind are true.
			Assert.False(All.Bool("1"));
			Assert.True(All.Bool(1));
			Assert.True(All.Bool("TRUE"));
			Assert.True(All.Bool(null, true));
			Assert.True(All.Bool(new object()));
			Assert.Equal("", All.String((object)null));
			Assert.Equal("d", All.String(null, "d"));
			// The bytes are read as UTF-8: C3 A9 is the two-byte form of é.
			Assert.Equal("é", All.String(new byte[] { 0xC3, 0xA9 }));
			Assert.Equal(5, All.Object(null, 5));
			// Bytes gives four big-endian bytes: 258 = 1 * 256 + 2, so the last two are 1 and 2.
			Assert.Equal(new byte[] { 0, 0, 1, 2 }, All.Bytes(258));
			// Int packs an array of any length big-endian: {1, 2} is 258 and {1, 2, 3} is
			// 0x010203, that is 66051.
			Assert.Equal(258, All.Int(new byte[] { 1, 2 }));
			Assert.Equal(0x010203, All.Int(new byte[] { 1, 2, 3 }));
			// Digits joined by '-' and ',' pass, but a lone dash and an exponent do not.
			Assert.True(All.IsNumerical("1-2,3"));
			Assert.False(All.IsNumerical("-"));
			Assert.False(All.IsNumerical("1e5"));
			// GetFromType converts a string by type name, Color names included.
			Assert.Equal(5, All.GetFromType("5", "System.Int32"));
			Assert.Equal(Color.Red, All.GetFromType("Red", "System.Drawing.Color"));

			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
			{
				// All.Font takes its size from AppForm's font; AppForm is static and is set back
				// to null so no later test sees this form.
				TORVITRO.Application.AppForm = form;
				Font font = All.Font("Verdana", null);
				Assert.Equal(form.Font.Size, font.Size);
				// With no name, the given font object itself comes back.
				Assert.Same(form.Font, All.Font(null, form.Font));
				TORVITRO.Application.AppForm = null;
			}
		}

		[Fact]
		public void DecimalNumbersReadADotUnderEitherSeparator()
		{
			// The culture is saved and restored in finally, so no other test runs under fr-FR.
			CultureInfo old = Thread.CurrentThread.CurrentCulture;
			try
			{
				foreach (string culture in new[] { "en-US", "fr-FR" })
				{
					// Under fr-FR the comma is the decimal separator, yet "1.5" must still read as
					// 1.5 in every overload.
					Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
					Assert.Equal(1.5f, All.Float("1.5"));
					Assert.Equal(1.5, All.Double("1.5"));
					Assert.Equal(1.5m, All.Decimal("1.5"));
					Assert.Equal(2.5f, All.Float("2.5", 0f));
					Assert.Equal(2.5, All.Double("2.5", 0));
					Assert.Equal(2.5m, All.Decimal("2.5", 0m));
					// ResolveFloatComma reads a comma and a dot alike, whatever the thread
					// culture.
					Assert.Equal(1.5f, All.ResolveFloatComma("1,5"));
					Assert.Equal(1.5f, All.ResolveFloatComma("1.5"));
					// An unparsable string yields the supplied default.
					Assert.Equal(3f, All.Float("x", 3f));
				}
				// With an explicit culture, that culture's comma is the decimal separator.
				Assert.Equal(1.5f, All.Float("1,5", 0f, new CultureInfo("fr-FR")));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = old;
			}
		}

		[Fact]
		public void StringHelpersCutAtTheirMarks()
		{
			// Left with a mark keeps the text before the first mark, Right the text after the
			// last, and RightFirstIndex the text after the first.
			Assert.Equal("a", All.Left("a.b.c", "."));
			Assert.Equal("c", All.Right("a.b.c", "."));
			Assert.Equal("b.c", All.RightFirstIndex("a.b.c", "."));
			Assert.Equal("abc", All.Left("abc", 3));
			Assert.Equal("ab", All.Left("abc", 2));
			// Right with a number drops that many characters from the start, while Last keeps that
			// many from the end: from "abcdef", Right 2 gives "cdef" and Last 2 gives "ef".
			Assert.Equal("cdef", All.Right("abcdef", 2));
			Assert.Equal("ef", All.Last("abcdef", 2));
			// Split drops every empty part; SplitWithBlank keeps the empty part between two marks
			// but not the one after a trailing mark.
			Assert.Equal(new[] { "a", "b" }, All.Split("a,,b,", ","));
			Assert.Equal(new[] { "a", "", "b" }, All.SplitWithBlank("a\r\n\r\nb\r\n", "\r\n"));
			Assert.Equal("1, 2", All.Cat(", ", 1, 2));
			// Only the first letter of the whole string is raised; "world" stays lower case.
			Assert.Equal("Hello world", All.ToTitle("hello world"));
			Assert.Equal(@"C:\App", All.FilePath(@"C:\App\gg.setup.exe"));
			Assert.Equal("gg.setup.exe", All.FileName(@"C:\App\gg.setup.exe"));
			// Only the last extension is dropped, and a name that is nothing but an extension,
			// such as ".log", is kept whole.
			Assert.Equal("gg.setup", All.FileTitle(@"C:\App\gg.setup.exe"));
			Assert.Equal(".log", All.FileTitle(".log"));
			Assert.Equal("bc", All.RemoveFirst("abc"));
			Assert.Equal("ab", All.RemoveLast("abc"));
			Assert.Equal(new[] { "1", "a" }, All.Strings(1, "a"));
			// Ansi maps each byte to one character: 233 becomes é.
			Assert.Equal("Hé", All.Ansi(new byte[] { 72, 233 }));
			// Space becomes %20 and the slash is kept, é is escaped as the single byte %E9 and the
			// dot as %2E; DecodeURL also reads '+' as a space.
			Assert.Equal("a%20b/%E9%2E", All.EncodeURL("a b/é."));
			Assert.Equal("a bé.", All.DecodeURL("a+b%E9."));

			// StringExtensions holds the same helpers.
			Assert.Equal("a", "a.b.c".Left("."));
			Assert.Equal("c", "a.b.c".Right("."));
			Assert.Equal("b.c", "a.b.c".RightFirstIndex("."));
			Assert.Equal("ab", "abc".Left(2));
			Assert.Equal("cdef", "abcdef".Right(2));
			Assert.Equal("ef", "abcdef".Last(2));
			Assert.Equal(new[] { "a", "b" }, "a,,b,".Split(","));
			// On "a,,b," the extension keeps the inner empty part and drops the trailing one, as
			// the line-break example above does.
			Assert.Equal(new[] { "a", "", "b" }, "a,,b,".SplitWithBlank(","));
			Assert.Equal("Hello world", "hello world".ToTitle());
			// FilePath, FileName and FileTitle are called here as plain static methods.
			Assert.Equal(@"C:\App", StringExtensions.FilePath(@"C:\App\gg.setup.exe"));
			Assert.Equal("gg.setup.exe", StringExtensions.FileName(@"C:\App\gg.setup.exe"));
			Assert.Equal("gg.setup", StringExtensions.FileTitle(@"C:\App\gg.setup.exe"));
			Assert.Equal("bc", "abc".RemoveFirst());
			Assert.Equal("ab", "abc".RemoveLast());
		}

		/// <summary>
		/// Records its Dispose call so that All.Dispose can be checked on each argument.
		/// </summary>
		sealed class Disposable : IDisposable
		{
			public bool Disposed;
			public void Dispose() { Disposed = true; }
		}

		[Fact]
		public void ValueTestsFollowTheirRules()
		{
			// An empty string fails Is while 0 passes, and Not holds for null.
			Assert.False(All.Is(""));
			Assert.True(All.Is(0));
			Assert.True(All.Not(null));
			Assert.False(All.Not("a"));
			Assert.Equal(new object[] { 1, 2 }, All.Array(1, 2));
			// For an enum type, Array gives the member names in declared order, Sunday first.
			Assert.Equal("Sunday", All.Array(typeof(DayOfWeek))[0]);
			// One level is flattened.
			Assert.Equal(4, All.Concat(1, new object[] { 2, new object[] { 3 } }, 4).Length);

			// Both bounds are included: 10 lies between 1 and 10, 11 does not.
			Assert.True(All.Between(10, 1, 10));
			Assert.False(All.Between(11, 1, 10));
			// A long value tested against int bounds throws InvalidCastException, and "b" is not
			// reported between "a" and "c".
			Assert.Throws<InvalidCastException>(() => All.Between(5L, 1, 10));
			Assert.False(All.Between("b", "a", "c"));
			// Exclude is true outside the range and false on a bound such as 10; for the strings
			// it gives true.
			Assert.True(All.Exclude(0, 1, 10));
			Assert.True(All.Exclude(11.5, 1.0, 10.0));
			Assert.False(All.Exclude(10, 1, 10));
			Assert.True(All.Exclude("b", "a", "c"));

			Assert.True(All.In(2, 1, 2));
			Assert.False(All.In(null, 1, 2));
			Assert.Equal(1, All.Index("b", "a", "b"));
			Assert.Equal(-1, All.Index("z", "a", "b"));
			Assert.Equal(1, All.Min(3, 1, 2));
			Assert.Equal(2.5f, All.Max(1.5f, 2.5f));
			Assert.Equal(-1.0, All.Min(0.5, -1.0));
			int a = 1, b = 2;
			All.Switch(ref a, ref b);
			Assert.Equal(new[] { 2, 1 }, new[] { a, b });

			// Set(grid, 1, 0, 7) writes grid[1][0], and Get reads the same cell back.
			int[][] grid = { new int[2], new int[2] };
			All.Set(grid, 1, 0, 7);
			Assert.Equal(7, All.Get(grid, 1, 0));
			Disposable d1 = new Disposable(), d2 = new Disposable();
			All.Dispose(d1, d2);
			Assert.True(d1.Disposed && d2.Disposed);

			// Last and GetAt do not clamp: an empty array or an index past the end throws.
			Assert.Equal(2, All.Last(new object[] { 1, 2 }));
			Assert.Throws<IndexOutOfRangeException>(() => All.Last(new object[0]));
			Assert.Equal("b", All.GetAt(new[] { "a", "b" }, 1));
			Assert.Throws<IndexOutOfRangeException>(() => All.GetAt(new[] { "a" }, 1));
			// Bits are numbered from 0: 5 is binary 101, so bit 2 is set and bit 1 is clear.
			Assert.True(All.Bit(5, 2));
			Assert.False(All.Bit(5, 1));
		}

		[Fact]
		public void GeometryOrdersCornersAndParsesPoints()
		{
			// Numbers are taken in x, y pairs; the unpaired 5 at the end is dropped.
			Assert.Equal(new[] { new Point(1, 2), new Point(3, 4) }, All.Points(1, 2, 3, 4, 5));
			Assert.True(All.Inside(new[] { new PointF(3, 4) }, 3, 4));
			Assert.False(All.Inside(new[] { new PointF(3, 4) }, new PointF(3, 5)));
			// The corners may come in any order: x runs from 2 to 10, giving width 8, and y from 5
			// to 8, giving height 3.
			Assert.Equal(new Rectangle(2, 5, 8, 3), All.Rectangle(new Point(10, 5), new Point(2, 8)));
			Assert.Equal(new Rectangle(-1, 0, 3, 2), All.Rectangle(-1.7, 0.2, 2.9, 2.5));
			// With three points the result bounds them all: x from 1 to 3 and y from 4 to 7 give
			// (1, 4, 2, 3).
			Assert.Equal(new Rectangle(1, 4, 2, 3), All.Rectangle(new Point(3, 4), new Point(1, 7), new Point(2, 5)));
			Assert.Equal(new RectangleF(1, 4, 2, 3), All.RectangleF(new PointF(3, 4), new PointF(1, 7)));
			Assert.Equal(180.0, All.Deg(Math.PI), 10);
			Assert.Equal(Math.PI, All.Rad(180), 10);

			// The string format parsed here is the one ToString writes, so a PointD round-trips
			// through text.
			PointD p = new PointD("{X=185; Y=47}");
			Assert.Equal(new PointD(185, 47), p);
			Assert.Equal("{X=185; Y=47}", p.ToString());
			// Under fr-FR the comma inside "1,5" is read as the decimal separator.
			Assert.Equal(new PointD(1.5, -2), new PointD("{X=1,5; Y=-2}", new CultureInfo("fr-FR")));
			Assert.Equal(new PointF(1.5f, 2f), (PointF)new PointD(1.5, 2));
			// The cast to Point truncates toward zero: 1.7 becomes 1 and -1.7 becomes -1.
			Assert.Equal(new Point(1, -1), (Point)new PointD(1.7, -1.7));
			// Inflate adds the offsets: 1 + 1 = 2 and 2 + 2 = 4.
			Assert.Equal(new PointD(2, 4), new PointD(1, 2).Inflate(1, 2));
			// Round(1) keeps one decimal: 1.26 goes to 1.3 and 2.74 to 2.7.
			Assert.Equal(new PointD(1.3, 2.7), new PointD(1.26, 2.74).Round(1));
			// Equals is false against a PointF even when the coordinates match.
			Assert.False(new PointD(1, 2).Equals(new PointF(1, 2)));
			Assert.True(new PointD(0, 0).IsEmpty);
		}

		[Fact]
		public void FilesAreReadInTheEncodingTheirBytesTell()
		{
			string path = Setup.File("text.txt");
			// FF FE is the UTF-16 little-endian byte-order mark; ReadFile detects it but keeps the
			// mark as U+FEFF at the start of the text.
			System.IO.File.WriteAllBytes(path, new byte[] { 0xFF, 0xFE, (byte)'h', 0, 0xE9, 0 });
			Assert.Equal("\uFEFFhé", All.ReadFile(path));
			Assert.Equal("\uFEFFhé", All.ReadUnicodeFile(path));
			Assert.Equal("\uFEFFhé", All.ReadUTF16File(path));
			// Text that opens like a processing instruction is read as UTF-8, while plain UTF-8
			// with no mark falls to another decoding that turns each of é's two bytes into '?',
			// giving "h??".
			System.IO.File.WriteAllBytes(path, Encoding.UTF8.GetBytes("<?x é?>"));
			Assert.Equal("<?x é?>", All.ReadFile(path));
			System.IO.File.WriteAllBytes(path, Encoding.UTF8.GetBytes("hé"));
			Assert.Equal("h??", All.ReadFile(path));
			Assert.Equal("hé", All.ReadFile(path, Encoding.UTF8));
			Assert.Equal("hé", All.ReadUTF8File(path));
			Assert.Equal("hé", All.ReadUnicodeFile(path));
			Assert.Null(All.ReadFile(Setup.File("none.txt")));
			Assert.Null(All.ReadBytesFile(Setup.File("none.txt")));

			// The longer text is written first, so the two bytes read back prove the next write
			// truncates the file and adds no byte-order mark.
			Assert.True(All.WriteFile(path, "a longer text"));
			Assert.True(All.WriteFile(path, "é"));
			Assert.Equal(new byte[] { 0xC3, 0xA9 }, All.ReadBytesFile(path));
			Assert.True(All.WriteFile(path, new byte[] { 1 }));
			Assert.Equal(new byte[] { 1 }, All.ReadBytesFile(path));
			// Encoding.Unicode writes é as E9 00 with no mark in front.
			Assert.True(All.WriteFile(path, "é", Encoding.Unicode));
			Assert.Equal(new byte[] { 0xE9, 0 }, All.ReadBytesFile(path));
			Assert.True(All.WriteFileASCII(path, "G0"));
			Assert.Equal("G0", System.IO.File.ReadAllText(path));
			// A missing folder makes WriteFile return false instead of throwing.
			Assert.False(All.WriteFile(Setup.File("none/x.txt"), "x"));

			// EmptyDirectory deletes the folder's files but keeps its subfolders, and returns
			// false for a folder that does not exist.
			string dir = Setup.File("empty");
			System.IO.Directory.CreateDirectory(System.IO.Path.Combine(dir, "sub"));
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "a.txt"), "a");
			Assert.True(All.EmptyDirectory(dir));
			Assert.Empty(System.IO.Directory.GetFiles(dir));
			Assert.True(System.IO.Directory.Exists(System.IO.Path.Combine(dir, "sub")));
			Assert.False(All.EmptyDirectory(Setup.File("none")));
		}

		[Fact]
		public void LogsRotatePastTheirLimit()
		{
			string log = Setup.File("ImageImport.test.log"), bak = Setup.File("ImageImport.test.baklog");
			// A log of exactly 1024000 bytes is not rotated; the 'y' appended below pushes it one
			// byte past the limit.
			System.IO.File.WriteAllText(log, new string('x', 1024000));
			// Extra values follow the message, each preceded and the line closed by a tab.
			TORVITRO.Trace.Log("first", null, 2);
			Assert.False(System.IO.File.Exists(bak));
			Assert.EndsWith(" : first\t2\t\r\n", System.IO.File.ReadAllText(log));

			System.IO.File.AppendAllText(log, "y");
			TORVITRO.Trace.Log("second");
			// "hh:mm:ss : first\t2\t\r\n" is 21 bytes.
			Assert.Equal(1024000 + 21 + 1, new System.IO.FileInfo(bak).Length);
			Assert.EndsWith(" : second\t\r\n", System.IO.File.ReadAllText(log));

			// A log already past the limit is rotated before writing, and the backup is replaced
			// rather than appended to.
			System.IO.File.WriteAllText(log, new string('z', 1024001));
			All.Log("third");
			Assert.Equal(1024001, new System.IO.FileInfo(bak).Length);
			Assert.EndsWith(" : third\t\r\n", System.IO.File.ReadAllText(log));
		}

		[Fact]
		public void TraceWritesToTheListeners()
		{
			// Captured adds itself to the Trace listeners and removes itself on Dispose, so only
			// text from this block is collected.
			using (Captured trace = new Captured())
			{
				TORVITRO.Trace.Line("hello");
				Assert.EndsWith(" : hello\n", trace.Text.ToString());
				trace.Text.Clear();
				// With a false condition If writes nothing at all.
				TORVITRO.Trace.If(false, "no");
				TORVITRO.Trace.If(false, "no", 1);
				Assert.Equal("", trace.Text.ToString());
				TORVITRO.Trace.If(true, "yes");
				TORVITRO.Trace.If(true, "a", 1);
				// Each value is quoted and followed by a space, and a nested array is written as
				// Array(...); If and Line end with a newline, Array does not, so the text ends in
				// "'4' ".
				TORVITRO.Trace.Line("b", new object[] { 2, new object[] { 3 } });
				TORVITRO.Trace.Array(new object[] { 4 });
				Assert.Equal("'yes' \n'a' '1' \n'b' '2' Array('3' )\n'4' ", trace.Text.ToString());
				trace.Text.Clear();
				TORVITRO.Trace.LineFeed(new[] { "c" });
				TORVITRO.Trace.Line((System.Collections.IList)new[] { "d" });
				// LineFeed and the IList overload start with a number, possibly negative, and add
				// an empty line after the values.
				Assert.Matches("^-?\\d+ : 'c' \n\n-?\\d+ : 'd' \n\n$", trace.Text.ToString());
			}
		}

		[Fact]
		public void DesRoundTrips()
		{
			// DES takes an 8-byte key and an 8-byte initialisation vector.
			byte[] key = { 1, 2, 3, 4, 5, 6, 7, 8 }, vector = { 8, 7, 6, 5, 4, 3, 2, 1 };
			string coded = Cypher.EncodeDES(key, vector, "héllo");
			Assert.NotEqual("héllo", coded);
			Assert.Equal("héllo", Cypher.DecodeDES(key, vector, coded));
			// The encoded text fits in one 8-byte block, so the Base64 result decodes to 8 bytes.
			Assert.Equal(8, Convert.FromBase64String(coded).Length);
		}

		[Fact]
		public void ASeedAlwaysGivesTheSameNumbers()
		{
			// Next with a seed restarts the shared generator, so it matches a System.Random built
			// with 42.
			System.Random same = new System.Random(42);
			Assert.Equal(same.Next(), TORVITRO.Random.Next(42));
			// Unseeded calls go on with the seeded sequence.
			Assert.Equal(same.Next(), TORVITRO.Random.Next());
			// The same seed gives the same double on each call.
			Assert.Equal(TORVITRO.Random.NextDouble(7), TORVITRO.Random.NextDouble(7));
			double d = TORVITRO.Random.NextDouble();
			Assert.InRange(d, 0.0, 1.0);
		}

		[Fact]
		public void RessourceHoldsTheLatestStream()
		{
			// The indexer closes the stream it handed out before, even when the next name is
			// missing, so only the latest stream is readable.
			using (Ressource r = new Ressource(typeof(ImageImport.MainForm).Assembly))
			{
				System.IO.Stream first = r["ImageImport.MainForm.resources"];
				Assert.True(first.CanRead);
				Assert.Null(r["none"]);
				Assert.False(first.CanRead);
			}
			// A Ressource built with no assembly returns null for a name.
			Assert.Null(new Ressource()["none"]);
		}

		[Fact]
		public void WaitPumpsMessagesOnlyWhenAsked()
		{
			int ticks = 0;
			using (System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 10 })
			{
				t.Tick += (s, e) => ticks++;
				t.Start();
				// With false, Wait pumps no messages, so the form timer cannot tick.
				TORVITRO.Timer.Wait(100, false);
				Assert.Equal(0, ticks);
				int start = Environment.TickCount;
				TORVITRO.Timer.Wait(100);
				// The lower bound proves the full wait; the upper bound only leaves room for a
				// slow machine.
				Assert.InRange(Environment.TickCount - start, 100, 5000);
				Assert.NotEqual(0, ticks);
			}
			// A call posted to a window runs at the next DoEvents.
			bool ran = false;
			using (System.Windows.Forms.Form form = new System.Windows.Forms.Form())
			{
				// Reading Handle creates the window, which BeginInvoke needs before it can post
				// the call.
				Assert.NotEqual(IntPtr.Zero, form.Handle);
				form.BeginInvoke((Action)(() => ran = true));
				TORVITRO.Timer.DoEvents();
			}
			Assert.True(ran);
		}

		[Fact]
		public void ColorsConvertFromNamesAndNumbers()
		{
			// ToColor reads Color.ToString text, an A=; R=; G=; B= list and a plain R; G; B list,
			// and gives Color.Empty for an empty string or null.
			Assert.Equal(Color.Red, TORVITRO.Drawing.Color.ToColor("Color [Red]"));
			Assert.Equal(Color.FromArgb(255, 254, 159, 152).ToArgb(), TORVITRO.Drawing.Color.ToColor("A=255; R=254; G=159; B=152").ToArgb());
			Assert.Equal(Color.FromArgb(254, 156, 150).ToArgb(), TORVITRO.Drawing.Color.ToColor("254; 156; 150").ToArgb());
			Assert.Equal(Color.Empty, TORVITRO.Drawing.Color.ToColor(""));
			Assert.Equal(Color.Empty, TORVITRO.Drawing.Color.ToColor((object)null));
			Assert.True(TORVITRO.Drawing.Color.IsColor("Red"));
			Assert.True(TORVITRO.Drawing.Color.IsColor(Color.Blue));
			Assert.False(TORVITRO.Drawing.Color.IsColor("nonsense"));
			Assert.Equal("Red", TORVITRO.Drawing.Color.ColorName(Color.Red));
			// A colour with no name is written as "R; G; B", the form ToColor reads back.
			Assert.Equal("254; 156; 150", TORVITRO.Drawing.Color.ColorName(Color.FromArgb(254, 156, 150)));
			Assert.Equal(137, TORVITRO.Drawing.Color.Colors.Length);
			// ColorNames and Colors run in parallel, index for index.
			Assert.Equal(TORVITRO.Drawing.Color.ColorNames[12], TORVITRO.Drawing.Color.Colors[12].Name);

			// ChangeColor returns a new bitmap: the red pixel turns blue, the other pixel is
			// copied unchanged and the source stays red.
			Bitmap b = new Bitmap(2, 1);
			b.SetPixel(0, 0, Color.Red);
			Bitmap changed = TORVITRO.Drawing.Color.ChangeColor(b, Color.Red, Color.Blue);
			Assert.Equal(Color.Blue.ToArgb(), changed.GetPixel(0, 0).ToArgb());
			Assert.Equal(b.GetPixel(1, 0).ToArgb(), changed.GetPixel(1, 0).ToArgb());
			Assert.Equal(Color.Red.ToArgb(), b.GetPixel(0, 0).ToArgb());
		}
	}
}
