using System;
using System.Windows.Forms;

namespace ImageImport
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// TORVITRO cuts its paths at the last backslash; under Mono the executable path has
			// slashes. On Windows this changes nothing.
			TORVITRO.Application.FullPath = System.Windows.Forms.Application.ExecutablePath.Replace('/', '\\');
			System.Windows.Forms.Application.Run(new MainForm());
		}
	}
}
