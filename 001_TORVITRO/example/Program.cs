using System;
using TORVITRO;
using TORVITRO.Collections;
using TORVITRO.Xml;

namespace Example
{
	/// <summary>
	/// TORVITRO at work: a settings document written and read back, a keyed list of strings and
	/// value conversions.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "torvitro-example.xml");

			// The name indexers create the elements they don't find.
			XmlDocument doc = new XmlDocument();
			XmlNode options = doc["Example"]["Options"];
			options["Width"].Value = 80.5;
			options["Unit"].Value = "mm";
			options["Engrave"].Value = true;
			doc.SaveToFile(path);
			Console.WriteLine(System.IO.File.ReadAllText(path));

			XmlDocument read = new XmlDocument();
			read.LoadFromFile(path);
			options = read["Example"]["Options"];
			Console.WriteLine("Width: " + options["Width"].GetFloat() + " " + options["Unit"].GetString());
			Console.WriteLine("Engrave: " + options["Engrave"].GetBool(false));
			Console.WriteLine("Depth (missing): " + options["Depth"].GetString("2"));

			KeyStringList labels = new KeyStringList();
			labels["RUN"] = "Run";
			labels["EXIT"] = "Exit";
			labels["OPEN"] = "Open";
			labels.SortKeys();
			Console.WriteLine("Sorted keys: " + string.Join(", ", labels.Keys) + "; OPEN is " + labels["OPEN"]);

			Console.WriteLine("Float(\"1.5\"): " + All.Float("1.5") + "; Int(\"x\", 7): " + All.Int("x", 7) + "; Bool(\"TRUE\"): " + All.Bool("TRUE"));
			Console.WriteLine("Split(\"a,,b\", \",\"): " + string.Join("|", All.Split("a,,b", ",")));
		}
	}
}
