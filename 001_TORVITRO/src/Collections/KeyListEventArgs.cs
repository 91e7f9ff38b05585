using System;

namespace TORVITRO.Collections
{
	/// <summary>
	/// Clase delegada para que tenga dos parametros uno 
	/// que es "index" y otro "key".
	/// </summary>
	public class KeyListEventArgs:System.EventArgs
	{
		/// <summary>Posicion del Key en la lista</summary>
		public int Index;
		/// <summary>Key de la lista</summary>
		public object Key;
		/// <summary>Valor Previo en la lista en la posicion</summary>
		public object Previous;
		/// <summary>Valor insertado en el key nuevo o que se actualiza</summary>
		public object Value;
		/// <summary>Pone el campo en true para cancelar la actualizacion</summary>
		public bool Cancel;

		/// <summary>COnstructor</summary>
		public KeyListEventArgs(int index , object key , object val, object previous)
		{
			Index	= index;
			Key	= key;
			Value	= val;
			// Cancel is read back only by KeyList's two setters, after the SettingElement handlers
			// return.
			Cancel	= false;
			Previous= previous;
		}

		/// <summary>COnstructor</summary>
		public KeyListEventArgs(int index , object key , object val)
		{
			// With this constructor Previous stays null.
			Index	= index;
			Key	= key;
			Value	= val;
			Cancel	= false;
		}
	}
}
