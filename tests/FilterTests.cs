/*
 * Runs each bitmap filter on bitmaps of a few pixels, whose expected values can be worked out by
 * hand from the filter formulas. Row builds a one-pixel-high strip of grays, so the Sobel edge
 * repeat shows up in both directions at once.
 */
using System.Drawing;
using System.Drawing.Imaging;
using TORVITRO.Drawing;
using Xunit;

namespace Tests
{
	/// <summary>The Bitmap filters of TORVITRO.Drawing, on tiny bitmaps.</summary>
	public class FilterTests
	{
		static Bitmap Row(params int[] grays)
		{
			Bitmap b = new Bitmap(grays.Length, 1);
			for (int x = 0; x < grays.Length; x++)
				b.SetPixel(x, 0, System.Drawing.Color.FromArgb(grays[x], grays[x], grays[x]));
			return b;
		}

		[Fact]
		public void RemoveIndexCopiesAPaletteImageWithItsPixelsAndResolution()
		{
			Bitmap b = new Bitmap(2, 1, PixelFormat.Format8bppIndexed);
			ColorPalette palette = b.Palette;
			palette.Entries[0] = System.Drawing.Color.FromArgb(10, 20, 30);
			palette.Entries[1] = System.Drawing.Color.FromArgb(200, 100, 50);
			b.Palette = palette;
			BitmapData data = b.LockBits(new Rectangle(0, 0, 2, 1), ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			// Writes palette index 1 into the second pixel's byte; the first pixel is expected at
			// index 0, so the two pixels map to the two palette entries.
			System.Runtime.InteropServices.Marshal.WriteByte(data.Scan0, 1, 1);
			b.UnlockBits(data);
			b.SetResolution(150, 75);

			Bitmap r = b.RemoveIndex();
			Assert.Equal(0, (int)(r.PixelFormat & PixelFormat.Indexed));
			Assert.Equal(System.Drawing.Color.FromArgb(10, 20, 30).ToArgb(), r.GetPixel(0, 0).ToArgb());
			Assert.Equal(System.Drawing.Color.FromArgb(200, 100, 50).ToArgb(), r.GetPixel(1, 0).ToArgb());
			Assert.Equal(150, r.HorizontalResolution);
			Assert.Equal(75, r.VerticalResolution);
			// The copy takes SetPixel, which an indexed bitmap refuses.
			r.SetPixel(0, 0, System.Drawing.Color.Red);

			Bitmap plain = new Bitmap(1, 1);
			// A bitmap that is not indexed comes back as the same object, not as a copy.
			Assert.Same(plain, plain.RemoveIndex());
		}

		[Fact]
		public void GrayscaleSetsEachChannelToTheLuminance()
		{
			Bitmap b = new Bitmap(1, 1);
			b.SetPixel(0, 0, System.Drawing.Color.FromArgb(100, 150, 200));
			b.Grayscale();
			// (299 * 100 + 587 * 150 + 114 * 200) / 1000 = 140750 / 1000 = 140.
			Assert.Equal(System.Drawing.Color.FromArgb(140, 140, 140).ToArgb(), b.GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void SobelGivesTheGradientMagnitude()
		{
			Bitmap b = new Bitmap(3, 3);
			for (int y = 0; y < 3; y++)
				for (int x = 0; x < 3; x++)
					b.SetPixel(x, y, System.Drawing.Color.FromArgb(x * 10, x * 10, x * 10));
			b.Sobel();
			// Centre: horizontal (20 - 0) * (1 + 2 + 1) = 80, vertical 0. At the left edge the
			// column repeats: (10 - 0) * 4 = 40.
			Assert.Equal(80, b.GetPixel(1, 1).R);
			Assert.Equal(40, b.GetPixel(0, 0).R);

			Bitmap steep = Row(0, 255, 255);
			// The strip is one pixel high, so the vertical gradient is 0; the horizontal one is
			// (255 - 0) * 4 = 1020, clamped to 255.
			steep.Sobel();
			Assert.Equal(255, steep.GetPixel(1, 0).G);
		}

		[Fact]
		public void ResizeBilinearInterpolatesBetweenNeighbours()
		{
			// The edge pixels clamp: x = 0 maps to source -0.17, held at 0, and x = 2 to 1.17,
			// held at 1, so they keep 0 and 200.
			Bitmap r = Row(0, 200).ResizeBilinear(3, 1);
			Assert.Equal(3, r.Width);
			// The middle pixel's centre falls halfway between the two source pixels.
			Assert.Equal(new[] { 0, 100, 200 }, new int[] { r.GetPixel(0, 0).R, r.GetPixel(1, 0).R, r.GetPixel(2, 0).R });
		}

		[Fact]
		public void InvertTurnsEachChannel()
		{
			Bitmap b = new Bitmap(1, 1);
			b.SetPixel(0, 0, System.Drawing.Color.FromArgb(10, 20, 30));
			// Each colour channel goes to 255 minus itself, so 10, 20, 30 become 245, 235, 225,
			// and alpha stays 255.
			b.Invert();
			Assert.Equal(System.Drawing.Color.FromArgb(245, 235, 225).ToArgb(), b.GetPixel(0, 0).ToArgb());
		}

		[Fact]
		public void FlipHorizontalMirrorsADrawnBitmap()
		{
			Bitmap b = Row(10, 20, 30);
			// The run flips the preview after it has been drawn on screen.
			using (Bitmap screen = new Bitmap(5, 5))
			using (Graphics g = Graphics.FromImage(screen))
				g.DrawImage(b, 0, 0);
			// With width 3 the loop runs only for x = 0, swapping pixels 0 and 2; the middle pixel
			// stays where it is.
			b.FlipHorizontal();
			Assert.Equal(new[] { 30, 20, 10 }, new int[] { b.GetPixel(0, 0).R, b.GetPixel(1, 0).R, b.GetPixel(2, 0).R });
		}
	}
}
