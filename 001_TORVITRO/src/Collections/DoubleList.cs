/*
 * List of double values sorted numerically through NumberComparer, with typed access that unboxes
 * each element as double.
 */
using System;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una Lista de Doubles que posee un metodo automatico 
    /// para ordenarse numericamente.
    /// </summary>
    public class DoubleList : CollectionDeBase
    {
        public DoubleList()
        {
        }

        /// <summary>
        /// With Count 2, setting [5] appends four 0.0 pads and then replaces the last; negative
        /// indices are ignored silently.
        /// </summary>
        public double this[int index]
        {
            get { return (double)List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add((double)0);

                    List[index] = value;
                }
            }
        }

        /// <summary>
        /// Lists with zero or one element are left as they are; longer ones are copied to an array,
        /// sorted, cleared and added back in order.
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


        public DoubleList Clone()
        {
            DoubleList no = new DoubleList();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        /// <summary>
        /// Throws NullReferenceException on an empty list, because base.First returns null.
        /// </summary>
        public new double First()
        {
            return (double)base.First();
        }

        public new double Last()
        {
            return (double)base.Last();
        }
    }
}
