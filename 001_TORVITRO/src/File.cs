namespace TORVITRO
{
	/// <summary>
	/// The file calls of the library and its programs: text in the system code page, and the
	/// System.IO.File calls that Trace.Log makes inside this namespace.
	/// </summary>
	public static class File
	{
		/// <summary>Writes text in the system code page over the file (All.WriteFileASCII).</summary>
		public static bool WriteASCII(string path, string text)
		{
			return All.WriteFileASCII(path, text);
		}

		/// <summary>Appends text in the system code page, the encoding of WriteASCII.</summary>
		public static void AppendASCII(string path, string text)
		{
			System.IO.File.AppendAllText(path, text, System.Text.Encoding.Default);
		}

		/// <summary>True when the file exists.</summary>
		public static bool Exists(string path)
		{
			return System.IO.File.Exists(path);
		}

		/// <summary>Deletes the file; a missing file is no error.</summary>
		public static void Delete(string path)
		{
			System.IO.File.Delete(path);
		}

		/// <summary>Moves the file to a new path.</summary>
		public static void Move(string source, string destination)
		{
			System.IO.File.Move(source, destination);
		}
	}
}
