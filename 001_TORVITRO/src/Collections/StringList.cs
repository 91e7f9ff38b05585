/*
 * List of strings that can refuse duplicates through the Unique flag and can sort itself
 * alphabetically without regard to case.
 */
using System;
using System.Collections;

namespace TORVITRO.Collections
{
    /// <summary>
    /// Una lista de cadenas String que puede mantener un control
    /// de que no se repitan y que posee un metodo automatico 
    /// para ordenarse alfabeticamente.
    /// </summary>
    public class StringList : CollectionDeBase
    {
        public StringList()
        {
        }

        /// <summary>
        /// Passes unique to the base, which Add then checks; the indexer and Insert bypass it.
        /// </summary>
        public StringList(bool unique) : base(unique)
        {
        }

        /// <summary>
        /// Gaps are padded with empty strings, e.g. Count 1 and setting [2] stores "" at 1 and the
        /// value at 2.
        /// </summary>
        public string this[int index]
        {
            get { return (String)List[index]; }
            set
            {
                if (index > -1)
                {
                    if (List.Count <= index)
                        for (int i = List.Count; i <= index; i++)
                            List.Add("");

                    List[index] = value;
                }
            }
        }

        public override void Sort()
        {
            base.Sort();
            if (List.Count > 1)
            {
                Array array = ToArray();
                // CaseInsensitiveComparer orders "b" after "A"; refilling through AddRange keeps
                // every element because they were already distinct.
                System.Array.Sort(array, new CaseInsensitiveComparer());
                Clear();
                AddRange(array);
            }
        }

        /// <summary>
        /// The copy is made with the parameterless constructor, so it does not keep the Unique
        /// setting or any subscribers.
        /// </summary>
        public StringList Clone()
        {
            StringList no = new StringList();
            foreach (object o in this)
                no.Add(o);

            return no;
        }

        public new string First()
        {
            return (string)base.First();
        }

        public new string Last()
        {
            return (string)base.Last();
        }
    }
}
