/*
 * List of long values with a zero-padding indexer and an ascending numeric Sort through
 * NumberComparer's Int64 branch.
 */
using System;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una Lista de Enteros que posee un metodo automatico 
    /// para ordenarse numericamente.
    /// </summary>
    public class Int64List : CollectionDeBase
    {
        public Int64List()
        {
        }

        /// <summary>
        /// The getter needs a boxed long, so an int stored through the object Add makes it throw
        /// InvalidCastException; the setter pads with (long)0.
        /// </summary>
        public long this[int index]
        {
            get { return (long)List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add((long)0);

                    List[index] = value;
                }
            }
        }

        /// <summary>
        /// Only lists longer than one element are sorted: copied out, sorted, cleared and refilled,
        /// raising Adding and Added for each element.
        /// </summary>
        public override void Sort()
        {
            base.Sort();
            if (List.Count > 1)
            {
                Array array = ToArray();
                System.Array.Sort(array, new NumberComparer());
                Clear();
                AddRange(array);
            }
        }

        public Int64List Clone()
        {
            Int64List no = new Int64List();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        /// <summary>
        /// Unboxing the null from base.First throws on an empty list.
        /// </summary>
        public new long First()
        {
            return (long)base.First();
        }

        public new long Last()
        {
            return (long)base.Last();
        }
    }
}
