using Xunit;

namespace Tests
{
	public class FileTests
	{
		[Fact]
		public void WriteASCIIReplacesALongerFileAndAppendASCIIAddsToIt()
		{
			// MainForm.run writes the header over an older file, then appends each row.
			string path = Setup.File("file.nc");
			System.IO.File.WriteAllText(path, "a much longer older text");
			Assert.True(TORVITRO.File.WriteASCII(path, "G90\r\n"));
			TORVITRO.File.AppendASCII(path, "M2");
			Assert.Equal("G90\r\nM2", System.IO.File.ReadAllText(path));
		}
	}
}
