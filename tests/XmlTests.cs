/*
 * Exercises TORVITRO.Xml by building documents through indexers that create missing nodes on
 * access, writing them to text or files and reading them back. Files go to Setup's temporary
 * folder; the IniXml test also writes the application's configuration file and starts from
 * Setup.Fresh, so settings from an earlier test do not leak in.
 */
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TORVITRO.Xml;
using Xunit;

namespace Tests
{
	/// <summary>TORVITRO.Xml: documents, nodes, collections and IniXml.</summary>
	public class XmlTests
	{
		[Fact]
		public void DocumentRoundTripsThroughAFile()
		{
			XmlDocument doc = new XmlDocument();
			// Indexing by name creates the element when it is missing, so this one chain builds
			// the root and its attribute.
			XmlNode root = doc["Settings"];
			root.Attributes["version"].Value = "2";
			// A CDATA child keeps & and < raw in the file, as the Contains check below shows.
			root["Label"].Elements.Add(XmlNodeType.CDATA).Value = "x & <y>";
			root["Count"].Value = 3;
			// The comma is read back as a decimal point because the reading document uses fr-FR.
			root["Ratio"].Value = "1,5";
			string path = Setup.File("doc.xml");
			doc.SaveToFile(path);

			string text = System.IO.File.ReadAllText(path);
			Assert.StartsWith("<?xml version='1.0' encoding='utf-8'?>", text);
			Assert.Contains("<Label><![CDATA[x & <y>]]></Label>", text);

			// Numbers are read in the document's culture.
			XmlDocument read = new XmlDocument();
			read.Culture = new CultureInfo("fr-FR");
			Assert.True(read.LoadFromFile(path));
			Assert.Equal("1.0", read.Version);
			Assert.Equal("utf-8", read.Encoding.BodyName);
			XmlNode back = read["Settings"];
			Assert.Equal("2", back.Attributes["version"].GetString());
			Assert.Equal("x & <y>", back["Label"].GetString());
			Assert.Equal(3, back["Count"].GetInt());
			Assert.Equal(1.5f, back["Ratio"].GetFloat());
			// A missing element yields the supplied default rather than failing.
			Assert.Equal(7, back["Missing"].GetInt(7));

			string xml = null;
			// Save(ref xml) writes the whole document into the string, which Load then parses
			// back.
			read.Save(ref xml);
			XmlDocument again = new XmlDocument();
			Assert.True(again.Load(xml));
			Assert.Equal("x & <y>", again["Settings"]["Label"].GetString());

			Assert.False(new XmlDocument().LoadFromFile(Setup.File("none.xml")));
			// Mismatched tags make Load return false instead of throwing.
			Assert.False(new XmlDocument().Load("<?xml version='1.0'?><a><b></a>"));
		}

		[Fact]
		public void DocumentsReadTheirDeclarationAloneAndKeepEveryCharacter()
		{
			// Without a declaration the version stays, whatever the root's attributes.
			XmlDocument doc = new XmlDocument();
			// Neither the root's version attribute nor the word "encoding" in the text is taken
			// for a declaration.
			Assert.True(doc.Load("<a version='2'>encoding</a>"));
			Assert.Equal("encoding", doc["a"].GetString());
			Assert.Equal("1.0", doc.Version);
			Assert.True(doc.Load("<?xml version=\"1.0\"?><a>encoding</a>"));
			Assert.Equal("encoding", doc["a"].GetString());

			// A byte-order mark, non-ASCII text and markup characters in values survive a file
			// round trip.
			string path = Setup.File("bom.xml");
			// UTF8Encoding(true) writes a byte-order mark before the declaration.
			System.IO.File.WriteAllText(path, "<?xml version='1.0' encoding='utf-8'?><a b=\"&amp;'\">\u00e9 &lt;</a>", new UTF8Encoding(true));
			Assert.True(doc.LoadFromFile(path));
			doc.SaveToFile(path);
			XmlDocument read = new XmlDocument();
			Assert.True(read.LoadFromFile(path));
			Assert.Equal("\u00e9 <", read["a"].GetString());
			Assert.Equal("&'", read["a"].Attributes["b"].GetString());

			// The declaration names the encoding that the bytes are written in.
			Encoding latin = Encoding.GetEncoding("iso-8859-1");
			// Attributes are written in single quotes, so the apostrophe becomes &apos;, and é
			// fits the one-byte Latin encoding unescaped.
			read.SaveToFile(path, latin);
			string text = System.IO.File.ReadAllText(path, latin);
			Assert.StartsWith("<?xml version='1.0' encoding='iso-8859-1'?>", text);
			Assert.Contains("<a b='&amp;&apos;'>\u00e9 &lt;</a>", text);
		}

		[Fact]
		public void NestedNodesTakeTheirOwnChildrenAndPlainNames()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode inner = doc["r"]["s"];
			inner.InnerXml = "<t>1</t>";
			// doc.Exists looks at the document's own children, so t, two levels down, is not
			// found.
			Assert.False(doc.Exists("t"));
			// With an empty prefix, a new attribute or element takes the local name alone.
			inner.Attributes["id", ""].Value = "2";
			inner.Get("b", "");
			Assert.Equal("<s id='2'><t>1</t><b/></s>", inner.ToString());
		}

