namespace TORVITRO.Xml
{
	using System;
	using System.Xml;
	using System.Drawing;

	/// <summary> Represents a single Xml node in a document.</summary>
	public class XmlNode
	{
		/// <summary> Node name (key into collections).</summary>
		protected string name;
		/// <summary> Node prefixe (xml standard form xxx:value).</summary>
		protected string prefix;
		/// <summary> Node localname (xml standard form value).</summary>
		protected string localname;
		/// <summary> Node value.</summary>
		protected object value = null;
		/// <summary> Node parent.</summary>
		protected XmlNode parent = null;
		/// <summary> Node elements collection.</summary>
		protected XmlNodeCollection elements = null;
		/// <summary> Node attributes collection.</summary>
		protected XmlNodeCollection attributes = null;
		/// <summary> Node tag</summary>
		protected object tag = null;
		/// <summary> Node Type</summary>
		protected XmlNodeType type = XmlNodeType.None;
		/// <summary> Root document shortcut.</summary>
		private XmlDocument root = null;
		/// <summary> Node depth from document.</summary>
		private int depth = 0;

		/// <summary> Returns the name of the current XmlNode.</summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
				// LocalName and Prefix are derived from the name here. Setting either one directly
				// later leaves Name unchanged.
				localname = All.Right(name,":");
				prefix = name != localname ? All.Left(name,":") : null;
			}
		}
		/// <summary> Returns the local (xml form) name of the current XmlNode.</summary>
		public string LocalName
		{
			get
			{
				return localname;
			}
			set
			{
				localname = value;
			}
		}
		/// <summary> Returns the prefix (xml form) name of the current XmlNode.</summary>
		public string Prefix
		{
			get
			{
				return prefix;
			}
			set
			{
				prefix = value;
			}
		}
		/// <summary> Returns the value of the current XmlNode.</summary>
		public object Value
		{
			set
			{
				SetValue(value);
			}
			get
			{
				return GetValue();
			}
		}
		/// <summary> Returns the elements collection of the current XmlNode.</summary>
		public XmlNodeCollection Elements
		{
			set
			{
				elements = value;
			}
			get
			{
				return elements;
			}
		}
		/// <summary> Returns the attributes collection of the current XmlNode.</summary>
		public XmlNodeCollection Attributes
		{
			set
			{
				attributes = value;
			}
			get
			{
				return attributes;
			}
		}
		/// <summary> Returns the tag of the current XmlNode.</summary>
		public object Tag
		{
			set
			{
				tag = value;
			}
			get
			{
				return tag;
			}
		}
		/// <summary> Returns the type of the current XmlNode.</summary>
		public XmlNodeType Type
		{
			set
			{
				type = value;
			}
			get
			{
				return type;
			}
		}
		/// <summary> Returns document that owns the current XmlNode.</summary>
		public XmlNode Document
		{
			get
			{
				return root;
			}
		}
		/// <summary> Returns the depth (level from root) of the current XmlNode.</summary>
		public int Depth
		{
			get
			{
				return depth;
			}
		}
		/// <summary> Returns the parent XmlNode of the current XmlNode.</summary>
		public XmlNode Parent
		{
			set
			{
				parent = value;
				// Document and depth are taken from the parent only at attach time. Descendants of
				// a node moved under another parent keep their old depth.
				if(value != null && parent.root != null) root = parent.root;
				else if(value != null && parent.Type == XmlNodeType.Document) root = (XmlDocument)parent;
				if(value != null) depth = parent.Depth + 1;
			}
			get
			{
				return parent;
			}
		}
		/// <summary> Provides access to elements (by index) in the collection of the current XmlNode.</summary>
		public XmlNode this[int index]{set{elements[index] = value;} get{return elements[index];}}
		/// <summary> Provides access to elements (by name) collection of the current XmlNode.</summary>
		public XmlNode this[string name]{get{return elements[name];}}
		/// <summary> Provides access to elements (by localname and prefix) in the collection of the current XmlNode.</summary>
		public XmlNode this[string localName, string prefix]{get{return elements[localName,prefix];}}


		/// <summary> Initialize a new instance of XmlNode class.</summary>
		public XmlNode()
		{
			// Both collections always exist, so indexers and loops never meet null.
			initialize();
		}
		/// <summary> Initialize a new instance of XmlNode class with name.</summary>
		public XmlNode(string name)
		{
			this.name = name;
			localname = All.Right(name,":");
			if(name != localname) prefix = All.Left(name,":");
			initialize();
		}
		/// <summary> Initialize a new instance of XmlNode class with name and type.</summary>
		public XmlNode(string name, XmlNodeType type)
		{
			this.name = name;
			localname = All.Right(name,":");
			if(name != localname) prefix = All.Left(name,":");
			this.type = type;
			initialize();
		}
		/// <summary> Initialize a new instance of XmlNode class with type.</summary>
		public XmlNode(XmlNodeType type)
		{
			name = "";
			this.type = type;
			initialize();
		}
		/// <summary> Create the attributes and elements collections.</summary>
		private void initialize()
		{
			attributes = new XmlNodeCollection(this);
			elements = new XmlNodeCollection(this);
		}
		/// <summary> Get the value of the current node.</summary>
		/// <returns>value of the current node.</returns>
		public object GetValue()
		{
			// An element's value is its first Text or CDATA child. Other node types, such as
			// Document, return null.
			switch(type)
			{
				case XmlNodeType.Attribute:
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Comment:
					return value;
				case XmlNodeType.Element:
					foreach(XmlNode n in elements)
					{
						if(n.Type == XmlNodeType.CDATA || n.Type == XmlNodeType.Text) return n.Value;
					}
					break;
			}
			return null;
		}
		/// <summary> Get the value of the current node with default.</summary>
		/// <returns> if the value is set return value else return def.</returns>
		public object GetValue(object def)
		{
			object temp = this.GetValue();
			if(!All.Not(temp)) return temp;
			else return def;
		}
		/// <summary> Get string value of the current node.</summary>
		public string GetString()
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return (string)temp;
			else return "";
		}
		/// <summary> Get string value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public string GetString(string def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return (string)temp;
			else return def;
		}

		/// <summary> Get integer value of the current node.</summary>
		public int GetInt()
		{
			object temp = this.GetValue();
			// Falls back to 0 when All.Is rejects the value. A string is parsed with the thread's
			// current culture, and a non-numeric one throws FormatException.
			return Convert.ToInt32(All.Is(temp) ? temp : 0);
		}
		/// <summary> Get integer value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public int GetInt(int def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToInt32(temp);
			else return def;
		}
		/// <summary> Get long value of the current node.</summary>
		public long GetLong()
		{
			object temp = this.GetValue();
			return Convert.ToInt64(All.Is(temp) ? temp : 0L);
		}
		/// <summary> Get long value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public long GetLong(long def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToInt64(temp);
			else return def;
		}
		/// <summary> Get float value of the current node.</summary>
		public float GetFloat()
		{
			object temp = this.GetValue();
			// The float, double and decimal readers use the owning document's Culture, so the node
			// must belong to an XmlDocument. For a detached node Document is null and reading
			// Culture throws.
			return Convert.ToSingle(All.Is(temp) ? temp : 0f, ((XmlDocument)Document).Culture);
		}
		/// <summary> Get float value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public float GetFloat(float def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToSingle(temp, ((XmlDocument)Document).Culture);
			else return def;
		}
		/// <summary> Get double value of the current node.</summary>
		public double GetDouble()
		{
			object temp = this.GetValue();
			return Convert.ToDouble(All.Is(temp) ? temp : 0, ((XmlDocument)Document).Culture);
		}
		/// <summary> Get double value of the current node.</summary>
		public double GetDouble(double def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToDouble(temp, ((XmlDocument)Document).Culture);
			else return def;
		}

		/// <summary> Get decimal value of the current node.</summary>
		public decimal GetDecimal()
		{
			object temp = this.GetValue();
			return Convert.ToDecimal(All.Is(temp) ? temp : 0, ((XmlDocument)Document).Culture);
		}
		/// <summary> Get decimal value of the current node.</summary>
		public decimal GetDecimal(decimal def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToDecimal(temp, ((XmlDocument)Document).Culture);
			else return def;
		}

		/// <summary> Get boolean value of the current node.</summary>
		public bool GetBool()
		{
			object temp = this.GetValue();
			// A string converts only if it reads "True" or "False", in any case; "1" throws
			// FormatException.
			return Convert.ToBoolean(All.Is(temp) ? temp : 0);
		}
		/// <summary> Get boolean value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public bool GetBool(bool def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToBoolean(temp);
			else return def;
		}

		/// <summary> Get DateTime value of the current node .</summary>
		public DateTime GetDateTime()
		{
			object temp = this.GetValue();
			// Text is parsed as a date with the thread's current culture.
			return Convert.ToDateTime(All.Is(temp) ? temp : System.DateTime.MinValue);
		}
		/// <summary> Get DateTime value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public DateTime GetDateTime(DateTime def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return Convert.ToDateTime(temp);
			else return def;
		}
		/// <summary> Get color value of the current node.</summary>
		public System.Drawing.Color GetColor()
		{
			object temp = this.GetValue();
			return TORVITRO.Drawing.Color.ToColor(temp);
		}
		/// <summary> Get color value of the current node with default.</summary>
		/// <returns> if the value .Is(value) return value else return def.</returns>
		public System.Drawing.Color GetColor(System.Drawing.Color def)
		{
			object temp = this.GetValue();
			if(All.Is(temp)) return TORVITRO.Drawing.Color.ToColor(temp);
			else return def;
		}
		public object GetFromType(string type)
		{
			object value = GetValue();
			// Color is matched by its name string before any lookup. Other names go through
			// Type.GetType, so types outside mscorlib and this assembly need an assembly-qualified
			// name. PointD requires the value to be a string.
			if(type == "System.Drawing.Color") return TORVITRO.Drawing.Color.ToColor(value);
			else if(System.Type.GetType(type) == typeof(TORVITRO.Drawing.PointD)) return new TORVITRO.Drawing.PointD((string)value,((XmlDocument)Document).Culture);
            else if (System.Type.GetType(type) == typeof(string)) return All.String(value, "");
			else return Convert.ChangeType(value, System.Type.GetType(type),((XmlDocument)Document).Culture);
		}
		/// <summary> Set the value of the current node.</summary>
		public void SetValue(object value)
		{
			// The object is stored as given, not as text; formatting happens only when the tree is
			// serialized.
			switch(type)
			{
				case XmlNodeType.Attribute:
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Comment:
					this.value = value;
					return;
				// On an element the first Text or CDATA child receives the value, and a Text child
				// is created when there is none. Other node types ignore the call.
				case XmlNodeType.Element:
					foreach(XmlNode n in elements)
					{
						if(n.Type == XmlNodeType.CDATA || n.Type == XmlNodeType.Text)
						{
							n.Value = value;
							return;
						}
					}
					Elements.Add(XmlNodeType.Text).Value = value;
					break;
			}
		}
		/// <summary> Add a node in the current XmlNode element collection.</summary>
		public XmlNode Add(XmlNode n)
		{
			// Parent is set first so the child's document and depth are known. Attributes and all
			// other nodes go to separate collections.
			n.Parent = this;
			if(n.Type == XmlNodeType.Attribute) attributes.Add(n);
			else elements.Add(n);
			return n;
		}
		/// <summary> Get or create a node in the current XmlNode element collection.</summary>
		public XmlNode Get(string name)
		{
			// The name indexer already creates and appends a missing child, so a fresh name
			// returns a new Element node.
			XmlNode n = elements[name];
			if(n.type == XmlNodeType.None)
			{
				n.Name = name;
				elements.Add(n);
				n.type = XmlNodeType.Element;
			}
			return n;
		}
		/// <summary> Get or create a node in the current XmlNode element collection.</summary>
		public XmlNode Get(string localName, string prefix)
		{
			// A missing element comes back as a detached node of type None. It is named, attached
			// and marked as an Element here.
			XmlNode n = elements[localName,prefix];
			if(n.type == XmlNodeType.None)
			{
				n.Name = All.Is(prefix) ? prefix + ":" + localName : localName;
				elements.Add(n);
				n.type = XmlNodeType.Element;
			}
			return n;
		}
		/// <summary> Get first node by type in the current XmlNode element collection.</summary>
		public XmlNode FirstByType(XmlNodeType type)
		{
			// Never returns null. With no match, or with no attribute, a new detached node is
			// returned so calls can be chained.
			if(type == XmlNodeType.Attribute) return attributes[0];
			else
			{
				foreach(XmlNode n in elements)
				if(n.type == type)return n;
			}
			return new XmlNode();
		}
		/// <summary> check if a node exists in the current XmlNode element collection.</summary>
		public bool Exists(string name) {return Elements.Exists(name);}
		protected virtual bool parseXml(string value)
		{
			// Exceptions other than XmlException propagate after the reader is closed.
			string data = value.Trim();
			bool success = true;
			System.IO.StringReader stringReader = null;
			System.Xml.XmlTextReader xmlTextReader = null;

			try
			{
				stringReader = new System.IO.StringReader(data);
				xmlTextReader = new System.Xml.XmlTextReader(stringReader);

				XmlNode parent = this;

				while(xmlTextReader.Read())
				{
					switch(xmlTextReader.NodeType)
					{
						case System.Xml.XmlNodeType.EndEntity:
						case System.Xml.XmlNodeType.EndElement:
						case System.Xml.XmlNodeType.Whitespace:
						case System.Xml.XmlNodeType.XmlDeclaration:
							// We have nothing to do here.
							break;
						default:
							// Climbs until the parent's Depth is no greater than this node's Depth
							// plus the reader depth, so a node at reader depth k attaches to a
							// parent k levels below this node.
							for(;parent.Depth > depth + xmlTextReader.Depth;parent = parent.Parent);

			  
							XmlNode child = new XmlNode(xmlTextReader.Name, (XmlNodeType)xmlTextReader.NodeType);
							if(All.Is(xmlTextReader.Value)) child.Value = xmlTextReader.Value;
							parent.Add(child);

							// Attributes are read while the reader sits on the element; the next
							// Read still moves past it.
							while(xmlTextReader.MoveToNextAttribute())
							{
								child.Add(new XmlNode(xmlTextReader.Name, XmlNodeType.Attribute)).Value = xmlTextReader.Value;
							}

							// Every new node, even a Text node, becomes the candidate parent. The
							// depth walk above lifts siblings back out.
							parent = child;
							break;
					}
				}
			}
			catch(System.Xml.XmlException e)
			{
				// The error is recorded on the owning document, or on this node when it is the
				// document itself.
				XmlDocument document = root != null ? root : this as XmlDocument;
				if(document != null) document.LastError = e.ToString();
				All.Trace(e.ToString());
				success = false;
			}
			finally
			{
				xmlTextReader.Close();
			}

			return success;
		}
		public virtual string InnerXml
		{
			set
			{
				// Attributes and children are dropped before parsing. A failed parse leaves
				// whatever was read before the error.
				attributes.Clear();
				elements.Clear();
				parseXml(value);
			}
			get{return this.ToString();}
		}
		/// <summary>
		/// Declared new, not override: a call through an object reference still reaches
		/// Object.ToString.
		/// </summary>
		public new string ToString(){return ToString("",false);}
		public string ToString(bool lineFeed){return ToString("",lineFeed);}
		public string ToString(string tab){return ToString(tab,true);}
		public string ToString(string tab, bool lineFeed){return ToString(tab,lineFeed,0);}
        public string ToString(string tab, bool lineFeed, int Depth)
        {
            string result = "";
            // The document node adds no line breaks of its own; only its children do.
            string lf = lineFeed && type != XmlNodeType.Document ? "\r\n" : "";
            string indent = "";
            // Pumps window messages once per node. Serializing a large tree keeps the UI
            // responsive, but handlers can run partway through.
            Timer.DoEvents();
            for (int i = 0; i < Depth; i++) indent += tab;
            switch (type)
            {
                case XmlNodeType.ProcessingInstruction:
                case XmlNodeType.XmlDeclaration:
                    result += indent + "<?" + name;
                    foreach (XmlNode n in attributes) result += n.ToString("", lineFeed);
                    result += "?>";
                    break;
                case XmlNodeType.Attribute:
                    // Attributes take their quote character from the owning document, so
                    // serializing one requires a document.
                    result += " " + name + "=" + root.QuoteChar + System.Security.SecurityElement.Escape(All.String(value)) + root.QuoteChar;
                    break;
                case XmlNodeType.Comment:
                    result += lf + indent + "<!-- " + All.String(value) + " -->";
                    break;
                case XmlNodeType.CDATA:
                    // Text or CDATA goes on its own line only among several children. A sole text
                    // child stays inline, as in <a>x</a>.
                    if (lineFeed && parent.elements.Count > 1) result += lf + indent;
                    result += "<![CDATA[" + All.String(value) + "]]>";
                    break;
                case XmlNodeType.Text:
                    if (lineFeed && parent.elements.Count > 1) result += lf + indent;
                    result += System.Security.SecurityElement.Escape(All.String(value));
                    break;
                case XmlNodeType.Entity:
                    result += lf + indent + "<!ENTITY " + name + " " + root.QuoteChar + All.String(value) + root.QuoteChar + ">";
                    break;
                case XmlNodeType.DocumentType:
                    result += lf + indent + "<!DOCTYPE " + name + " [";
                    foreach (XmlNode n in elements) result += n.ToString(tab, lineFeed, Depth + 1);
                    result += indent + "]>";
                    break;
                case XmlNodeType.Element:
                    result += lf + indent + "<" + name;
                    foreach (XmlNode n in attributes) result += n.ToString(tab, lineFeed, Depth + 1);
                    // A childless element is self-closed even when it has attributes: <a b='1'/>.
                    if (elements.Count == 0) result += "/>";
                    else
                    {
                        result += ">";
                        foreach (XmlNode n in elements) result += n.ToString(tab, lineFeed, Depth + 1);
                        // The closing tag gets its own line unless the element's only child is
                        // Text or CDATA.
                        if (lineFeed && (elements.Count != 1 || elements[0].Type != XmlNodeType.Text && elements[0].Type != XmlNodeType.CDATA)) result += lf + indent;
                        result += "</" + name + ">";
                    }
                    break;
                case XmlNodeType.Document:
                    // Children of the document start at depth 0, so top-level elements are not
                    // indented.
                    foreach (XmlNode n in elements) result += n.ToString(tab, lineFeed);
                    break;
            }
            return result;
        }
    }
}
