namespace TORVITRO.Xml
{
	using System;
	using System.Windows.Forms;
    using System.Text;
	using System.Globalization;
	using System.IO;

	/// <summary> Represents an Xml document.</summary>
	public class XmlDocument : XmlNode
	{
		/// <summary> Last saved error in XmlDocument</summary>
		private string lastError;
		/// <summary> Xml document Version attribute</summary>
		private string version = "1.0";
		/// <summary> Xml document quote character</summary>
		private string quoteChar = "'";
		/// <summary> Xml document encoding</summary>
		private System.Text.Encoding encoding = Encoding.UTF8;
		/// <summary> Xml document culture (format conversion)</summary>
		private System.Globalization.CultureInfo culture = System.Windows.Forms.Application.CurrentCulture;

		/// <summary> 
		/// Returns the last error in XmlDocument.
		/// </summary>
		public string LastError{set{lastError = value;} get{return lastError;}}
		/// <summary> 
		/// Returns or Set the version of the current XmlDocument.
		/// </summary>
		public string Version{set{version=value;} get{return version;}}
		/// <summary> 
		/// Returns or Set the quote characters in the current XmlDocument.
		/// </summary>
		public string QuoteChar{set{quoteChar=value;} get{return quoteChar;}}
		/// <summary>
		/// Returns or Set the encoding of the XmlDOcument.</summary>
		public Encoding Encoding{set{encoding=value;} get{return encoding;}}
		/// <summary> 
		/// Returns or Set the culture of the current XmlDocument.
		/// </summary>
		public CultureInfo Culture{set{culture=value;} get{return culture;}}

