/*
 * Orders boxed numbers for the numeric lists' Array.Sort by testing the runtime type of x and
 * casting y to that same type, so a y of another type throws InvalidCastException. It returns -1
 * when x is smaller, 1 when larger, otherwise 0, e.g. Compare(3, 7) gives -1 and Compare(2.5m,
 * 2.5m) gives 0.
 */
using System;
using System.Collections;

namespace TORVITRO.Collections
{
    ///<summary>Comparador de Numeros</summary>
    public class NumberComparer : IComparer
    {
        /// <summary>Retorna -1 menor, 0 igual, 1 mayor</summary>
        public Int32 Compare(object x, object y)
        {
            // The Int32, Int64 and Int16 branches have no final else; equal values fall through to
            // the shared return 0.
            if (x is System.Int32)
            {
                if ((System.Int32)x < (System.Int32)y)
                    return -1;
                else if ((System.Int32)x > (System.Int32)y)
                    return 1;
            }
            else if (x is System.Decimal)
            {
                if ((System.Decimal)x < (System.Decimal)y)
                    return -1;
                else if ((System.Decimal)x > (System.Decimal)y)
                    return 1;
                else
                    return 0;
            }
            else if (x is System.Double)
            {
                // Both comparisons are false when either value is NaN, so a NaN compares equal to
                // every double.
                if ((System.Double)x < (System.Double)y)
                    return -1;
                else if ((System.Double)x > (System.Double)y)
                    return 1;
                else
                    return 0;
            }
            else if (x is System.Single)
            {
                if ((System.Single)x < (System.Single)y)
                    return -1;
                else if ((System.Single)x > (System.Single)y)
                    return 1;
                else
                    return 0;
            }
            else if (x is System.Int64)
            {
                if ((System.Int64)x < (System.Int64)y)
                    return -1;
                else if ((System.Int64)x > (System.Int64)y)
                    return 1;
            }
            else if (x is System.Int16)
            {
                if ((System.Int16)x < (System.Int16)y)
                    return -1;
                else if ((System.Int16)x > (System.Int16)y)
                    return 1;
            }
            // Reached for equal integers and for any type not listed, which is treated as equal to
            // everything.
            return 0;
        }
    }
}
