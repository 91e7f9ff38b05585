using System;

namespace TORVITRO.Collections
{
	/// <summary>
    ///  Una lista de objetos que incluye el evento Sort 
    ///  para que se <c>ordene</c> por algun sistema especial.
	/// </summary>
	public class ObjectList : TORVITRO.Collections.CollectionDeBase
	{
        /// <summary>Evento para ordenar una lista de objetos</summary>
        public event EventHandler SortEvent;

        public ObjectList()
		{
		}

        /// <summary>
        /// Set ignores a negative index. Writing at index Count appends a boxed 0 and then replaces
        /// it, so Adding, Added, Setting and Setted all fire. This path goes to List directly and
        /// skips Unique.
        /// </summary>
        public object this[int index]
        {
            get { return List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add(0);

                    List[index] = value;
                }
            }
        }

        public ObjectList Clone()
		{
			ObjectList no = new ObjectList();
			foreach(object o in this)
				no.Add(o);

			return no;
		}

		/// <summary>
		/// Sorting is left to SortEvent handlers, and with none attached the order stays as it is.
		/// </summary>
		public override void Sort()
		{
			if(SortEvent != null)
				SortEvent(this,null);
		}
	}
}
