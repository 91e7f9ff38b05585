namespace TORVITRO.Collections
{
	/// <summary> 
	/// Represents the method that will handle the events of a key list.
	/// </summary>
	public delegate void KeyListEventHandler(object sender,KeyListEventArgs e);
}
