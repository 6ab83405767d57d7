using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace TorleRix.Nasa.Sts.Schedule
{
	/// <summary>
	/// Opens the schedule workbook named on the command line and prints its print area, one line
	/// per row with the cells separated by tabs.
	/// </summary>
	static class Program
	{
		[STAThread]
		internal static int Main(string[] args)
		{
			if (args.Length != 1)
			{
				Console.Error.WriteLine("Usage: NasaStsTVSchedule WORKBOOK");
				return 2;
			}
			using (InteropExcelInterface excel = new InteropExcelInterface())
			{
				try
				{
					Array printArea = excel.OpenExcelFile(Path.GetFullPath(args[0]));
					for (int row = printArea.GetLowerBound(0); row <= printArea.GetUpperBound(0); row++)
					{
						string[] cells = new string[printArea.GetLength(1)];
						for (int column = printArea.GetLowerBound(1); column <= printArea.GetUpperBound(1); column++)
						{
							cells[column - printArea.GetLowerBound(1)] = FormatCell(excel, printArea, row, column);
						}
						Console.WriteLine(string.Join("\t", cells));
					}
				}
				catch (Exception e) when (e is InvalidFileFormatException || e is COMException)
				{
					Console.Error.WriteLine(e.Message);
					return 1;
				}
				finally
				{
					excel.Close();
				}
			}
			return 0;
		} // Main

		/// <summary>
		/// A number after a text cell is a mission time, any other number below 1 a time of day.
		/// </summary>
		private static string FormatCell(InteropExcelInterface excel, Array printArea, int row, int column)
		{
			object value = printArea.GetValue(row, column);
			if (value is double && column > printArea.GetLowerBound(1) && printArea.GetValue(row, column - 1) is string)
			{
				MissionDuration duration = new MissionDuration();
				duration.Set(printArea, row, column);
				return duration.Get();
			}
			if (value is double && (double)value < 1)
			{
				return excel.FormatTime(printArea, row, column);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		} // FormatCell
	} // Program
}
