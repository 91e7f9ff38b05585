/*
 * List of System.Drawing.PointF values with a padding indexer, a typed array copy and unboxing
 * First and Last.
 */
using System;
using System.Drawing;

namespace TORVITRO.Collections
{
	/// <summary>
	/// Una Lista de PointF.
	/// </summary>
	public class PointFList : CollectionDeBase
	{
		public PointFList()
		{
		}

		/// <summary>
		/// Gaps up to index are filled with PointF.Empty, the point (0, 0), before the value is
		/// stored.
		/// </summary>
		public PointF this[int index]
		{
			get {return (PointF)List[index]; }
			set 
			{
				if ( index > -1)
				{
					if ( List.Count <= index )
						for (int i=List.Count; i <= index; i++)
							List.Add(PointF.Empty);
		
					List[index] = value;
				}
			}
		}

		/// <summary>
		/// Builds a new PointF array of length Count from the typed indexer.
		/// </summary>
		public PointF[] Array()
		{
			PointF[] points = new PointF[Count];
			for(int i=0;i<Count;i++)
				points[i] = (PointF)this[i];

			return points;
		}

		public PointFList Clone()
		{
			PointFList no = new PointFList();
			foreach(object o in this)
				no.Add(o);

			return no;
		}

		public new PointF First()
		{
			return (PointF)base.First();
		}

		public new PointF Last()
		{
			return (PointF)base.Last();
		}

	}
}
