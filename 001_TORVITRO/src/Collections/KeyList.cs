/*
 * Keeps an insertion-ordered map as two parallel ArrayLists, where position i of keys pairs with
 * position i of values, so every add, remove, insert and move touches both at the same index. Keys
 * match by Equals and may repeat, and lookups by key find the first match. Adds, removes and
 * replacements raise events, and SettingElement can cancel a replacement before it happens; Sort
 * only raises SortEvent for subscribers to reorder. KeyStringList layers string-typed access and a
 * case-insensitive key sort over the same storage.
 */
using System;
using System.Collections;

namespace TORVITRO.Collections
{
#region enum y delegados
	/// <summary>
	/// Delegado para avisar que se ha producido una adicion
	/// en la base
	/// </summary>
	public delegate void KeyListEventHandler(object sender, KeyListEventArgs e);
#endregion

	/// <summary>
	/// Clase semejante a un diccionario con numero de
	/// objetos y estan ordenados segun el orden que fueron
	/// insertados
	/// </summary>
	public class KeyList : ICollection
	{
		/// <summary>
		/// keys and values must keep the same length; they are protected so KeyStringList can read
		/// and refill them.
		/// </summary>
		protected ArrayList keys;
		protected ArrayList values;

		public KeyList()
		{
			keys = new ArrayList();
			values = new ArrayList();
		}

		/// <summary>
		/// The arrays must have equal length, since a key pairs with the value at the same
		/// position.
		/// </summary>
		public KeyList(object [] keys, object [] values)
		{
			this.keys = new ArrayList();
			this.values = new ArrayList();
			this.keys.AddRange(keys);
			this.values.AddRange(values);
		}

		#region Eventos
		private event KeyListEventHandler AddElementE;
		private event KeyListEventHandler RemoveElementE;
		private event KeyListEventHandler SetElementE;
		private event KeyListEventHandler SettingElementE;
		private event System.EventHandler SortE;

		public event KeyListEventHandler AddElement
		{
			add { AddElementE += value; }
			remove { AddElementE -= value; }
		}

		public event KeyListEventHandler RemoveElement
		{
			add { RemoveElementE += value; }
			remove { RemoveElementE -= value; }
		}

		public event KeyListEventHandler SetElement
		{
			add { SetElementE += value; }
			remove { SetElementE -= value; }
		}

		public event KeyListEventHandler SettingElement
		{
			add { SettingElementE += value; }
			remove { SettingElementE -= value; }
		}

		public event System.EventHandler SortEvent
		{
			add { SortE += value; }
			remove { SortE -= value; }
		}
		#endregion

		/// <summary>
		/// Does no sorting itself; it only raises SortEvent with null EventArgs so a subscriber can
		/// reorder the pairs.
		/// </summary>
		public void Sort()
		{
			if(SortE != null)
				SortE(this,null);
		}

		/// <summary>
		/// Copies the pairs by reference into a new list that has no event subscribers.
		/// </summary>
		public KeyList Clone()
		{
			KeyList clone = new KeyList();
			for(int r = 0; r < keys.Count; r++)
				clone.Add(keys[r],values[r]);

			return clone;
		}

		public int Count
		{ 
			get { return keys.Count; }
		}
 
		/// <summary>
		/// The getter returns null for an index out of range; the setter ignores such an index and
		/// returns early when the new value equals the old one (both null, or Equals true), so no
		/// events fire for a no-op.
		/// </summary>
		public object this [int index]
		{ 
			get
			{
				if ( index >= 0 && index < values.Count )
					return values[index];
				else
					return null;
			}
			set
			{ 
				if ( index >= 0 && index < values.Count )
				{ 
					if(values[index] == null && value == null)
						return ;

					if(values[index] != null && values[index].Equals(value))
						return;

					// SettingElement runs before the change with the old value as Previous; a
					// handler that sets Cancel leaves the value unchanged.
					if(SettingElementE != null)
					{
						KeyListEventArgs e = new KeyListEventArgs(index,keys[index],value,values[index]);
						SettingElementE(this,e);
						if(e.Cancel)
							return ;
					}

					object p = values[index];
					values[index] = value;
					// Exceptions from SetElement handlers are caught and traced, so the new value
					// stays stored even if a handler fails.
					try
					{
						if(SetElementE != null)
						{
							KeyListEventArgs e = new KeyListEventArgs(index,keys[index],value,p);
							SetElementE(this,e);
						}
					}
					catch(Exception e)
					{
						Trace.Line("KeyList.SetElement: "+e.Message);
					}
				}
			}
		}
 
