/*
 * List of decimal values that sorts itself in ascending numeric order; the indexer pads with zero,
 * and First and Last unbox the base results.
 */
using System;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una Lista de Decimales que posee un metodo automatico 
    /// para ordenarse numericamente.
    /// </summary>
    public class DecimalList : CollectionDeBase
    {
        public DecimalList()
        {
        }

        /// <summary>
        /// The getter unboxes to decimal exactly, so an element of another numeric type stored
        /// through the object Add throws InvalidCastException. The setter pads gaps with 0m, e.g.
        /// Count 0 and setting [2] stores 0, 0, value.
        /// </summary>
        public decimal this[int index]
        {
            get { return (decimal)List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add(new Decimal(0));

                    List[index] = value;
                }
            }
        }

        /// <summary>
        /// Copies out, sorts with NumberComparer, clears and re-adds, so subscribers see Adding and
        /// Added for every element but no Removing or Removed.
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


        public DecimalList Clone()
        {
            DecimalList no = new DecimalList();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        public new decimal First()
        {
            return (decimal)base.First();
        }

        public new decimal Last()
        {
            return (decimal)base.Last();
        }
    }
}
