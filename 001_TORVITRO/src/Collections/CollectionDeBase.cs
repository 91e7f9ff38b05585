/*
 * Wraps CollectionBase as an untyped list that raises change events and adds list, stack and queue
 * helpers; it is the base of the typed lists in this namespace. Every member writes through the
 * List view, so each insert, remove and replace passes the OnInsert, OnRemove and OnSet hooks,
 * which raise a before event, let the base class act, then raise an after event. Unique is checked
 * only in Add and in the paths that call it. Subclasses supply a typed indexer and may override
 * the empty Sort.
 */
using System;
using System.Collections;

namespace TORVITRO.Collections
{
    ///<summary>Objeto semejante a un array de objetos</summary>
    ///<remarks>Puede ser asignado a algun otro objeto</remarks>
    public class CollectionDeBase : CollectionBase
    {
        /// <summary>
        /// When true, Add refuses a value that List.Contains already finds by Equals; Insert and
        /// the subclass indexers write directly and do not check it.
        /// </summary>
        private bool unique = false;

        /// <summary>Indica si los elementos se repiten o no</summary>
        public bool Unique { get { return unique; } set { unique = value; } }

        #region constructores
        public CollectionDeBase()
        {
        }

        /// <summary>Indica si los elementos se repiten o no</summary>
        public CollectionDeBase(bool unique)
        {
            this.unique = unique;
        }
        #endregion

        #region Eventos y Delegados

        /// <summary>
        /// Backing delegates for the public events below; they are null while nobody subscribes,
        /// which is why each hook tests them before invoking.
        /// </summary>
        event System.ComponentModel.CollectionChangeEventHandler adding;
        event System.ComponentModel.CollectionChangeEventHandler added;
        event System.ComponentModel.CollectionChangeEventHandler removing;
        event System.ComponentModel.CollectionChangeEventHandler removed;
        event System.ComponentModel.CollectionChangeEventHandler setting;
        event System.ComponentModel.CollectionChangeEventHandler setted;

        public event System.ComponentModel.CollectionChangeEventHandler Adding
        {
            add { adding += value; }
            remove { adding -= value; }
        }

        public event System.ComponentModel.CollectionChangeEventHandler Added
        {
            add { added += value; }
            remove { added -= value; }
        }

        public event System.ComponentModel.CollectionChangeEventHandler Removing
        {
            add { removing += value; }
            remove { removing -= value; }
        }

        public event System.ComponentModel.CollectionChangeEventHandler Removed
        {
            add { removed += value; }
            remove { removed -= value; }
        }

        public event System.ComponentModel.CollectionChangeEventHandler Setting
        {
            add { setting += value; }
            remove { setting -= value; }
        }

        public event System.ComponentModel.CollectionChangeEventHandler Setted
        {
            add { setted += value; }
            remove { setted -= value; }
        }
        #endregion

		public int IndexOf(object value)
		{	
			return List.IndexOf(value);
		}

		/// <summary>Metodo llamado al insertar los nuevos valores.</summary>
		protected override void OnInsert( Int32 index, object value )
		{
			// Raised before the element is stored, because CollectionBase inserts only after this
			// hook returns; a handler that throws therefore stops the insert.
			if(adding != null)
				adding(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add,value));
	
			base.OnInsert(index, value);
		}

