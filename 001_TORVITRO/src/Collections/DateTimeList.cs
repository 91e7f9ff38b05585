/*
 * Typed list of DateTime values on CollectionDeBase, with a padding indexer and unboxing First and
 * Last.
 */
using System;

namespace TORVITRO.Collections
{
	/// <summary>
	/// Una Lista de DateTime.
	/// </summary>
	public class DateTimeList : CollectionDeBase
	{
		public DateTimeList()
		{
		}

		/// <summary>
		/// Setting past the end pads with DateTime.MinValue: with Count 1, setting [3] adds items
		/// at 1, 2 and 3, then overwrites 3. A negative index is ignored.
		/// </summary>
		public DateTime this[int index]
		{
			get {return (DateTime)List[index]; }
			set 
			{
				if ( index > -1)
				{
					if ( List.Count <= index )
						for (int i=List.Count; i <= index; i++)
							List.Add(DateTime.MinValue);
		
					List[index] = value;
				}
			}
		}

		/// <summary>
		/// Adds straight to List, skipping the Unique check.
		/// </summary>
		public void AddRange(DateTime[] Items)
		{
			System.Threading.Monitor.Enter(List);
			try
			{
				foreach(DateTime o in Items)
					List.Add(o);
			}
			finally
			{
				System.Threading.Monitor.Exit(List);	
			}
		}

		public DateTimeList Clone()
		{
			DateTimeList no = new DateTimeList();
			foreach(object o in this)
				no.Add(o);

			return no;
		}

		/// <summary>
		/// An empty list makes base.First return null, and unboxing null throws
		/// NullReferenceException.
		/// </summary>
		public new DateTime First()
		{
			return (DateTime)base.First();
		}

		public new DateTime Last()
		{
			return (DateTime)base.Last();
		}
	}
}