		/// <summary>
		/// An int argument makes C# choose the positional indexer above, so an int key must be
		/// passed typed as object to be found by key. The getter returns null both for a missing
		/// key and for a key whose value is null.
		/// </summary>
		public object this[object key]
		{
			get 
			{ 
				int index = keys.IndexOf(key);
				if(index > -1)
					return values[index];
				else
					return null;
			}
			set
			{ 
				int index = -1;
				try
				{
					index = keys.IndexOf(key);
					// A missing key is appended, raising AddElement instead of SettingElement or
					// SetElement.
					if(index == -1)
						Add(key,value);
					else
					{ 
						if(values[index] == null && value == null)
							return ;

						if(values[index] != null && values[index].Equals(value))
							return;

						if(SettingElementE != null)
						{
							KeyListEventArgs e = new KeyListEventArgs(index,keys[index],value,values[index]);
							SettingElementE(this,e);
							if(e.Cancel)
								return ;
						}

						values[index] = value; 
						try
						{
							// Uses the three-argument constructor, so Previous is null for
							// handlers here, unlike the positional setter.
							if(SetElementE != null)
								SetElementE(this,new KeyListEventArgs(index,key,value));
						}
						catch (Exception e)
						{
							Trace.Line("KeyList.SetElement: "+e.Message);
						}
					}
				}
				catch(Exception e)
				{
					string err = e.Message;
					throw;
				}
			}
		}

		/// <summary>
		/// Raises SetElement without SettingElement, so callers such as the KeyStringList setter
		/// give no chance to cancel.
		/// </summary>
		protected void CheckSetElement(int index,object key,object value)
		{
			if(SetElementE != null)
				SetElementE(this,new KeyListEventArgs(index,key,value));
		}

		public object GetKey(int index)
		{
			if(index > -1 && index < values.Count)
				return keys[index];
			else
				return null;
		}

		/// <summary>
		/// Finds the first value equal to the argument and returns its key, or null when none
		/// matches.
		/// </summary>
		public object GetKey(object value)
		{
			int index = values.IndexOf(value);
			if(index > -1)
				return keys[values.IndexOf(value)];
			else
				return null;
		}

		/// <summary>
		/// Replaces the key in place with no events; an index out of range throws from ArrayList.
		/// </summary>
		public void SetKey(int index, object key)
		{
			keys[index]=key;
		}

		public int IndexOf(object key)
		{
			return keys.IndexOf(key);
		}

		/// <summary>
		/// Replaces both key and value at index, keeping the position and raising no events.
		/// </summary>
		public void SetAt(int index, object key, object value)
		{
			keys.RemoveAt(index);
			keys.Insert(index, key);
			values.RemoveAt(index);
			values.Insert(index, value);
		}

		/// <summary>
		/// The target index applies after the old pair is removed: keys a, b, c with Move(a, 2)
		/// gives b, c, a. A key that is absent gives pos -1, and RemoveAt then throws.
		/// </summary>
		public void Move(object key, int index)
		{
			int pos = keys.IndexOf(key);
			object o = this[pos];
			keys.RemoveAt(pos);
			values.RemoveAt(pos);
			
			keys.Insert(index,key);
			values.Insert(index,o);
		}

		/// <summary>
		/// Returns a new array on each call, so changing it leaves the list as it was.
		/// </summary>
		public object [] Keys 
		{
			get { return keys.ToArray(); }
		}

		public object [] Values
		{
			get { return values.ToArray(); }
		}

		/// <summary>Agrega un numero de elemento con un indice especifico</summary>
		public void Add(object key, object value)
		{
			// Duplicate keys are accepted; the event carries the index from values.Add, which is
			// the new last position.
			keys.Add(key);
			int thispos = values.Add(value);
			if(AddElementE != null)
				AddElementE(this, new KeyListEventArgs(thispos,key,value));
		}

		/// <summary>Agrega un numero de elemento con un indice especifico</summary>
		public void Add(object key, object value, bool unique)
		{
			// With unique true and the key already present, nothing is added and no event fires.
			if(!unique || keys.IndexOf(key)==-1)
			{
				keys.Add(key);
				int thispos = values.Add(value);
				if(AddElementE != null)
					AddElementE(this, new KeyListEventArgs(thispos,key,value));
			}
		}

		/// <summary>Agrega un numero de elemento con un indice especifico</summary>
		public void Add(object key)
		{
			keys.Add(key);
			int thispos = values.Add(null);
			if(AddElementE != null)
				AddElementE(this, new KeyListEventArgs(thispos,key,null));
		}
		
		/// <summary>Agrega un nuevo misma elemento con el mismo indice</summary>
		public void AddRange(KeyList list)
		{
			// Reads the other list's protected fields directly; a null list adds nothing.
			if(list != null)
			for ( int r = 0; r < list.Count; r++ )
				Add(list.keys[r],list.values[r]);
		}

		/// <summary>Agrega un  misma elemento con el mismo indice</summary>
		public void AddRange(KeyList list, bool unique)
		{
			if(list != null)
			for ( int r = 0; r < list.Count; r++ )
				Add(list.keys[r],list.values[r],unique);
		}

		/// <summary>Agrega un Range de elemento con el mismo indice</summary>
		public void AddRange(object[] range)
		{
			// Each array item becomes a key with a null value.
			foreach(object o in range)
				Add(o);
		}

		/// <summary>Agrega un numero de elemento con el mismo indice</summary>
		public void AddRange(object[] range, bool unique)
		{
			foreach(object o in range)
				Add(o,null,unique);
		}