		/// <summary>Metodo llamado DESPUES de insertar los nuevos valores.</summary>
		protected override void OnInsertComplete(Int32 index,Object value)
		{
			base.OnInsertComplete (index, value);
			if(added != null)
				added(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Add,value));
		}

		/// <summary>Metodo llamado ANTES de remover un valor.</summary>
		protected override void OnRemove( Int32 index, object value )
		{
			// CollectionBase.Clear goes through OnClear, not OnRemove, so clearing the list raises
			// neither Removing nor Removed.
			if(removing != null)
				removing(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove,value));
	
			base.OnRemove(index, value);
		}

		/// <summary>Metodo llamado DESPUES de remover un valor.</summary>
		protected override void OnRemoveComplete(Int32 index,Object value)
		{
			base.OnRemoveComplete (index, value);
			if(removed != null)
				removed(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Remove,value));
		}

		/// <summary>Metodo llamado ANTES de modificar el valor.</summary>
		protected override void OnSet( Int32 index, object oldValue, object newValue )
		{
			// A replacement is reported as CollectionChangeAction.Refresh and carries only the new
			// value; handlers do not receive the old one.
			if(setting != null)
				setting(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh,newValue));
	
			base.OnSet(index, oldValue, newValue);
		}
	
		/// <summary>Metodo llamado DESPUES de modificar el valor.</summary>
		protected override void OnSetComplete(Int32 index, Object oldValue,Object newValue)
		{
			base.OnSetComplete (index, oldValue, newValue);
			if(setted != null)
				setted(this,new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh,newValue));
		}

        /// <summary>
        /// Returns the new index, or -1 when Unique is set and an equal element exists, e.g.
        /// Add("x") twice on a unique list returns 0 and then -1.
        /// </summary>
        public virtual Int32 Add(Object value)
        {
            if (unique && List.Contains(value))
                return -1;
            else
                return List.Add(value);
        }

        /// <summary>
        /// The lock on List is held for the whole batch; Monitor is re-entrant, so this thread's
        /// nested Add calls do not block. Null items are stored as the empty string, so a typed
        /// list can end up holding a string.
        /// </summary>
        public void AddRange(params Object[] Items)
        {
            System.Threading.Monitor.Enter(List);
            try
            {
                foreach (object o in Items)
                    if (o == null)
                        Add("");
                    else
                        Add(o);
            }
            finally
            {
                System.Threading.Monitor.Exit(List);
            }
        }

        /// <summary>
        /// Accepts any array, including the object array from ToArray, which is how the subclass
        /// Sort methods refill the list.
        /// </summary>
        public void AddRange(System.Array Items)
        {
            System.Threading.Monitor.Enter(List);
            try
            {
                foreach (object o in Items)
                    if (o == null)
                        Add("");
                    else
                        Add(o);
            }
            finally
            {
                System.Threading.Monitor.Exit(List);
            }
        }

        public void AddRange(CollectionDeBase Items)
        {
            System.Threading.Monitor.Enter(List);
            try
            {
                foreach (object o in Items)
                    if (o == null)
                        Add("");
                    else
                        Add(o);
            }
            finally
            {
                System.Threading.Monitor.Exit(List);
            }
        }

        public Boolean Contains(Object value)
        {
            return List.Contains(value);
        }

        public void Remove(Object value)
        {
            List.Remove(value);
        }

        /// <summary>Remueve el ultimo elemento agregado</summary>
        public object RemoveLast()
        {
            // Null on an empty list, otherwise the tail element is removed and returned; Pull does
            // the same.
            if (List.Count == 0)
                return null;

            object o = List[List.Count - 1];
            List.RemoveAt(List.Count - 1);
            return o;
        }

        /// <summary>Remueve el Primer elemento agregado</summary>
        public object RemoveFirst()
        {
            // Taking from the front makes RemoveFirst plus Add behave as a queue; every remaining
            // element shifts down one place.
            if (List.Count == 0)
                return null;

            object o = List[0];
            List.RemoveAt(0);
            return o;
        }

        /// <summary>Extrae el ultimo elemento agregado</summary>
        public object Pull()
        {
            if (List.Count == 0)
                return null;

            object o = List[List.Count - 1];
            List.RemoveAt(List.Count - 1);
            return o;
        }

        /// <summary>
        /// Push appends through Add, so Push with Pull acts as a stack; on a unique list a
        /// duplicate push returns -1 and stores nothing.
        /// </summary>
        public Int32 Push(Object value)
        {
            return Add(value);
        }

        /// <summary>
        /// Does nothing here; the numeric and string lists override it with a real sort.
        /// </summary>
        public virtual void Sort()
        {
        }

        /// <summary>
        /// No bounds check of its own; an index outside 0 to Count-1 throws from the underlying
        /// list.
        /// </summary>
        public object GetAt(int index)
        {
            return List[index];
        }

        /// <summary>
        /// Returns null on an empty list; the typed subclasses unbox this result, so for them the
        /// list must not be empty.
        /// </summary>
        public object First()
        {
            if (List.Count > 0)
                return List[0];
            else
                return null;
        }

        public object Last()
        {
            if (List.Count > 0)
                return List[List.Count - 1];
            else
                return null;
        }

        /// <summary>
        /// Skips the Unique check, so duplicates can be placed this way.
        /// </summary>
        public void Insert(Int32 index, Object o)
        {
            List.Insert(index, o);
        }

        /// <summary>
        /// Joins every element's ToString with no separator, e.g. 1, 2, 3 gives "123"; an empty
        /// result, from no elements or only empty strings, becomes "Empty".
        /// </summary>
        public override string ToString()
        {
            string str = "";
            foreach (object o in this)
                str += o.ToString();

            if (str != "")
                return str;
            else
                return "Empty";
        }

        public bool Exists(object key)
        {
            return List.Contains(key);
        }

        /// <summary>
        /// Returns a new object array typed as System.Array, so callers can sort it without
        /// touching the list; it holds the same element references.
        /// </summary>
        public System.Array ToArray()
        {
            object[] array = new object[List.Count];
            for (int i = 0; i < array.Length; i++)
                array[i] = List[i];

            return array;
        }
    }
}
