using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Tools.Excel;

namespace TorleRix.Nasa.Sts.Schedule
{
	/// <summary>
	/// The Tools counterpart opens the file through an existing workbook object and formats times
	/// through its host application.
	/// </summary>
	class ToolsExcelInterface
	{
		private const string CRLF = "\r\n";

		private Workbook m_ToolsExcelWorkbook;
		private Workbook ToolsExcelWorkbook
		{
			get { return m_ToolsExcelWorkbook; }
			set { 
				if (value == null)
				{
					m_ToolsExcelWorkbook = null;
				}
				else
				{
					m_ToolsExcelWorkbook = value;
				}
			}
		}

		private Worksheet m_ToolsExcelWorksheet;
		private Worksheet ToolsExcelWorksheet
		{
			get { return m_ToolsExcelWorksheet; }
			set {
				if (value == null)
				{
					m_ToolsExcelWorksheet = null;
				}
				else
				{
					m_ToolsExcelWorksheet = value;
				}
			}
		}

		private NamedRange m_ToolsExcelNamedRange;
		private NamedRange ToolsExcelNamedRange
		{
			get { return m_ToolsExcelNamedRange; }
			set {
				if (value == null)
				{
					m_ToolsExcelNamedRange = null;
				}
				else
				{
					m_ToolsExcelNamedRange = value;
				}
			}	
		}


		private bool m_SuccessfullyOpened;						// flag set to true when all excel commands succeed

		public bool SuccessfullyOpened
		{
			get { return m_SuccessfullyOpened; }
			set { m_SuccessfullyOpened = value; }
		}


		public ToolsExcelInterface(Workbook workbook)
		{
			ToolsExcelWorkbook = workbook;
			ToolsExcelWorksheet = null;
			ToolsExcelNamedRange = null;
		} // Constructor

		~ToolsExcelInterface()
		{
			ToolsExcelWorkbook = null;
			ToolsExcelWorksheet = null;
			ToolsExcelNamedRange = null;
		} // Destructor
		
		public Array OpenExcelFile(string NasaTVScheduleFile)
		{
			Array printArea = null;
			try
			{
				this.ToolsExcelWorkbook.OpenLinks(NasaTVScheduleFile,true, System.Type.Missing);	
				printArea = (Array)((Microsoft.Office.Interop.Excel.Worksheet)ToolsExcelWorkbook.Application.ActiveWorkbook.Worksheets.get_Item(1))
					.get_Range(Properties.Resources.NASA_PRINT_AREA, System.Type.Missing).Cells.Value2;
			}
			catch (COMException e)
			{
				if (Properties.Settings.Default.CopyExceptionsToClipboard)
				{
					System.Windows.Forms.Clipboard.SetText(e.Message + CRLF + e.StackTrace);
				}
				throw;
			}
			return printArea;
		} // OpenExcelFile

		
		/// <summary>
		/// Generate a text output of the dates from the spreadsheet
		/// that were formatted without the date part according to Excel
		/// to be on the safe side, this would be the same as putting this into excel
		/// and copying out to have the paste special choice of -text or
		/// Formatted Text)
		/// </summary>
		/// <param name="printArea"></param>
		/// <param name="row"></param>
		/// <param name="column"></param>
		/// <returns></returns>
		public string FormatTime(Array printArea, int row, int column)
		{
			string outTime =""; // Initialized with this value in the event this is NOT a COM Excel File now
			// This is here to re-format the time area into a string
			// with no second granularity for presentation purposes
			// this would be the same as putting this into excel
			// and copying out to have the paste special choice of -text or
			// Formatted Text)
			if (this.ToolsExcelWorkbook != null)
			{
				// TEXT is reached through the workbook's Application, the interop interface that
				// the Office tools hand back.
				outTime = ToolsExcelWorkbook.Application.WorksheetFunction.Text(printArea.GetValue(row, column),"HH:MM AM/PM");
			}
			return outTime;

		} // FormatTime

	} // ToolsExcelInterface
}
