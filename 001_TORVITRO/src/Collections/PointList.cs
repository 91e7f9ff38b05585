/*
 * List of System.Drawing.Point values with a padding indexer, a typed array copy and unboxing
 * First and Last.
 */
using System;
using System.Drawing;

namespace TORVITRO.Collections
{
	/// <summary>
	/// Una Lista de Points.
	/// </summary>
	public class PointList : CollectionDeBase
	{
		public PointList()
		{
		}

		/// <summary>
		/// Setting past the end appends Point.Empty, the point (0, 0), up to index, then replaces
		/// that slot.
		/// </summary>
		public Point this[int index]
		{
			get {return (Point)List[index]; }
			set 
			{
				if ( index > -1)
				{
					if ( List.Count <= index )
						for (int i=List.Count; i <= index; i++)
							List.Add(Point.Empty);
		
					List[index] = value;
				}
			}
		}

		public Point[] Array()
		{
			Point[] points = new Point[Count];
			for(int i=0;i<Count;i++)
				points[i] = (Point)this[i];

			return points;
		}

		public PointList Clone()
		{
			PointList no = new PointList();
			foreach(object o in this)
				no.Add(o);

			return no;
		}

		/// <summary>
		/// An empty list gives null from base.First, and unboxing it throws.
		/// </summary>
		public new Point First()
		{
			return (Point)base.First();
		}

		public new Point Last()
		{
			return (Point)base.Last();
		}

	}
}