		/// <summary> 
		/// Initialize a new instance of Xml document class.
		/// </summary>
		public XmlDocument()
		{
			// A new document already holds an xml declaration with version 1.0 and utf-8.
			Type = XmlNodeType.Document;
            XmlNode n = elements.Add("xml", XmlNodeType.XmlDeclaration);
            n.Attributes["version"].Value = "1.0";
            n.Attributes["encoding"].Value = "utf-8";
		}
		/// <summary> 
		/// Initialize a new instance of Xml document class with xml string.
		/// </summary>
		public XmlDocument(string xml)
		{
			Type = XmlNodeType.Document;
			parseXml(xml);
		}
		/// <summary> 
		/// Parse Xml string to the current XmlDocument.
		/// </summary>
		public bool Load(string xml)
		{
			// Only child elements are cleared; attributes and settings such as Culture stay.
			// Encoding is taken from the declaration, UTF-8 when it names none.
			elements.Clear();
			return parseXml(xml);
		}
		/// <summary> 
		/// Load the current XmlDocument from a file path (use default encoding).
		/// </summary>
        public bool LoadFromFile(string path)
		{
			elements.Clear();
			bool success = false;
			// A missing file leaves a document with only the default declaration and returns
			// false, so callers can still fill and save it.
			if(File.Exists(path)) 
			{
				try
				{
					// Read errors are kept in LastError and reported as false rather than thrown.
					success = parseXml(All.ReadUnicodeFile(path));
				}
				catch(Exception ex)
				{
					lastError = ex.Message;
					success = false;
				}
			}
            else
            {
                Type = XmlNodeType.Document;
                XmlNode n = elements.Add("xml", XmlNodeType.XmlDeclaration);
                n.Attributes["version"].Value = "1.0";
                n.Attributes["encoding"].Value = "utf-8";
                return false;
            }
            return success;
		}
		/// <summary> 
		/// Load the current XmlDocument from a file path a giver encoding.
		/// </summary>
        public bool LoadFromFile(string path, Encoding encoding)
		{
			bool success = false;
			elements.Clear();
			if(File.Exists(path)) 
            {
                try
                {
                    success = parseXml(All.ReadFile(path, encoding));
                }
                catch (Exception ex)
                {
                    lastError = ex.Message;
                    success = false;
                }
            }
            else
            {
                Type = XmlNodeType.Document;
                XmlNode n = elements.Add("xml", XmlNodeType.XmlDeclaration);
                n.Attributes["version"].Value = "1.0";
                n.Attributes["encoding"].Value = "utf-8";
            }
			return success;
		}
		/// <summary> 
		/// Save the current XmlDocument to a point referenced XmlString or XmlToken.
		/// </summary>
		public void Save(ref string xml)
		{
            // The thread culture is switched to the document culture while serializing, so stored
            // numbers and dates are formatted with that culture.
            System.Globalization.CultureInfo c = System.Windows.Forms.Application.CurrentCulture;
            System.Windows.Forms.Application.CurrentCulture = culture;
			xml = ToString("\t",true);
            System.Windows.Forms.Application.CurrentCulture = c;
		}
		/// <summary> 
		/// Save the current XmlDocument to a text file.
		/// </summary>
		public void SaveToFile(string path)
		{
            System.Globalization.CultureInfo c = System.Windows.Forms.Application.CurrentCulture;
            System.Windows.Forms.Application.CurrentCulture = culture;
            XmlNode n = null;
			if((n = elements["xml"]) == null)
            n = elements.Add("xml", XmlNodeType.XmlDeclaration);
			// The declaration attributes are refreshed from Version and Encoding before each
			// write.
			n.Attributes["version"].Value = version;
			n.Attributes["encoding"].Value = encoding.BodyName;
			// Any existing file is deleted before writing.
			if(File.Exists(path)) File.Delete(path);
			All.WriteFile(path,ToString("\t",true));
            System.Windows.Forms.Application.CurrentCulture = c;
        }
		/// <summary> 
		/// Save the current XmlDocument to a text file in a given encoding.
		/// </summary>
		public void SaveToFile(string path, Encoding encoding)
		{
            System.Globalization.CultureInfo c = System.Windows.Forms.Application.CurrentCulture;
            System.Windows.Forms.Application.CurrentCulture = culture;
			XmlNode n = null;
			if((n = elements["xml"]) == null)
            n = elements.Add("xml", XmlNodeType.XmlDeclaration);
            n.Attributes["version"].Value = version;
			n.Attributes["encoding"].Value = encoding.BodyName;
			if(File.Exists(path)) File.Delete(path);
			All.WriteFile(path,ToString("\t",true),encoding);
            System.Windows.Forms.Application.CurrentCulture = c;
		}
		/// <summary> 
		/// Parse the XML string to populate current XmlDocument.
		/// </summary>
		protected override bool parseXml(string value)
		{
			string p = value.Trim();
			if(!p.StartsWith("<", StringComparison.Ordinal)) 
            {
                // Anything before the first '<', such as a byte-order mark, is cut. The round trip
                // through UTF-8 bytes keeps non-ASCII characters.
                p = "<" + All.RightFirstIndex(p, "<");
                p = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(p));
            }
			// This is the declaration text between the first '<' and the first '>', so the input
			// must contain '>'. Without a declaration it is empty.
			string tag = p.StartsWith("<?xml") ? p.Substring(1,p.IndexOf(">")-1) : "";
			int i = tag.IndexOf("encoding");
			int l = 0; string enc = "UTF-8";
			if(i > 0) 
			{
				// Skips the 10 characters of encoding=" and measures to the closing quote, within
				// the declaration. For <?xml version="1.0" encoding="utf-8"?>: i = 19 + 10, the
				// quote is at tag index 34, l = 5, giving "utf-8".
				i += 10; l = tag.IndexOf("\"",i); if(l == -1) l = tag.IndexOf("'",i); l = l - i;
				enc = tag.Substring(i, l);
			}
			// Names other than UTF-8 go to Encoding.GetEncoding, which throws ArgumentException
			// for an unknown name.
			encoding = enc.ToUpper() != "UTF-8" ? Encoding.GetEncoding(enc) : Encoding.UTF8;
			// Skips the 9 characters of version=" and reads up to the next double quote, or to a
			// single quote when none follows. Without a version the old one stays.
			i = tag.IndexOf("version");
			if(i > -1)
			{
				i += 9;
				l = (tag.IndexOf("\"",i)-i)>0?tag.IndexOf("\"",i)-i:tag.IndexOf("'",i)-i;
				version = tag.Substring(i, l);
			}

            // The declaration is rebuilt here as a ProcessingInstruction. The base parser skips
            // the reader's own XmlDeclaration, so it appears only once.
            XmlNode n = elements.Add("xml",XmlNodeType.ProcessingInstruction);
            if (All.Is(version)) n.Attributes["version"].Value = version;
            n.Attributes["encoding"].Value = encoding.BodyName;

			// The base parser reads the trimmed and cut text p.
			return base.parseXml(p);
		}
	}
}
