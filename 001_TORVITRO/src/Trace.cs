/*
 * Static trace helpers. Log appends a timestamped, tab-separated line to a file named after the
 * application title in the application path. The Line, LineFeed, Array and If methods pass their
 * values on to All's trace methods.
 */
namespace TORVITRO
{
	using System;
	using System.IO;
	using System.Diagnostics;
	using System.Collections;

	public class Trace
	{
		public Trace()
		{
		}

		/// <summary>save error to file</summary>
		public static void Log(params object[] values)
		{
			String error = DateTime.Now.ToString("HH:mm:ss : ");

			String path = Application.Path + "\\" + Application.Title + ".log";
			System.IO.FileInfo fi = new FileInfo(path);
			try
			{
				// Past 1024000 bytes the log is moved to a .baklog file, replacing any earlier
				// one. Errors here are ignored, including a log file that does not exist yet.
				if(fi.Length > 1024000)
				{
					if(File.Exists(Application.Path + "\\" + Application.Title + ".baklog")) File.Delete(Application.Path + "\\" + Application.Title + ".baklog");
					File.Move(path, Application.Path + "\\" + Application.Title + ".baklog");
				}
			} catch {}

			foreach(object v in values)
			{
				// Null values are skipped, so Log("a", null, 3) writes "a\t3\t" after the time.
				if(v != null) error += v.ToString() + "\t";
			}
			error += "\r\n";
			System.IO.File.AppendAllText(path, error);
		}

		public static void Line(object value)
		{
			All.Trace(value);
        }

		public static void Line(IList value)
		{
			All.Trace(value);
		}

		public static void LineFeed(IList value)
		{
			All.TraceLN(value);
		}

		public static void Array(object values)
		{
			All.TraceNotLN(values);
		}

		public static void Line(params object[] values)
		{
			All.Trace(values);
        }

		public static void If(bool condition, object value)
		{
			All.TraceIf(condition, value);
        }

		public static void If(bool condition, params object[] values)
		{
			All.TraceIf(condition, values);
        }
    }
}
