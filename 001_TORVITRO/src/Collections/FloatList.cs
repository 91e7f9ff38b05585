/*
 * List of float values with a zero-padding indexer and an ascending numeric Sort that goes through
 * NumberComparer's Single branch.
 */
using System;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una Lista de Floats que posee un metodo automatico 
    /// para ordenarse numericamente.
    /// </summary>
    public class FloatList : CollectionDeBase
    {
        public FloatList()
        {
        }

        /// <summary>
        /// Only a boxed float unboxes here; the setter fills any gap up to index with (float)0
        /// before storing the value.
        /// </summary>
        public float this[int index]
        {
            get { return (float)List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add((float)0);

                    List[index] = value;
                }
            }
        }

        /// <summary>
        /// Rebuilding by Clear and AddRange re-raises Adding and Added for each element, while
        /// Clear raises no Removing or Removed.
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


        public FloatList Clone()
        {
            FloatList no = new FloatList();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        /// <summary>
        /// Requires a non-empty list, since unboxing the null from base.First throws.
        /// </summary>
        public new float First()
        {
            return (float)base.First();
        }

        public new float Last()
        {
            return (float)base.Last();
        }
    }
}
