/*
 * Steps through a KeyList by position and returns values, not keys, starting before the first item
 * and reading the list live on every call.
 */
using System.Collections;

namespace TORVITRO.Collections
{
	public class KeyListEnumerator : System.Collections.IEnumerator
	{
		private int pos = -1;
		private KeyList collection;

		public KeyListEnumerator(KeyList collection)
		{
			pos = -1;
			this.collection = collection;
		}

		public object Current
		{
			get { return collection[pos]; }
		}
		public void Reset()
		{
			pos = -1;
		}
		public bool MoveNext()
		{
			pos++;
			return pos < collection.Count;
		}
	}
}
