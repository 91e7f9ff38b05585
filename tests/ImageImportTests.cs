using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ImageImport;
using Xunit;

namespace Tests
{
	/// <summary>
	/// What ImageImport does, driven through MainForm as a user drives it. Sizes are
	/// in pixels at 96 dpi: 1 in is 96 px, 1 mm is 96 / 25.4 = 3.7795 px.
	/// </summary>
	public class ImageImportTests
	{
		static T Get<T>(Form form, string name) where T : Control { return Ui.Get<T>(form, name); }

		/// <summary>
		/// A 30 x 30 image in inches (0.3125 in, kept exactly by the 4 decimals of the size box)
		/// sampled every 10 px (0.105 in * 96 = 10.08), with depth passes of passDepth.
		/// Columns x below 15 get gray level left, the others 102 (brightness 0.4).
		/// </summary>
		static MainForm Inch30(string name, int left, string passDepth)
		{
			Setup.Fresh();
			MainForm form = Ui.Start();
			Ui.Open(form, Setup.Image(name, 30, 30, (x, y) => x < 15 ? left : 102));
			Get<RadioButton>(form, "rdbInch").Checked = true;
			Ui.Enter(form, "txtPrecision", "0.105");
			Get<TextBox>(form, "txtPass").Text = passDepth;
			return form;
		}

