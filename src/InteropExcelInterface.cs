using System;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace TorleRix.Nasa.Sts.Schedule
{
	/// <summary>
	/// Wraps one Excel application instance that opens a workbook read-only and hands back its
	/// print area as an array of cell values.
	/// </summary>
	class InteropExcelInterface : IDisposable
	{
		private const string CRLF = "\r\n";

		private bool disposed;

		private ApplicationClass m_InteropExcelApplication;
		private ApplicationClass InteropExcelApplication
		{
			get {
				if (m_InteropExcelApplication == null)
				{
					m_InteropExcelApplication = new ApplicationClass();
				}
				return m_InteropExcelApplication;
			}
			set {
				if (value == null)
				{
					m_InteropExcelApplication = null;
				}
				else
				{
					m_InteropExcelApplication = value;
				}
			}
		}

		private WorkbookClass m_InteropExcelWorkbook;
		private WorkbookClass InteropExcelWorkbook
		{
			get { return m_InteropExcelWorkbook; }
			set { 
				if (value == null)
				{
					m_InteropExcelWorkbook = null;
				}
				else
				{
					m_InteropExcelWorkbook = value;
				}
			}
		}

		private Sheets m_InteropExcelSheets;
		private Sheets InteropExcelSheets
		{
			get { return m_InteropExcelSheets; }
			set { 				
				if (value == null)
				{
					m_InteropExcelSheets = null;
				}
				else
				{
					m_InteropExcelSheets = value;
				}
			} 
		}

		private Worksheet m_InteropExcelWorksheet;
		private Worksheet InteropExcelWorksheet
		{
			get { return m_InteropExcelWorksheet; }
			set { 
				if (value == null)
				{
					m_InteropExcelWorksheet = null;
				}
				else
				{
					m_InteropExcelWorksheet = value;
				}
			}
		}

		private Range m_InteropExcelRange;
		private Range InteropExcelRange
		{
			get { return m_InteropExcelRange; }
			set { 				
				if (value == null)
				{
					m_InteropExcelRange = null;
				}
				else
				{
					m_InteropExcelRange= value;
				}
			} 
		}

		private bool m_SuccessfullyOpened;						// flag set to true when all excel commands succeed

		public bool SuccessfullyOpened
		{
			get { return m_SuccessfullyOpened; }
			set { m_SuccessfullyOpened = value; }
		}

		public InteropExcelInterface()
		{
			
			// init with NULL in case this is 2nd call to Open with an existing object
			InteropExcelRange = null;
			InteropExcelWorksheet = null;
			InteropExcelWorkbook = null;

			// init with a new object in case we are loading for the 1st time
			InteropExcelApplication = new ApplicationClass();
		}

		/// <summary>
		/// The finalizer calls the public Dispose, which runs the managed cleanup path and touches
		/// the clipboard setting even during finalization.
		/// </summary>
		~InteropExcelInterface()
		{
			Dispose();

		} // Destructor

		public void Close()
		{
			// The workbook is closed without saving, and alerts are turned off before Quit so no
			// prompt blocks the hidden instance.
			if (InteropExcelWorkbook != null)
				InteropExcelWorkbook.Close(false, Type.Missing, Type.Missing);
			if (InteropExcelApplication != null)
			{ 
				InteropExcelApplication.DisplayAlerts=false;
				InteropExcelApplication.Quit(); 
			}
		} // Close

		/// <summary>
		/// This public method is part of the Dipose design pattern used to clean up resources
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	
		/// <summary>
		/// This private method is part of the Dispose design pattern used to clean up resources
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// The disposed flag makes repeated calls do nothing, so Close must be called before
			// Dispose if Excel is to be shut down.
			if (!this.disposed)
			{
				if (disposing)
				{
					try
					{
						if (InteropExcelWorkbook != null)
						{
							try { InteropExcelWorkbook = null; }
							catch (COMException e)
							{
								if (Properties.Settings.Default.CopyExceptionsToClipboard)
								{
									System.Windows.Forms.Clipboard.SetText(e.Message + CRLF + e.StackTrace,
																			TextDataFormat.Text);
								} // if
								InteropExcelWorkbook = null; throw;
							} // catch
						} // if

						if (InteropExcelApplication != null)
						{
							try { InteropExcelApplication = null; }
							catch (COMException e)
							{
								if (Properties.Settings.Default.CopyExceptionsToClipboard)
								{
									System.Windows.Forms.Clipboard.SetText(e.Message + CRLF + e.StackTrace,
																			TextDataFormat.Text);
								} // if
								InteropExcelApplication = null; throw;
							}
							catch (InvalidComObjectException e)
							{
								// Only an invalid object error whose message and failing member
								// match the expected resources is swallowed; any other one is
								// rethrown.
								if (e.Message == Properties.Resources.EXP_INVALIDCOMOBJECTEXCEPTION_RCW)
								{
									// These are the expected exceptions that will occur with this method call
									string auxMessage = e.TargetSite.ToString();
									if (auxMessage != Properties.Resources.EXP_INVALIDCOMOBJECTEXCEPTION_INTEROPEXCEL_DISPLAYALERTS
										&& auxMessage != Properties.Resources.EXP_INVALIDCOMOBJECTEXCEPTION_INTEROPEXCEL_QUIT)
									{
										// We'll bail right now and report this un-expected exception anyway...
										throw;
									}

								}
								else
								{
									throw;
								}
							}
						} // if
					}
					finally
					{
						// Whatever happens above, all references are cleared so they no longer
						// hold the COM objects.
						InteropExcelRange = null;
						InteropExcelWorksheet = null;
						InteropExcelWorkbook = null;
						InteropExcelApplication = null;
					}
				} // if disposing
			} // if


			disposed = true;

		}  // Dispose

		public Array OpenExcelFile(string NasaTVScheduleFile)
		{
			Array printArea = null;
			SuccessfullyOpened = false;

			// With NO out of called method you MUST provide at least and empty of string.Empty in each place
			// where a call to Open file passes a Type.Missing...
			try
			{
				// Create MS Excel Application, Workbook, Worksheet, and Range objects
				// for writing out schedule table to spreadsheet.

				// The InteropExcelApplication getter creates a new instance of Excel if there is
				// not already one open.

				// Links are not updated and the file is opened read-only, so the source schedule
				// is never changed.
				InteropExcelWorkbook = (WorkbookClass)InteropExcelApplication.Workbooks.Open
							(NasaTVScheduleFile,
							false,				// UpdateLinks
							true,				// ReadOnly
							Type.Missing,		// Format
							Type.Missing,		// Password
							Type.Missing,		// Write Res Password
							Type.Missing,		// Ignore Read Only Recommended
							Type.Missing,		// Origin
							Type.Missing,		// Delimiter
							Type.Missing,		// Editable
							Type.Missing,		// Notify
							Type.Missing,		// Converter
							Type.Missing,		// Add To MRU
							Type.Missing,		// Local
							Type.Missing);		// Corrupt Load

				// Create and initialize references to the work sheet.

				InteropExcelSheets = InteropExcelWorkbook.Worksheets;
				// The 1st and only work sheet for our spreadsheets
				InteropExcelWorksheet = (Worksheet)InteropExcelSheets.get_Item(1);

				// Get the cell ranges for the first work sheet, 
				InteropExcelRange = InteropExcelWorksheet.get_Range(Properties.Resources.NASA_PRINT_AREA,
												   Type.Missing);
				// Value2 returns a one-based two-dimensional array of raw values, with dates and
				// times as doubles rather than DateTime.
				printArea = (Array)InteropExcelRange.Cells.Value2;
				InteropExcelApplication.Visible = false;
				// The flag is set only after every step has succeeded; on any exception it stays
				// false.
				SuccessfullyOpened = true;
				return printArea;

			}
			catch (COMException e)
			{
				/* the error handler will return an ErrorLevel (Errorlevel 11) here because
				 * we are dealing with an older release of excel, and the spread sheet is the
				 * NASA format-- See below for explanation of the special handling case
				 * 
				 * so we sould trap this exception and throw a specialized 
				 * Schedule Application Exception that allows the caller to process 
				 * this information, otherwise the pain of having to figure out this
				 * specialized excel error will have to be duplicated in every place
				 * we call here
				 * 
				 */
				if (e.TargetSite.Name == Properties.Resources.EXP_COMEXCEPTION_INTEROPEXCEL_OPENEXCELFILE_GETRANGE)
				{
					throw new InvalidFileFormatException(string.Format(Properties.Resources.INVALIDFILEFORMAT_NO_PRINT_AREA, NasaTVScheduleFile), e);
				}
				if (Properties.Settings.Default.CopyExceptionsToClipboard)
				{
					System.Windows.Forms.Clipboard.SetText(e.Message + CRLF + e.StackTrace,
															TextDataFormat.Text);
				}
				throw;
			} // catch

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
			string outTime = ""; // Initialized with this value in the event this is NOT a COM Excel File now
			// This is here to re-format the time area into a string
			// with no second granularity for presentation purposes
			// this would be the same as putting this into excel
			// and copying out to have the paste special choice of -text or
			// Formatted Text)
			if (InteropExcelApplication != null)
			{
				// Excel's own TEXT function produces the display string, so the output matches
				// what the sheet shows, at minute precision with AM or PM.
				outTime = InteropExcelApplication.WorksheetFunction.Text(printArea.GetValue(row, column),
																		"HH:MM AM/PM");
			}
			return outTime;
		} // FormatTime

	} // InteropExcelInterface
}
