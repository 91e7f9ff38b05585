/*
 * List of PointD values with a padding indexer, a conversion to a typed array and an Add that
 * builds the point from two coordinates.
 */
using System;
using TORVITRO.Drawing;

namespace TORVITRO.Collections
{
	/// <summary>
	/// Una Lista de PointD.
	/// </summary>
	public class PointDList : CollectionDeBase
	{
		public PointDList()
		{
		}

		/// <summary>
		/// Setting beyond Count appends PointD.Empty pads before storing; a negative index is
		/// ignored.
		/// </summary>
		public PointD this[int index]
		{
			get {return (PointD)List[index]; }
			set 
			{
				if ( index > -1)
				{
					if ( List.Count <= index )
						for (int i=List.Count; i <= index; i++)
							List.Add(PointD.Empty);
		
					List[index] = value;
				}
			}
		}

        /// <summary>
        /// Reads through the typed indexer, so an element that is not a PointD makes the cast
        /// throw.
        /// </summary>
        public PointD[] Array()
		{
            PointD[] points = new PointD[Count];
			for(int i=0;i<Count;i++)
				points[i] = this[i];

			return points;
		}

		public PointDList Clone()
		{
			PointDList no = new PointDList();
			foreach(object o in this)
				no.Add(o);

			return no;
		}

		public new PointD First()
		{
			return (PointD)base.First();
		}

		public new PointD Last()
		{
			return (PointD)base.Last();
		}

        /// <summary>
        /// Goes through base Add, so on a unique list an equal point returns -1 and is not stored.
        /// </summary>
        public int Add(double x, double y)
        {
            return base.Add(new PointD(x, y));
        }

	}
}