		[Fact]
		public void StartShowsTheDefaultsInEnglish()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				Assert.Equal("2", Get<TextBox>(form, "txtDeep").Text);
				Assert.Equal("0.2", Get<TextBox>(form, "txtPass").Text);
				Assert.Equal("500", Get<TextBox>(form, "txtFeed").Text);
				Assert.Equal("5", Get<TextBox>(form, "txtSafe").Text);
				Assert.Equal("0.1", Get<TextBox>(form, "txtPrecision").Text);
				Assert.True(Get<CheckBox>(form, "chkVelocity").Checked);
				Assert.True(Get<RadioButton>(form, "rdbMillimeter").Checked);
				Assert.Equal("Horizontal", Get<ComboBox>(form, "cmbDirection").Text);
				Assert.Equal("English", Get<ComboBox>(form, "cmbLanguage").Text);
				Assert.Equal("Open", Get<Button>(form, "btnOpen").Text);
				Assert.Equal("Width :", Get<Label>(form, "lblWidth").Text);
				Assert.Equal("Run", Get<Button>(form, "btnRun").Text);
			}
		}

		[Fact]
		public void OpenShowsTheSizeInMillimetresOrInches()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				Ui.Open(form, Setup.Image("size.png", 300, 200, (x, y) => 128));
				Assert.Equal("79.3750", Get<TextBox>(form, "txtWidth").Text);
				Assert.Contains("Width = 79.375;", form.Text);
				Get<RadioButton>(form, "rdbInch").Checked = true;
				Assert.Equal("3.1250", Get<TextBox>(form, "txtWidth").Text);

				// A palette image: RemoveIndex keeps its pixels and its 96 dpi.
				using (Bitmap b = new Bitmap(300, 2, System.Drawing.Imaging.PixelFormat.Format8bppIndexed))
				{
					System.Drawing.Imaging.ColorPalette palette = b.Palette;
					palette.Entries[0] = Color.White;
					b.Palette = palette;
					b.SetResolution(96, 96);
					b.Save(Setup.File("palette.png"), System.Drawing.Imaging.ImageFormat.Png);
				}
				Ui.Open(form, Setup.File("palette.png"));
				Assert.Equal("3.1250", Get<TextBox>(form, "txtWidth").Text);
				Assert.Equal(255, ((Bitmap)Get<PictureBox>(form, "picture").Image).GetPixel(0, 0).R);
			}
		}

		[Fact]
		public void WidthAndHeightFollowTheAspectRatio()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			using (Captured trace = new Captured())
			{
				Ui.Open(form, Setup.Image("ratio.png", 400, 300, (x, y) => 128));
				Ui.Enter(form, "txtWidth", "80");
				Assert.Equal("80.0000", Get<TextBox>(form, "txtWidth").Text);
				Assert.Equal("60.0000", Get<TextBox>(form, "txtHeight").Text);
				// 80 mm * 96 / 25.4 = 302.4 px, 60 mm = 226.8 px.
				Assert.Equal(302, Get<PictureBox>(form, "picture").Width);
				Assert.Equal(226, Get<PictureBox>(form, "picture").Height);

				Ui.Enter(form, "txtHeight", "30");
				Assert.Equal("40.0000", Get<TextBox>(form, "txtWidth").Text);

				Ui.Enter(form, "txtWidth", "abc");
				Assert.Equal("30.0000", Get<TextBox>(form, "txtHeight").Text);
				Assert.NotEqual("", trace.Text.ToString());
			}
		}

		[Fact]
		public void PrecisionSetsTheSamplingStep()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				// 30 px is 7.9375 mm; 1 mm is 3.78 px, truncated to a step of 3.
				Ui.Open(form, Setup.Image("step.png", 30, 30, (x, y) => 200));
				Ui.Enter(form, "txtPrecision", "1");
				Get<TextBox>(form, "txtPass").Text = "5";
				string[] lines = Ui.Run(form, "step.nc");
				Assert.Equal(10, lines.Count(l => l.Contains(" Y0.000000 Z")));
				Assert.Equal(10, lines.Count(l => l == "F500 G0 Z5"));
			}
		}

		[Fact]
		public void SobelAndReverseRedrawThePreviewFromTheOriginal()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				Ui.Open(form, Setup.Image("flat.png", 30, 30, (x, y) => 255));
				Func<int> pixel = () => ((Bitmap)Get<PictureBox>(form, "picture").Image).GetPixel(15, 15).R;
				Assert.Equal(255, pixel());
				Get<CheckBox>(form, "chkReverse").Checked = true;
				Assert.Equal(0, pixel());
				Get<CheckBox>(form, "chkReverse").Checked = false;
				Assert.Equal(255, pixel());
				Get<CheckBox>(form, "chkSobel").Checked = true;
				Assert.Equal(0, pixel());
			}
		}

		[Fact]
		public void LanguageRelabelsAndKeepsTheDirection()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				ComboBox direction = Get<ComboBox>(form, "cmbDirection");
				direction.SelectedIndex = 1;
				Get<ComboBox>(form, "cmbLanguage").SelectedItem = "Français";
				Assert.Equal("Ouvrir", Get<Button>(form, "btnOpen").Text);
				Assert.Equal("Largeur :", Get<Label>(form, "lblWidth").Text);
				Assert.Equal("Les deux", direction.Items[2]);
				Assert.Equal(1, direction.SelectedIndex);
			}
		}

		[Fact]
		public void RunWritesHeaderRowsAndFooter()
		{
			using (MainForm form = Inch30("gcode.png", 204, "5"))
			{
				string[] lines = Ui.Run(form, "gcode.nc");
				// The scan runs on the mirrored image: x' = 0, 10, 20 are columns 29, 19, 9, at
				// brightness 0.4, 0.4 and 0.8. Depth 2 over the brightest 0.8 gives Z = -2.5 * b.
				Assert.Equal(new[] {
					"G90 G94 G20", "G64", "G0 Z5", "G0 X0 Y0", "M3",
					"F500 G1 X0.000000 Y0.000000",
					"F500 G1 X0.000000 Y0.000000 Z-1.000000",
					"F500 G1 X0.104167 Y0.000000 Z-1.000000",
					"F500 G1 X0.208333 Y0.000000 Z-2.000000",
					"F500 G0 Z5",
					// The next row runs back from x' = 29: columns 0, 10 and 20.
					"F500 G1 X0.302083 Y0.104167",
					"F500 G1 X0.302083 Y0.104167 Z-2.000000",
					"F500 G1 X0.197917 Y0.104167 Z-2.000000",
					"F500 G1 X0.093750 Y0.104167 Z-1.000000",
					"F500 G0 Z5" }, lines.Take(15));
				Assert.Equal(new[] { "F500 G0 Z5", "M5", "G0 X0 Y0", "M2" }, lines.Skip(lines.Length - 4));
				Assert.Equal(5 + 3 * 5 + 3, lines.Length);

				Get<RadioButton>(form, "rdbMillimeter").Checked = true;
				Get<CheckBox>(form, "chkVelocity").Checked = false;
				Get<CheckBox>(form, "chkNum").Checked = true;
				Get<TextBox>(form, "txtTool").Text = "4";
				lines = Ui.Run(form, "numbered.nc");
				Assert.Equal(new[] { "N0000010 G90 G94 G21", "N0000020 G61", "N0000030 G0 Z5", "N0000040 G0 X0 Y0", "N0000050 M6 T4", "N0000060 M3" }, lines.Take(6));
				for (int i = 0; i < lines.Length; i++)
					Assert.StartsWith("N" + ((i + 1) * 10).ToString("0000000") + " ", lines[i]);
			}
		}

		[Fact]
		public void RunCutsInPassesOfThePassDepthOnRowsSpacedByTheDiameter()
		{
			using (MainForm form = Inch30("passes.png", 255, "0,5"))
			{
				// A comma reads as a decimal point, as in the size boxes. 0.21 in * 96 = 20 px
				// between rows: rows 0 and 20.
				Get<TextBox>(form, "txtDiameter").Text = "0,21";
				string[] lines = Ui.Run(form, "passes.nc");
				// Depth 2 over brightness 1: white cuts to -2, gray 0.4 to -0.8. Each pass clamps
				// at -0.5, -1, -1.5, -2 and turns round; the last clamps nothing.
				string[] z = { "-0.5", "-0.5", "-0.5", "-1.0", "-1.0", "-0.8", "-0.8", "-0.8", "-1.5", "-2.0", "-2.0", "-0.8" };
				string[] row = lines.Skip(5).TakeWhile(l => l != "F500 G0 Z5").Where(l => l.Contains(" Z")).ToArray();
				Assert.Equal(z.Select(v => v + "00000"), row.Select(l => l.Substring(l.IndexOf(" Z") + 2)));
				Assert.Equal(2, lines.Count(l => l == "F500 G0 Z5"));
				Assert.Contains("F500 G1 X0.000000 Y0.208333", lines);

				// An empty pass field cuts each row in one pass at the full depth.
				Get<TextBox>(form, "txtPass").Text = "";
				Get<TextBox>(form, "txtDeep").Text = "2,0";
				lines = Ui.Run(form, "onepass.nc");
				Assert.Equal(new[] {
					"F500 G1 X0.000000 Y0.000000",
					"F500 G1 X0.000000 Y0.000000 Z-0.800000",
					"F500 G1 X0.104167 Y0.000000 Z-0.800000",
					"F500 G1 X0.208333 Y0.000000 Z-2.000000",
					"F500 G0 Z5" }, lines.Skip(5).Take(5));
				Assert.Equal(5 + 2 * 5 + 3, lines.Length);
			}
		}

		[Fact]
		public void RunMapsTheBrightestPixelToTheDepthWhereverTheStepFalls()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				// 24 x 12 px is 6.35 x 3.175 mm. Gray 64 (brightness 64 / 255) but for the white
				// column 23, which the step of 2 px (0.53 mm * 96 / 25.4 = 2.003) never reaches
				// from x = 0, but which is x' = 0 in the mirrored scan.
				Ui.Open(form, Setup.Image("column.png", 24, 12, (x, y) => x == 23 ? 255 : 64));
				Ui.Enter(form, "txtPrecision", "0.53");
				Get<TextBox>(form, "txtPass").Text = "5";
				string[] lines = Ui.Run(form, "column.nc");
				// Depth 2 over brightness 1: white cuts to -2, gray to -2 * 64 / 255 = -0.501961.
				Assert.Equal(new[] {
					"F500 G1 X0.000000 Y0.000000",
					"F500 G1 X0.000000 Y0.000000 Z-2.000000",
					"F500 G1 X0.529167 Y0.000000 Z-0.501961" }, lines.Skip(5).Take(3));
				Assert.Equal(-2f, lines.Where(l => l.Contains(" Z")).Min(l => float.Parse(l.Substring(l.IndexOf(" Z") + 2), System.Globalization.CultureInfo.InvariantCulture)));
			}
		}

		[Fact]
		public void RunAdvancesOnePixelARowUnderAToolThinnerThanAPixel()
		{
			Setup.Fresh();
			using (MainForm form = Ui.Start())
			{
				// 0.2 mm * 96 / 25.4 = 0.76 px truncates to 0 and becomes 1: one row for each of
				// the 12 pixel rows. The last, at y = 11 px = 2.910417 mm, is a move and 24 points.
				Ui.Open(form, Setup.Image("thin.png", 24, 12, (x, y) => 128));
				Get<TextBox>(form, "txtDiameter").Text = "0.2";
				Get<TextBox>(form, "txtPass").Text = "5";
				Button run = Get<Button>(form, "btnRun");
				string[] lines;
				// Should the rows never advance, a click on Cancel ends the run after 10 s.
				using (System.Windows.Forms.Timer guard = new System.Windows.Forms.Timer { Interval = 10000 })
				{
					guard.Tick += (s, e) => { guard.Stop(); if (run.Text == "Cancel") run.PerformClick(); };
					guard.Start();
					lines = Ui.Run(form, "thin.nc");
				}
				Assert.Equal(12, lines.Count(l => l == "F500 G0 Z5"));
				Assert.EndsWith(" Y2.910417", lines[lines.Length - 5 - 24]);
			}
		}

		[Fact]
		public void RunVerticalAndBothAddressTheSamePointsWithOffsets()
		{
			using (MainForm form = Inch30("columns.png", 204, "5"))
			{
				// Offsets count in pixels: 10 px is 0.104167 in.
				Get<TextBox>(form, "txtOffsetX").Text = "10,0";
				Get<TextBox>(form, "txtOffsetY").Text = "0";
				ComboBox direction = Get<ComboBox>(form, "cmbDirection");
				direction.SelectedIndex = 1;
				string[] lines = Ui.Run(form, "vertical.nc");
				Assert.Equal(new[] {
					"F500 G1 X0.104167 Y0.000000",
					"F500 G1 X0.104167 Y0.000000 Z-1.000000",
					"F500 G1 X0.104167 Y0.104167 Z-1.000000",
					"F500 G1 X0.104167 Y0.208333 Z-1.000000",
					"F500 G0 Z5",
					"F500 G1 X0.208333 Y0.302083" }, lines.Skip(5).Take(6));

				direction.SelectedIndex = 2;
				lines = Ui.Run(form, "both.nc");
				Assert.Equal("F500 G1 X0.104167 Y0.000000", lines[5]);
				// Three rows of five lines, then the columns start at the same pixel (0, 0).
				Assert.Equal("F500 G1 X0.104167 Y0.000000", lines[20]);
				Assert.Equal(5 + 6 * 5 + 3, lines.Length);
			}
		}

		[Fact]
		public void RunStopsOnCancelAndReportsAFileThatCannotBeWritten()
		{
			using (MainForm form = Inch30("cancel.png", 204, "5"))
			{
				Button run = Get<Button>(form, "btnRun");
				int files = System.IO.Directory.GetFiles(Setup.Dir).Length;
				using (Ui.Answer(d => Ui.Click(d, "Cancel")))
					run.PerformClick();
				Assert.Equal(files, System.IO.Directory.GetFiles(Setup.Dir).Length);
				Assert.Equal("Run", run.Text);

				string message = null;
				using (Ui.Answer(Ui.Choose("/nonexistent/x.nc"), d =>
				{
					message = (string)d.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(d);
					d.Close();
				}))
					run.PerformClick();
				Assert.Equal("The file /nonexistent/x.nc can't be written.", message);

				// A click during the run reads Cancel and stops it after the current row: far
				// fewer than the 600 rows of this image, one a pixel (0.0105 in * 96 = 1 px).
				Ui.Open(form, Setup.Image("tall.png", 30, 600, (x, y) => 204));
				Ui.Enter(form, "txtPrecision", "0.0105");
				string during = null;
				System.Windows.Forms.Timer click = new System.Windows.Forms.Timer { Interval = 1 };
				click.Tick += (s, e) =>
				{
					if (run.Text != "Cancel") return;
					during = run.Text;
					click.Stop();
					run.PerformClick();
				};
				click.Start();
				string[] lines = Ui.Run(form, "cancelled.nc");
				Assert.Equal("Cancel", during);
				Assert.InRange(lines.Count(l => l == "F500 G0 Z5"), 0, 100);
				Assert.Equal("M2", lines.Last());
				Assert.Equal("Run", run.Text);
			}
		}

		[Fact]
		public void ExitSavesEveryOptionForTheNextStart()
		{
			Setup.Fresh();
			string image = Setup.Image("saved.png", 400, 300, (x, y) => 128);
			MainForm form = Ui.Start();
			Ui.Open(form, image);
			Ui.Enter(form, "txtWidth", "40");
			Get<ComboBox>(form, "cmbLanguage").SelectedItem = "Español";
			Get<ComboBox>(form, "cmbDirection").SelectedIndex = 2;
			string[] boxes = { "txtDeep", "txtPass", "txtFeed", "txtDiameter", "txtTool", "txtSafe", "txtPrecision", "txtOffsetX", "txtOffsetY" };
			for (int i = 0; i < boxes.Length; i++)
				Get<TextBox>(form, boxes[i]).Text = (i + 1).ToString();
			Get<CheckBox>(form, "chkVelocity").Checked = false;
			Get<CheckBox>(form, "chkSobel").Checked = true;
			Get<CheckBox>(form, "chkReverse").Checked = true;
			Get<CheckBox>(form, "chkNum").Checked = true;
			form.Bounds = new Rectangle(20, 30, form.MinimumSize.Width + 40, form.MinimumSize.Height + 50);
			Rectangle bounds = form.Bounds;
			Get<Button>(form, "btnExit").PerformClick();

			using (form = Ui.Start())
			{
				Assert.Equal(bounds, form.Bounds);
				Assert.Equal("Abrir", Get<Button>(form, "btnOpen").Text);
				Assert.Equal(2, Get<ComboBox>(form, "cmbDirection").SelectedIndex);
				for (int i = 0; i < boxes.Length; i++)
					Assert.Equal((i + 1).ToString(), Get<TextBox>(form, boxes[i]).Text);
				Assert.False(Get<CheckBox>(form, "chkVelocity").Checked);
				Assert.True(Get<CheckBox>(form, "chkReverse").Checked);
				Assert.True(Get<CheckBox>(form, "chkNum").Checked);
				Assert.True(Get<CheckBox>(form, "chkSobel").Checked);
				// The image is open again at its saved width, the height following: 40 * 300 / 400.
				Assert.Equal("40.0000", Get<TextBox>(form, "txtWidth").Text);
				Assert.Equal("30.0000", Get<TextBox>(form, "txtHeight").Text);
				Assert.NotNull(Get<PictureBox>(form, "picture").Image);
			}
		}
	}
}
