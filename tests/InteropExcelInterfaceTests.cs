/*
 * Tests InteropExcelInterface and Program.Main against a small workbook from TestWorkbook. They
 * cover the full command-line run, the array the print area yields, the error for a workbook
 * without a print area, and how a time of day is formatted. Each test writes its own temporary
 * file and closes the interface.
 */
using System;
using System.IO;
using Xunit;

namespace TorleRix.Nasa.Sts.Schedule
{
	public class InteropExcelInterfaceTests
	{
		[Fact]
		public void TheStartPrintsEachRowOfThePrintArea()
		{
			string path = TestWorkbook.Write(true);
			// Main writes to Console.Out, so the StringWriter captures its lines, and the finally
			// restores the console even when an assertion fails.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				Assert.Equal(0, Program.Main(new string[] { path }));
				// Without exactly one argument Main returns 2 and writes only to Console.Error, so
				// the captured output holds just the first run.
				Assert.Equal(2, Program.Main(new string[0]));
			}
			finally
			{
				Console.SetOut(console);
			}
			string[] lines = output.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal("ORBIT\tSUBJECT\tMISSION DAY\tMET\tTIME", lines[0]);
			// MET 0.25 follows text, so it becomes a mission time: day 3 plus 0.25 × 24 = 6 hours
			// gives 03/06:00; TIME 0.5625 follows a number, so it becomes 13.5 hours, shown as
			// 01:30 PM.
			Assert.Equal("33\tCrew news conference\tMD 3WAKEUP\t03/06:00\t01:30 PM", lines[1]);
		}

		[Fact]
		public void OpenExcelFileReturnsThePrintAreaFromOne()
		{
			using (InteropExcelInterface excel = new InteropExcelInterface())
			{
				Array printArea = excel.OpenExcelFile(TestWorkbook.Write(true));
				excel.Close();
				Assert.True(excel.SuccessfullyOpened);
				// The print area keeps 1-based bounds, so its two rows and five columns end at (2,
				// 5).
				Assert.Equal(new int[] { 1, 1 }, new int[] { printArea.GetLowerBound(0), printArea.GetLowerBound(1) });
				Assert.Equal(new int[] { 2, 5 }, new int[] { printArea.GetUpperBound(0), printArea.GetUpperBound(1) });
				Assert.Equal("SUBJECT", printArea.GetValue(1, 2));
				Assert.Equal(33.0, printArea.GetValue(2, 1));
				Assert.Equal(0.5625, printArea.GetValue(2, 5));
			}
		}

		[Fact]
		public void AWorkbookWithoutAPrintAreaIsAnInvalidFileFormat()
		{
			using (InteropExcelInterface excel = new InteropExcelInterface())
			{
				InvalidFileFormatException e = Assert.Throws<InvalidFileFormatException>(
					() => excel.OpenExcelFile(TestWorkbook.Write(false)));
				excel.Close();
				// The message joins the two resource strings with " - ".
				Assert.Equal(Properties.Resources.EXP_INVALID_FILE_FORMAT + " - " + Properties.Resources.INVALIDFILEFORMAT_NO_PRINT_AREA, e.Message);
				Assert.False(excel.SuccessfullyOpened);
			}
		}

		[Fact]
		public void FormatTimeShowsATimeCellAsExcelDoes()
		{
			using (InteropExcelInterface excel = new InteropExcelInterface())
			{
				Array printArea = excel.OpenExcelFile(TestWorkbook.Write(true));
				Assert.Equal("01:30 PM", excel.FormatTime(printArea, 2, 5));
				excel.Close();
			}
		}
	}
}
