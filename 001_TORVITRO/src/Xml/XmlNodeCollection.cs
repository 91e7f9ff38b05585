namespace TORVITRO.Xml
{
	using System;
	using System.Xml;
	using System.Collections;

	/// <summary> Represents a single Xml node collection in a document.</summary>
	public class XmlNodeCollection : System.Collections.CollectionBase
	{
		/// <summary> Node parent.</summary>
		private XmlNode parent = null;

		/// <summary>
		/// Initialize a new instance of <see cref="XmlNodeCollection"/> class with a parent.
		/// </summary>
		public XmlNodeCollection(XmlNode parent)
		{
			this.parent = parent;
		}

		/// <summary> Provides access to elements (by index) in the collection.</summary>
		public XmlNode this[int index]
		{
			set{List[index] = value;}
			get
			{
				// An index at or past Count yields a new detached node instead of throwing; a
				// negative index still throws.
				if(index < List.Count) return (XmlNode)List[index];
				return new XmlNode();
			}
		}
		/// <summary> Provides access to elements (by name) in the collection.</summary>
		public XmlNode this[string name]
		{
			get
			{
				foreach(XmlNode n in this)
				{
					if(n.Name == name) return n;
				}
				// Lookup by name never returns null. A missing name is created and appended, as an
				// Attribute in an attributes collection and as an Element otherwise, so reading
				// adds nodes.
				if(this == parent.Attributes) return Add(name, XmlNodeType.Attribute);
				else return Add(name, XmlNodeType.Element);
			}
		}
		/// <summary> Provides access to elements (by name) in the collection.</summary>
		public XmlNode this[string name, bool create]
		{
			get
			{
				foreach(XmlNode n in this)
				{
					if(n.Name == name) return n;
				}   
				// The create flag applies only to elements; attributes are always created.
				if(this == parent.Attributes) return Add(name, XmlNodeType.Attribute);
				else if(create) return Add(name, XmlNodeType.Element);
				else return new XmlNode();
			}
		}
		/// <summary> Provides access to elements (by localname and prefix) in the collection.</summary>
		public XmlNode this[string localName, string prefix]
		{
			get
			{
				foreach(XmlNode n in this)
				{
					// An empty prefix matches on local name alone. A missing element returns a
					// detached node, not a new child.
					if(All.Is(prefix))
					{
						if(n.LocalName == localName && n.Prefix == prefix) return n;
					}
					else
					{
						if(n.LocalName == localName) return n;
					}
				}
				if(this == parent.Attributes) return Add(All.Is(prefix) ? prefix + ":" + localName : localName,XmlNodeType.Attribute);
				else return new XmlNode();
			}
		}

		/// <summary>
		/// Add new node (XmlNode) in elements or attributes collections.
		/// </summary>
		/// <param name="node">node to add.</param>
		/// <returns>the node added to collection.</returns>
		public XmlNode Add(XmlNode node)
		{
			// The node takes this collection's owner as parent. It is not removed from any
			// collection it was in before.
			node.Parent = parent;
			List.Add(node);
			return node;
		}
		/// <summary>
		/// Add new node (XmlNode) in elements or attributes collections.
		/// </summary>
		/// <param name="name">node name to add to collection.</param>
		/// <returns>the node added to collection.</returns>
		public XmlNode Add(string name)
		{
			XmlNode n = new XmlNode(name);
			n.Parent = parent;
			List.Add(n);
			return n;
		}
		/// <summary>
		/// Add new node (XmlNode) in elements or attributes collections.
		/// </summary>
		/// <param name="name">node name to add to collection.</param>
		/// <param name="type">XmlNodeType of XmlNode to add.</param>
		/// <returns>the node added to collection.</returns>
		public XmlNode Add(string name, XmlNodeType type)
		{
			XmlNode n = new XmlNode(name, type);
			n.Parent = parent;
			List.Add(n);
			return n;
		}
		/// <summary>
		/// Add new node (XmlNode) in elements or attributes collections.
		/// </summary>
		/// <param name="type">XmlNodeType of XmlNode to add.</param>
		/// <returns>the node added to collection.</returns>
		public XmlNode Add(XmlNodeType type)
		{
			XmlNode n = new XmlNode(type);
			n.Parent = parent;
			List.Add(n);
			return n;
		}
		/// <summary>
		/// Check if a XmlNode exist in the collection for a given name.
		/// </summary>
		/// <param name="name">name of the node checked.</param>
		/// <returns>true if the node exists.</returns>
		public bool Exists(string name)
		{
			// Unlike the name indexer, this checks without creating.
			foreach(XmlNode n in this)
			{
				if(n.Name == name) return true;
			}
			return false;
		}
	}
}
