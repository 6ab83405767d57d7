using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace TorleRix.Nasa.Sts.Schedule
{
	/// <summary>
	/// Writes a small schedule workbook with NPOI: a header row, then one row with an orbit, a
	/// subject, a mission day, a time and a time of day.
	/// </summary>
	static class TestWorkbook
	{
		internal static string Write(bool withPrintArea)
		{
			object[][] rows = {
				new object[] { "ORBIT", "SUBJECT", "MISSION DAY", "MET", "TIME" },
				new object[] { 33.0, "Crew news conference", "MD 3WAKEUP", 0.25, 0.5625 } };
			HSSFWorkbook workbook = new HSSFWorkbook();
			ISheet sheet = workbook.CreateSheet("MPCM");
			for (int row = 0; row < rows.Length; row++)
			{
				IRow sheetRow = sheet.CreateRow(row);
				for (int column = 0; column < rows[row].Length; column++)
				{
					object value = rows[row][column];
					if (value is double) sheetRow.CreateCell(column).SetCellValue((double)value);
					else sheetRow.CreateCell(column).SetCellValue((string)value);
				}
			}
			if (withPrintArea) workbook.SetPrintArea(0, "$A$1:$E$2");
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xls");
			using (FileStream stream = File.Create(path))
			{
				workbook.Write(stream);
			}
			return path;
		} // Write
	} // TestWorkbook
}
