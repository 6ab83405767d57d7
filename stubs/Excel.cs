// Stand-in for Microsoft Excel, a host program that these machines lack (Mono has no COM).
// It reads real .xls and .xlsx files through NPOI and holds only the members that src/ calls.
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
	// Excel's application as the Office tools hand it on
	public interface Application
	{
		Workbooks Workbooks { get; }
		WorkbookClass ActiveWorkbook { get; }
		WorksheetFunction WorksheetFunction { get; }
	} // Application

	public class ApplicationClass : Application
	{
		private Workbooks m_Workbooks;
		public Workbooks Workbooks
		{
			get { return m_Workbooks; }
		}

		private bool m_Visible;
		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		private bool m_DisplayAlerts = true;
		public bool DisplayAlerts
		{
			get { return m_DisplayAlerts; }
			set { m_DisplayAlerts = value; }
		}

		// The workbook that Workbooks.Open opened last
		private WorkbookClass m_ActiveWorkbook;
		public WorkbookClass ActiveWorkbook
		{
			get { return m_ActiveWorkbook; }
			internal set { m_ActiveWorkbook = value; }
		}

		public WorksheetFunction WorksheetFunction
		{
			get { return new WorksheetFunction(); }
		}

		public ApplicationClass()
		{
			m_Workbooks = new Workbooks(this);
		} // Constructor

		public void Quit()
		{
		} // Quit
	} // ApplicationClass

	public class Workbooks
	{
		private ApplicationClass m_Application;

		internal Workbooks(ApplicationClass application)
		{
			m_Application = application;
		} // Constructor

		/// <summary>
		/// Opens the file read-only; the other arguments of Excel's Open are taken and not used.
		/// </summary>
		public WorkbookClass Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
			object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin,
			object Delimiter, object Editable, object Notify, object Converter, object AddToMru,
			object Local, object CorruptLoad)
		{
			try
			{
				using (FileStream stream = new FileStream(Filename, FileMode.Open, FileAccess.Read))
				{
					m_Application.ActiveWorkbook = new WorkbookClass(WorkbookFactory.Create(stream));
					return m_Application.ActiveWorkbook;
				}
			}
			catch (Exception e)
			{
				throw new COMException(e.Message, e);
			}
		} // Open
	} // Workbooks

	public class WorkbookClass
	{
		private IWorkbook m_Workbook;

		public Sheets Worksheets
		{
			get { return new Sheets(m_Workbook); }
		}

		internal WorkbookClass(IWorkbook workbook)
		{
			m_Workbook = workbook;
		} // Constructor

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			m_Workbook.Close();
		} // Close
	} // WorkbookClass

	public class Sheets
	{
		private IWorkbook m_Workbook;

		internal Sheets(IWorkbook workbook)
		{
			m_Workbook = workbook;
		} // Constructor

		// Excel counts its sheets from 1
		public object get_Item(object Index)
		{
			return new Worksheet(m_Workbook, Convert.ToInt32(Index) - 1);
		} // get_Item
	} // Sheets

	public class Worksheet
	{
		private const string PRINT_AREA = "Print_Area";
		// An A1-style cell or area address, with or without its sheet
		private static readonly Regex rgxAddress = new Regex(@"^([^!]+!)?\$?[A-Z]{1,3}\$?\d+(:\$?[A-Z]{1,3}\$?\d+)?$", RegexOptions.IgnoreCase);

		private IWorkbook m_Workbook;
		private int m_Index;

		internal Worksheet(IWorkbook workbook, int index)
		{
			m_Workbook = workbook;
			m_Index = index;
		} // Constructor

		/// <summary>
		/// Cell1 is an A1-style address or a defined name, Print_Area being the sheet's print area;
		/// as in Excel, anything else throws from get_Range itself.
		/// </summary>
		public Range get_Range(object Cell1, object Cell2)
		{
			string address = Cell2 is string ? Cell1 + ":" + Cell2 : Cell1 as string;
			IName name = address == null ? null : m_Workbook.GetName(address);
			if (string.Equals(address, PRINT_AREA, StringComparison.OrdinalIgnoreCase))
				address = m_Workbook.GetPrintArea(m_Index);
			else if (name != null)
				address = name.RefersToFormula;
			if (address == null || !rgxAddress.IsMatch(address))
				throw new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
			return new Range(m_Workbook.GetSheetAt(m_Index), new AreaReference(address));
		} // get_Range
	} // Worksheet

	public class Range
	{
		private ISheet m_Sheet;
		private AreaReference m_Area;

		public Range Cells
		{
			get { return this; }
		}

		/// <summary>
		/// One cell gives its value alone, several a 1-based array: text as string; numbers,
		/// dates and times as double; empty cells null.
		/// </summary>
		public object Value2
		{
			get {
				CellReference first = m_Area.FirstCell;
				if (m_Area.IsSingleCell) return CellValue(first.Row, first.Col);
				int rows = m_Area.LastCell.Row - first.Row + 1;
				int columns = m_Area.LastCell.Col - first.Col + 1;
				Array values = Array.CreateInstance(typeof(object), new int[] { rows, columns }, new int[] { 1, 1 });
				for (int row = 1; row <= rows; row++)
					for (int column = 1; column <= columns; column++)
						values.SetValue(CellValue(first.Row + row - 1, first.Col + column - 1), row, column);
				return values;
			}
		}

		internal Range(ISheet sheet, AreaReference area)
		{
			m_Sheet = sheet;
			m_Area = area;
		} // Constructor

		private object CellValue(int row, int column)
		{
			IRow sheetRow = m_Sheet.GetRow(row);
			ICell cell = sheetRow == null ? null : sheetRow.GetCell(column);
			if (cell == null) return null;
			CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
			switch (type)
			{
				case CellType.Numeric: return cell.NumericCellValue;
				case CellType.String: return cell.StringCellValue;
				case CellType.Boolean: return cell.BooleanCellValue;
				default: return null;
			}
		} // CellValue
	} // Range

	public class WorksheetFunction
	{
		/// <summary>
		/// Excel's TEXT: a number formatted with an Excel number format, text as it is.
		/// </summary>
		public string Text(object Arg1, string Arg2)
		{
			if (!(Arg1 is double)) return Convert.ToString(Arg1, CultureInfo.InvariantCulture);
			return new DataFormatter(CultureInfo.InvariantCulture).FormatRawCellContents((double)Arg1, -1, Arg2);
		} // Text
	} // WorksheetFunction
}
