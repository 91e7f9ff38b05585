/*
 * List of int values with a zero-padding indexer and an ascending numeric Sort; First and Last
 * unbox the base results as int.
 */
using System;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una Lista de Enteros que posee un metodo automatico 
    /// para ordenarse numericamente.
    /// </summary>
    public class Int32List : CollectionDeBase
    {
        public Int32List()
        {
        }

        /// <summary>
        /// Setting [index] beyond Count first appends int zeros, e.g. Count 3 and index 4 adds
        /// zeros at 3 and 4, then overwrites 4.
        /// </summary>
        public int this[int index]
        {
            get { return (int)List[index]; }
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

        /// <summary>
        /// Sorts a copy with NumberComparer's Int32 branch, then clears the list and re-adds the
        /// sorted elements.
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


        public Int32List Clone()
        {
            Int32List no = new Int32List();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        /// <summary>
        /// Throws when the list is empty, because base.First returns null.
        /// </summary>
        public new int First()
        {
            return (int)base.First();
        }

        public new int Last()
        {
            return (int)base.Last();
        }
    }
}
