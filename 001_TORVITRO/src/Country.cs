/*
 * Holds localised strings read from countries.xml in the application folder. A KeyList maps each
 * country element name to a KeyStringList of string keys and texts. Read rebuilds that map, Name
 * picks the active list with English as fallback, and the indexer looks keys up in it. Write sorts
 * every list's keys and saves the map back to the same file.
 */
using System;
using TORVITRO.Collections;
using TORVITRO.Xml;

namespace TORVITRO
{
	public class Country
	{
		private string name;
		private KeyList list;
		private KeyStringList current;
		private string version;
		public string Name
		{
			get { return name; }
			set
			{
				name = value;
				// A name with no entry falls back to the English list; if that is also absent,
				// current becomes null and the indexer returns null.
				current = (KeyStringList)list[name];
				if (current == null) current = (KeyStringList)list["English"];
			}
		}
		public string Version
		{
			get { return version; }
			set { version = value; }
		}
		public KeyStringList List
		{
			get { return current; }
		}
		public KeyList Countries
		{
			get { return list; }
		}
		public string this[object key]
		{
			get
			{
				if (current == null) return null;
				int n = current.IndexOf(key);
				if (n > -1) return current[n];
				// A key missing from the active list comes back as its own text.
				return key.ToString();
			}
		}
		public Country() : this("English")
		{
		}
		public Country(string name)
		{
			list = new KeyList();
			// Read must run before Name is set, because the Name setter looks its list up in the
			// map that Read fills.
			Read();
			Name = name;
		}
		public bool Read()
		{
			list.Clear();
			XmlDocument doc = new XmlDocument();
			doc.LoadFromFile(Application.Path + "\\countries.xml");
			foreach (XmlNode xmlNode in doc.Elements)
			{
				version = xmlNode.Attributes["version"].GetString();
				if (xmlNode.Exists("Countries"))
				{
					foreach (XmlNode xmlChildNode in xmlNode.Elements["Countries"].Elements)
					{
						current = new KeyStringList();
						foreach (XmlNode xmlInnerChildNode in xmlChildNode.Elements)
						{
							current.Add(xmlInnerChildNode.Name, xmlInnerChildNode.GetString());
						}
						list[xmlChildNode.Name] = current;
					}
					// Only the first top-level element with a Countries child is read; version
					// keeps the value from the last element visited.
					return true;
				}
			}
			return false;
		}
		public void Write()
		{
			Sort();
			XmlDocument doc = new XmlDocument();
			XmlNode xml;
			XmlNode xmlNode = doc.Elements.Add(Application.Title, XmlNodeType.Element);
			xmlNode.Attributes["version"].Value = version;
			XmlNode xmlChildNode = xmlNode["Countries"];
			for (int nCountry = 0; nCountry < list.Count; nCountry++)
			{
				KeyStringList strl = (KeyStringList)list[nCountry];
				XmlNode xmlCountry = xmlChildNode.Elements.Add((string)list.Keys[nCountry], XmlNodeType.Element);
				for (int nString = 0; nString < strl.Count; nString++)
				{
					xml = xmlCountry.Elements.Add(strl.Keys[nString], XmlNodeType.Element);
					xml.Elements.Add(XmlNodeType.CDATA).Value = strl[nString];
				}
			}
			doc.SaveToFile(Application.Path + "\\countries.xml");
		}
		public void Sort()
		{
			foreach (KeyStringList strl in list)
			{
				strl.SortKeys();
			}
		}
	}
}
