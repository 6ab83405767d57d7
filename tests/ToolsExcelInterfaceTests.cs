/*
 * Checks that ToolsExcelInterface, built on an Office tools workbook over a new ApplicationClass,
 * reads a file as InteropExcelInterface does.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Xunit;

namespace TorleRix.Nasa.Sts.Schedule
{
	public class ToolsExcelInterfaceTests
	{
		[Fact]
		public void ToolsExcelInterfaceReadsTheWorkbookAsInteropExcelInterfaceDoes()
		{
			string path = TestWorkbook.Write(true);
			ToolsExcelInterface tools = new ToolsExcelInterface(new Microsoft.Office.Tools.Excel.Workbook(new ApplicationClass()));
			using (InteropExcelInterface interop = new InteropExcelInterface())
			{
				Array expected = interop.OpenExcelFile(path);
				Array printArea = tools.OpenExcelFile(path);
				// Both must yield equal print areas and format the time cell at (2, 5) alike.
				Assert.Equal(expected, printArea);
				Assert.Equal(interop.FormatTime(expected, 2, 5), tools.FormatTime(printArea, 2, 5));
				interop.Close();
			}
		}
	}
}