		/// <summary>Remueve el elemento de la lista por su indice</summary>
		public void Remove(object key)
		{
			// Only the first pair with this key is removed. RemoveElement is raised even when the
			// key is absent, with index -1 and a null value.
			int index = keys.IndexOf(key);
			object value = null;
			if ( index > -1 )
			{ 
				value = values[index];
				values.RemoveAt(keys.IndexOf(key));
			}
			keys.Remove(key);

			if(RemoveElementE != null)
				RemoveElementE(this, new KeyListEventArgs(index,key,value));
		}

		/// <summary>Remueve el elemento de la lista por su indice</summary>
		public void RemoveAt(int index)
		{
			// An index out of range is ignored and raises no RemoveElement.
			if ( index > -1 && index < values.Count )
			{ 
				object value = values[index];
				object key = keys[index];
				values.RemoveAt(index);
				keys.RemoveAt(index);
				if(RemoveElementE != null)
					RemoveElementE(this, new KeyListEventArgs(index,key,value));
			}
		}
		
		/// <summary>
		/// Inserts a pair at index without raising AddElement.
		/// </summary>
		public void Insert(int index, object key, object value)
		{
			keys.Insert(index,key);
			values.Insert(index,value);
		}

		/// <summary>
		/// Empties both lists without raising RemoveElement.
		/// </summary>
		public void Clear()
		{
			keys.Clear();
			values.Clear();
		}
 
		/// <summary>Existe el key</summary>
		public bool Exists(object key)
		{
			return keys.IndexOf(key) > -1;
		}
 
		public object SyncRoot
		{
			get { return this; }
		}
 
		public bool IsSynchronized
		{ 
			get { return false; }
		}
 
		/// <summary>
		/// Enumeration yields values in position order, while CopyTo below copies keys.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new KeyListEnumerator(this);
		}
 
		public void CopyTo(System.Array a, int index)
		{ 
			keys.CopyTo(a, index);
		}

		/// <summary>
		/// Throws on an empty list, since values[-1] is out of range.
		/// </summary>
		public object Last()
		{
			return values[values.Count-1];
		}

		/// <summary>
		/// Scans all values and keeps the last whose runtime type is exactly type; derived types do
		/// not match, and the result is null when none does.
		/// </summary>
		public object Last(Type type)
		{
			object o = null;
			for ( int r = 0; r < values.Count; r++ )
			{
				object l = values[r];
				if(l!= null && type == l.GetType())
					o = values[r];
			}
			return o;
		}
	}
	
	/// <summary>
	/// Hides the base indexers, Keys and Values with string-typed versions; code holding a KeyList
	/// reference still reaches the base members.
	/// </summary>
	public class KeyStringList: KeyList
	{
		public string this[object key]
		{
			get 
			{ 
				int index = keys.IndexOf(key);
				
				if(index > -1)
					return (string)values[index];
				else 
					return null;
			}
			// Unlike the base setter, this one has no equality check and no SettingElement, so it
			// cannot be cancelled; it assigns, then raises SetElement through CheckSetElement.
			set
			{ 
				int index = -1;
				try
				{
					index = keys.IndexOf(key);

					if(index == -1)
						Add(key,(string)value);
					else
					{ 
						values[index] = (string)value;
						CheckSetElement(index,key,value);
					}
				}
				catch(Exception e)
				{
					string err = e.Message;
					throw;
				}
			}
		}
 
		public string this[int key]
		{
			get 
			{ 
				if(key > -1 && key < keys.Count)
					return (string)values[key];
				else 
					return null;
			}
		}

		/// <summary>
		/// Builds each string with ToString, so a null entry, such as one left by Add(key), throws
		/// NullReferenceException.
		/// </summary>
		public string [] Keys 
		{
			get 
			{ 
				return toStrings(keys);
			}
		}

		public string [] Values 
		{
			get { return toStrings(values); }
		}

		/// <summary>
		/// Array.Sort with two arrays moves values along with their keys, e.g. keys b, A with
		/// values 1, 2 become A, b with 2, 1. The list is then cleared and refilled, so AddElement
		/// fires for every pair but RemoveElement does not.
		/// </summary>
		public void SortKeys()
		{
			if ( keys.Count > 1 )
			{
				Array arraykeys = toArray(keys);
				Array arrayvalues = toArray(values);
				Array.Sort(arraykeys, arrayvalues, new System.Collections.CaseInsensitiveComparer());
				Clear();
				for ( int r = 0; r < arraykeys.Length; r++ )
					Add(arraykeys.GetValue(r),arrayvalues.GetValue(r));
			}
		}
		#region toStrings
		private string [] toStrings(IList values)
		{
			string [] sr = new string[values.Count];
			for ( int r = 0; r < sr.Length; r++ )
				sr[r] = values[r].ToString();
			return sr;
		}

		private Array toArray(IList values)
		{
			object [] sr = new object[values.Count];
			for ( int r = 0; r < sr.Length; r++ )
				sr[r] = values[r];
			return sr;
		}
		#endregion
	}
}
