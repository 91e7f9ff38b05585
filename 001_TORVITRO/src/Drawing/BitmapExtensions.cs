using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace TORVITRO.Drawing
{
	/// <summary>
	/// Bitmap filters, pixel by pixel. Inside this namespace Color is TORVITRO.Drawing.Color, so
	/// System.Drawing.Color is named in full.
	/// </summary>
	public static class BitmapExtensions
	{
		/// <summary>
		/// Returns the bitmap itself, or for an indexed (palette) format a 32 bpp copy with the same
		/// pixels and resolution, which takes SetPixel.
		/// </summary>
		public static Bitmap RemoveIndex(this Bitmap b)
		{
			if ((b.PixelFormat & PixelFormat.Indexed) == 0) return b;
			Bitmap r = new Bitmap(b.Width, b.Height, PixelFormat.Format32bppArgb);
			r.SetResolution(b.HorizontalResolution, b.VerticalResolution);
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width; x++)
					r.SetPixel(x, y, b.GetPixel(x, y));
			return r;
		}

		/// <summary>
		/// Sets R, G and B of each pixel to its luminance (0.299 R + 0.587 G + 0.114 B).
		/// </summary>
		public static void Grayscale(this Bitmap b)
		{
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width; x++)
				{
					System.Drawing.Color c = b.GetPixel(x, y);
					int l = luminance(c);
					b.SetPixel(x, y, System.Drawing.Color.FromArgb(c.A, l, l, l));
				}
		}

		/// <summary>
		/// Replaces each pixel by the gray magnitude of the horizontal and vertical 3x3 Sobel
		/// gradients of the luminance, clamped to 0..255. Border pixels repeat past the edge.
		/// </summary>
		public static void Sobel(this Bitmap b)
		{
			ConvMatrix h = new ConvMatrix();
			ConvMatrix v = new ConvMatrix();
			h.Pixel = v.Pixel = 0;
			h.TopLeft = h.BottomLeft = v.TopLeft = v.TopRight = -1;
			h.TopRight = h.BottomRight = v.BottomLeft = v.BottomRight = 1;
			h.MidLeft = v.TopMid = -2;
			h.MidRight = v.BottomMid = 2;
			int[,] gray = new int[b.Width, b.Height];
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width; x++)
					gray[x, y] = luminance(b.GetPixel(x, y));
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width; x++)
				{
					double gx = convolve(h, gray, x, y);
					double gy = convolve(v, gray, x, y);
					int m = (int)Math.Min(255, Math.Sqrt(gx * gx + gy * gy));
					b.SetPixel(x, y, System.Drawing.Color.FromArgb(m, m, m));
				}
		}

		/// <summary>
		/// Returns a new bitmap of the given size; each pixel interpolates the four source pixels
		/// around its centre.
		/// </summary>
		public static Bitmap ResizeBilinear(this Bitmap b, int width, int height)
		{
			Bitmap r = new Bitmap(width, height);
			for (int y = 0; y < height; y++)
			{
				double sy = Math.Min(Math.Max((y + 0.5) * b.Height / height - 0.5, 0), b.Height - 1);
				int y0 = (int)sy, y1 = Math.Min(y0 + 1, b.Height - 1);
				double fy = sy - y0;
				for (int x = 0; x < width; x++)
				{
					double sx = Math.Min(Math.Max((x + 0.5) * b.Width / width - 0.5, 0), b.Width - 1);
					int x0 = (int)sx, x1 = Math.Min(x0 + 1, b.Width - 1);
					double fx = sx - x0;
					System.Drawing.Color c00 = b.GetPixel(x0, y0), c10 = b.GetPixel(x1, y0);
					System.Drawing.Color c01 = b.GetPixel(x0, y1), c11 = b.GetPixel(x1, y1);
					r.SetPixel(x, y, System.Drawing.Color.FromArgb(
						mix(c00.A, c10.A, c01.A, c11.A, fx, fy), mix(c00.R, c10.R, c01.R, c11.R, fx, fy),
						mix(c00.G, c10.G, c01.G, c11.G, fx, fy), mix(c00.B, c10.B, c01.B, c11.B, fx, fy)));
				}
			}
			return r;
		}

		/// <summary>
		/// Each channel but alpha becomes 255 minus itself.
		/// </summary>
		public static void Invert(this Bitmap b)
		{
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width; x++)
				{
					System.Drawing.Color c = b.GetPixel(x, y);
					b.SetPixel(x, y, System.Drawing.Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B));
				}
		}

		/// <summary>
		/// Mirrors the bitmap in place, left to right, pixel by pixel: libgdiplus's RotateFlip
		/// leaves GetPixel unchanged once the bitmap has been drawn.
		/// </summary>
		public static void FlipHorizontal(this Bitmap b)
		{
			for (int y = 0; y < b.Height; y++)
				for (int x = 0; x < b.Width / 2; x++)
				{
					System.Drawing.Color c = b.GetPixel(x, y);
					b.SetPixel(x, y, b.GetPixel(b.Width - 1 - x, y));
					b.SetPixel(b.Width - 1 - x, y, c);
				}
		}

		static int luminance(System.Drawing.Color c)
		{
			return (299 * c.R + 587 * c.G + 114 * c.B) / 1000;
		}

		static int convolve(ConvMatrix m, int[,] gray, int x, int y)
		{
			int[] k = { m.TopLeft, m.TopMid, m.TopRight, m.MidLeft, m.Pixel, m.MidRight, m.BottomLeft, m.BottomMid, m.BottomRight };
			int sum = 0;
			for (int i = 0; i < 9; i++)
			{
				int px = Math.Min(Math.Max(x + i % 3 - 1, 0), gray.GetLength(0) - 1);
				int py = Math.Min(Math.Max(y + i / 3 - 1, 0), gray.GetLength(1) - 1);
				sum += k[i] * gray[px, py];
			}
			return sum / m.Factor + m.Offset;
		}

		static int mix(int c00, int c10, int c01, int c11, double fx, double fy)
		{
			double top = c00 + (c10 - c00) * fx;
			double bottom = c01 + (c11 - c01) * fx;
			return (int)(top + (bottom - top) * fy + 0.5);
		}
	}
}
