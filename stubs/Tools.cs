// Stand-in for the Office tools runtime for Excel (VSTO), which lives inside Excel, a host program
// that these machines lack. It works through the Excel stand-in and holds only the members that
// src/ calls.

namespace Microsoft.Office.Tools.Excel
{
	public class Workbook
	{
		private Microsoft.Office.Interop.Excel.Application m_Application;
		public Microsoft.Office.Interop.Excel.Application Application
		{
			get { return m_Application; }
		}

		public Workbook(Microsoft.Office.Interop.Excel.Application application)
		{
			m_Application = application;
		} // Constructor

		// The stand-in for Excel never writes a file, so every workbook opens read-only
		public void OpenLinks(string Name, object ReadOnly, object Type)
		{
			m_Application.Workbooks.Open(Name, System.Type.Missing, ReadOnly, System.Type.Missing,
				System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
				System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing,
				System.Type.Missing, System.Type.Missing, System.Type.Missing);
		} // OpenLinks
	} // Workbook

	public class Worksheet
	{
	} // Worksheet

	public class NamedRange
	{
	} // NamedRange
}
