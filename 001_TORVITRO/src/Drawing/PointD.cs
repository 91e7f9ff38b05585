using System;
using System.Drawing;
using System.Globalization;
using System.Threading;

namespace TORVITRO.Drawing
{
	/// <summary>
	/// Class stores an ordered pair of doubles (x-coordinate and y-coordinate) 
	/// that specifies point on the two-dimensional plane. The coordinates can be measured 
	/// in different units.
	/// </summary>
	public class PointD
	{
		private double x;
		private double y;

		// Creates a point at the specified coordinates.
		#region Construct
		/// <summary>
		/// Initializes a new instance of the PointD class at X=0 and Y=0.
		/// </summary>
		public PointD()
		{
			x = 0;
			y = 0;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified x- and y-coordinates.
		/// </summary>
		/// <param name="x">The horizontal position of the point.</param>
		/// <param name="y">The vertical position of the point.</param>
		public PointD(double x, double y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified x- and y-coordinates.
		/// </summary>
		/// <param name="x">The horizontal position of the point.</param>
		/// <param name="y">The vertical position of the point.</param>
		public PointD(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified x- and y-coordinates.
		/// </summary>
		/// <param name="x">The horizontal position of the point.</param>
		/// <param name="y">The vertical position of the point.</param>
		public PointD(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified x- and y-coordinates.
		/// </summary>
		/// <param name="x">The horizontal position of the point.</param>
		/// <param name="y">The vertical position of the point.</param>
		public PointD(long x, long y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified point.
		/// </summary>
		/// <param name="p">The point to initialize the point from</param>
		public PointD(Point p)
		{
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified point.
		/// </summary>
		/// <param name="p">The point to initialize the point from</param>
		public PointD(PointF p)
		{
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified point.
		/// </summary>
		/// <param name="p">The point to initialize the point from</param>
		public PointD(PointD p)
		{
			// A null source leaves the point at 0, 0.
			if (p == null) return;
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified point.
		/// </summary>
		/// <param name="s">The string to initialize the point from.</param>
		public PointD(string s)
		{
			//Decimal separator
			s = s.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			// Example: {X=185; Y=47}
			string sx = StringExtensions.Left(s, ";").Trim();
			// Dots have become the current culture's decimal separator, so "1.5" parses where the
			// separator is ','. Only parts holding '=' are in ToString's braced form and go
			// through RemoveFirst and RemoveLast; "185; 47" is read as plain numbers.
			string sy = StringExtensions.Right(s, ";").Trim();
			if (sx.IndexOf("=") > -1) sx = StringExtensions.RemoveFirst(sx);
			if (sy.IndexOf("=") > -1) sy = StringExtensions.RemoveLast(sy);
			this.x = double.Parse(StringExtensions.Right(sx, "="));
			this.y = double.Parse(StringExtensions.Right(sy, "="));
		}

		/// <summary>
		/// Initializes a new instance of the PointD class with the specified point.
		/// </summary>
		/// <param name="s">The string to initialize the point from.</param>
		/// <param name="ci">CultureInfo used to parse numbers.</param>
		public PointD(string s, CultureInfo ci)
		{
			// Example: {X=185; Y=47}
			string sx = StringExtensions.Left(s, ";").Trim();
			string sy = StringExtensions.Right(s, ";").Trim();
			if (sx.IndexOf("=") > -1) sx = StringExtensions.RemoveFirst(sx);
			if (sy.IndexOf("=") > -1) sy = StringExtensions.RemoveLast(sy);
			// No dot replacement here; the numbers must already be written the way ci expects.
			this.x = double.Parse(StringExtensions.Right(sx, "="), ci);
			this.y = double.Parse(StringExtensions.Right(sy, "="), ci);
		}
		#endregion

		/// <summary>
		/// An empty PointD with X=0 and Y=0.
		/// </summary>
		public static PointD Empty = new PointD();

		/// <summary>
		/// Indicates whether this PointD is empty.
		/// </summary>
		public bool IsEmpty
		{
			// Only exact zeros count; 1E-300 is not empty.
			get { return (X == 0 && Y == 0); }
		}

		#region Properties
		/// <summary>
		/// Gets or sets the x-coordinate of this PointD.
		/// </summary>
		public double X
		{
			get { return x; }
			set { x = value; }
		}

		/// <summary>
		/// Gets or sets the y-coordinate of this PointD.
		/// </summary>
		public double Y
		{
			get { return y; }
			set { y = value; }
		}
		#endregion

		#region Implicit and Explicit
		/// <summary>
		/// Converting to PointF narrows to float and can lose precision.
		/// </summary>
		public static implicit operator PointF(PointD p)
		{
			return new PointF((float)p.X, (float)p.Y);
		}

		/// <summary>
		/// Casting to Point truncates toward zero: 2.7 gives 2, -2.7 gives -2.
		/// </summary>
		public static explicit operator Point(PointD p)
		{
			return new Point((int)p.X, (int)p.Y);
		}

		public PointF ToPointF()
		{
			return new PointF((float)x, (float)y);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the specified PointD to have the specified location.
		/// </summary>
		public void PointF(PointF p)
		{
			// These setters change this instance, unlike Inflate and Round, which return new
			// points.
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Sets the specified PointD to have the specified location.
		/// </summary>
		public void Point(Point p)
		{
			x = p.X;
			y = p.Y;
		}

		/// <summary>
		/// Numbers use the current culture, so the decimal separator can be ',' as in "{X=1,5;
		/// Y=2}". The string constructor splits on ';' and reads this form back.
		/// </summary>
		public override string ToString()
		{
			// Example: {X=185; Y=47}
			return "{X=" + x + "; Y=" + y + "}";
		}

		/// <summary>
		/// No braces or '=' here: (185, 47) with "0.0" gives "185.0; 47.0" in a culture using '.'.
		/// </summary>
		public string ToString(string format)
		{
			// Compatibility with other procedures
			return x.ToString(format) + "; " + y.ToString(format);
		}
		#endregion

		#region Override and Operators
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (obj.GetType() != this.GetType()) return false;
			PointD p = (PointD)obj;
			// Only a PointD of the same runtime type can be equal, and both coordinates must match
			// exactly.
			return x == p.x && y == p.y;
		}
		
		public override int GetHashCode()
		{
			// XOR hashes (a, b) and (b, a) alike; equal points still hash equally.
			return x.GetHashCode() ^ y.GetHashCode();
		}

		/// <summary>
		/// Returns a copy of this point instance.
		/// </summary>
		public Point Copy()
		{
			// Gives an integer Point truncated toward zero, not a PointD; Clone keeps the doubles.
			return (Point)this;
		}

		/// <summary>
		/// Returns a copy of this point instance.
		/// </summary>
		public PointD Clone()
		{
			return new PointD(x, y);
		}

		/// <summary>
		/// Inflates both the X and Y coordinates of the PointD by the specified amount.
		/// </summary>
		public PointD Inflate(double x, double y)
		{
			// Adds to the coordinates and leaves this point unchanged: (1, 2) inflated by (3, 4)
			// gives (4, 6).
			return new PointD(this.x + x, this.y + y);
		}

		/// <summary>
		/// Rounds X and Y values.
		/// </summary>
		public PointD Round(int decimals)
		{
			// Math.Round rounds midpoints to even by default: Round(0) turns 2.5 into 2 and 3.5
			// into 4.
			return new PointD(System.Math.Round(x, decimals), System.Math.Round(y, decimals));
		}
		#endregion
	}
}
