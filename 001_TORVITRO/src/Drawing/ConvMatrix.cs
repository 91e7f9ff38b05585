/*
 * Holds nine integer weights in a 3 by 3 grid, plus Factor and Offset; by default only Pixel is 1.
 */
namespace TORVITRO.Drawing
{
	public class ConvMatrix
	{
		/// <summary>
		/// Sets all nine weights, Pixel included; Factor and Offset keep their values.
		/// </summary>
		public void SetAll(int nVal)
		{
			TopLeft = TopMid = TopRight = MidLeft = Pixel = MidRight = BottomLeft = BottomMid = BottomRight = nVal;
		}
		public int TopLeft = 0; public int TopMid = 0; public int TopRight = 0;
		public int MidLeft = 0; public int Pixel = 1; public int MidRight = 0;
		public int BottomLeft = 0; public int BottomMid = 0; public int BottomRight = 0;
		public int Factor = 1;
		public int Offset = 0;
	}
}
