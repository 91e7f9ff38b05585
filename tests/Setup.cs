using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

// Forms and TORVITRO.Application's cached paths are shared: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// One temporary folder for the whole run, set as TORVITRO.Application.FullPath the way
	/// Program.Main sets it (backslashes; MONO_IOMAP=all maps them), with a copy of countries.xml.
	/// </summary>
	static class Setup
	{
		public static readonly string Dir = Path.Combine(Path.GetTempPath(), "ImageImportTests" + Guid.NewGuid().ToString("N"));

		static Setup()
		{
			Directory.CreateDirectory(Dir);
			System.IO.File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "countries.xml"), Path.Combine(Dir, "countries.xml"));
			TORVITRO.Application.FullPath = Path.Combine(Dir, "ImageImport.test.exe").Replace('/', '\\');
		}

		/// <summary>A file in the folder.</summary>
		public static string File(string name) { return Path.Combine(Dir, name); }

		/// <summary>Deletes the settings file, for a first start.</summary>
		public static void Fresh() { System.IO.File.Delete(File("ImageImport.test.xml")); }

		/// <summary>Saves a 96 dpi PNG whose pixel (x, y) is the gray level that gray gives.</summary>
		public static string Image(string name, int width, int height, Func<int, int, int> gray)
		{
			using (Bitmap b = new Bitmap(width, height))
			{
				for (int y = 0; y < height; y++)
					for (int x = 0; x < width; x++)
						b.SetPixel(x, y, Color.FromArgb(gray(x, y), gray(x, y), gray(x, y)));
				b.SetResolution(96, 96);
				b.Save(File(name), System.Drawing.Imaging.ImageFormat.Png);
			}
			return File(name);
		}
	}

	/// <summary>Drives MainForm as a user does.</summary>
	static class Ui
	{
		/// <summary>
		/// Answers the dialogs and message boxes that the next call opens, one action each, in
		/// order, from a timer that runs inside their modal loops. An action is repeated until
		/// its dialog has closed. Dispose the timer once the call returns.
		/// </summary>
		public static IDisposable Answer(params Action<Form>[] acts)
		{
			Queue<Action<Form>> queue = new Queue<Action<Form>>(acts);
			Form current = null;
			System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 100 };
			t.Tick += (s, e) =>
			{
				Form open = null;
				foreach (Form f in Application.OpenForms)
					if (!(f is ImageImport.MainForm) && f.Visible) open = f;
				if (current != null && open != current)
				{
					queue.Dequeue();
					current = null;
				}
				// A dialog is left alone on the tick that first sees it, while it fills its views.
				if (open != null && queue.Count > 0 && open == current) queue.Peek()(open);
				if (open != null) current = open;
			};
			t.Start();
			return t;
		}

		/// <summary>Types a path into a file dialog and clicks Open or Save.</summary>
		public static Action<Form> Choose(string path)
		{
			return d =>
			{
				foreach (Control c in d.Controls)
					if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList) c.Text = path;
				Click(d, "Open", "Save");
			};
		}

		/// <summary>Clicks the dialog's button that bears one of the texts.</summary>
		public static void Click(Form d, params string[] texts)
		{
			foreach (Control c in d.Controls)
				if (c is Button && Array.IndexOf(texts, c.Text) > -1) { ((Button)c).PerformClick(); return; }
		}

		public static T Get<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>Starts MainForm: its Load restores the settings.</summary>
		public static ImageImport.MainForm Start()
		{
			ImageImport.MainForm form = new ImageImport.MainForm();
			form.Show();
			return form;
		}

		public static void Open(Form form, string path)
		{
			using (Answer(Choose(path)))
				Get<Button>(form, "btnOpen").PerformClick();
		}

		/// <summary>Presses Enter in a text box through its KeyDown handler.</summary>
		public static void Enter(Form form, string box, string text)
		{
			Get<TextBox>(form, box).Text = text;
			string handler = "T" + box.Substring(1) + "KeyDown";
			typeof(ImageImport.MainForm).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(form, new object[] { form, new KeyEventArgs(Keys.Return) });
		}

		/// <summary>Clicks Run, saves to a new file and returns its lines.</summary>
		public static string[] Run(Form form, string name)
		{
			using (Answer(Choose(Setup.File(name))))
				Get<Button>(form, "btnRun").PerformClick();
			return System.IO.File.ReadAllText(Setup.File(name)).Split(new[] { "\r\n" }, StringSplitOptions.None);
		}
	}

	/// <summary>Collects what System.Diagnostics.Trace writes while it is in use.</summary>
	class Captured : System.Diagnostics.TraceListener
	{
		public readonly System.Text.StringBuilder Text = new System.Text.StringBuilder();

		public Captured() { System.Diagnostics.Trace.Listeners.Add(this); }

		public override void Write(string message) { Text.Append(message); }

		public override void WriteLine(string message) { Text.Append(message + "\n"); }

		protected override void Dispose(bool disposing) { System.Diagnostics.Trace.Listeners.Remove(this); }
	}
}