		[Fact]
		public void NodesReadTheirValuesAndTypes()
		{
			// The qualified name splits at the colon into prefix and local name.
			XmlNode node = new XmlNode("p:n", XmlNodeType.Element);
			Assert.Equal("n", node.LocalName);
			Assert.Equal("p", node.Prefix);
			Assert.Null(node.Value);
			Assert.Equal("d", node.GetString("d"));
			node.Value = "true";
			Assert.True(node.GetBool());
			// Setting Value stores a Text child, which FirstByType then finds.
			Assert.Equal(XmlNodeType.Text, node.FirstByType(XmlNodeType.Text).Type);
			// Nothing of that type: a detached node, so calls can be chained.
			Assert.Equal(XmlNodeType.None, node.FirstByType(XmlNodeType.Comment).Type);
			node.InnerXml = "<x>1</x>";
			Assert.Equal("1", node["x"].GetString());
			// The InnerXml getter returns the node's own tag along with its children.
			Assert.Equal("<p:n><x>1</x></p:n>", node.InnerXml);

			XmlDocument doc = new XmlDocument();
			// The invariant culture makes the dot in "1.5" the decimal separator.
			doc.Culture = CultureInfo.InvariantCulture;
			doc["r"]["n"].Value = "5";
			Assert.Equal(5, doc["r"]["n"].GetFromType("System.Int32"));
			doc["r"]["p"].Value = "{X=1.5; Y=2}";
			// PointD needs its assembly in the type name for GetFromType to find it.
			Assert.Equal(new TORVITRO.Drawing.PointD(1.5, 2), doc["r"]["p"].GetFromType("TORVITRO.Drawing.PointD, TORVITRO"));
			Assert.True(doc.Exists("r"));
			Assert.False(doc["r"].Exists("q"));
			Assert.Equal("<r><n>5</n><p>{X=1.5; Y=2}</p></r>", doc["r"].ToString());
			// ToString with an indent puts each element on its own CRLF line, one tab per level of
			// depth.
			Assert.Equal("\r\n<r>\r\n\t<n>5</n>\r\n\t<p>{X=1.5; Y=2}</p>\r\n</r>", doc["r"].ToString("\t"));
		}

		[Fact]
		public void GetCreatesAndAttachesAMissingElement()
		{
			XmlDocument doc = new XmlDocument();
			XmlNode root = doc["root"];
			// With a prefix the element is created as "a:b"; the later Get returns that same node
			// instead of adding another.
			root.Get("b", "a").Value = "v";
			root.Get("c").Value = "w";
			Assert.Equal("<root><a:b>v</a:b><c>w</c></root>", root.ToString());
			Assert.Same(root["b", "a"], root.Get("b", "a"));
			// Get on the document leaves the document's own type unchanged.
			doc.Get("d", "p");
			Assert.Equal(XmlNodeType.Document, doc.Type);
		}

		[Fact]
		public void CollectionIndexersCreateWhatTheyAreAskedTo()
		{
			XmlNode root = new XmlDocument()["root"];
			// With false, Elements returns a detached node of type None, while Attributes still
			// adds the attribute, which is why e='' appears in the output.
			root.Elements["c", true].Value = "v";
			Assert.Equal(XmlNodeType.None, root.Elements["d", false].Type);
			Assert.Equal(XmlNodeType.Attribute, root.Attributes["e", false].Type);
			// An index past the end also yields a detached None node.
			Assert.Equal(XmlNodeType.None, root.Elements[5].Type);
			Assert.Equal("<root e=''><c>v</c></root>", root.ToString());
			Assert.True(root.Elements.Exists("c"));
			Assert.False(root.Elements.Exists("d"));
		}

		[Fact]
		public void IniXmlRestoresEachControlAndKeepsTheOthers()
		{
			Setup.Fresh();
			using (Form form = new Form { Name = "Probe", StartPosition = FormStartPosition.Manual })
			using (Button button = new Button { Name = "Other" })
			{
				button.SetBounds(1, 2, 30, 40);
				// Each control is saved under its own name, so writing the form keeps the button's
				// entry.
				IniXml.Write(button);
				form.SetBounds(10, 20, 300, 200);
				IniXml.Write(form);
			}
			using (Form form = new Form { Name = "Probe" })
			using (Button button = new Button { Name = "Other" })
			{
				IniXml.Read(form);
				IniXml.Read(button);
				Assert.Equal(new System.Drawing.Rectangle(10, 20, 300, 200), form.Bounds);
				Assert.Equal(new System.Drawing.Rectangle(1, 2, 30, 40), button.Bounds);

				// A maximized form keeps the bounds of its last normal window.
				form.WindowState = FormWindowState.Maximized;
				form.SetBounds(0, 0, 500, 400);
				IniXml.Write(form);
			}
			using (Form form = new Form { Name = "Probe" })
			{
				IniXml.Read(form);
				Assert.Equal(FormWindowState.Maximized, form.WindowState);
				XmlDocument doc = new XmlDocument();
				doc.LoadFromFile(TORVITRO.Application.Configuration);
				// The configuration file has a root named after the application title and one
				// element per control name.
				Assert.Equal(300, doc["ImageImport.test"]["Probe"]["Width"].GetInt());
			}
		}
	}
}
