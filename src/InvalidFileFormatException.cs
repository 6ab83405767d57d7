namespace TorleRix.Nasa.Sts.Schedule
{
	/// <summary>
	/// Thrown whenever an exception occurs when we open an NASA Excel Spreadsheet.
	///	Usually this is because we are trying to process a file that does not have
	///	the NASA Excel Spreadsheet Layout.
	/// </summary>
	public class InvalidFileFormatException : System.ApplicationException
	{
		/// <summary>
		/// The prefix text is read once when the class is first used, so every message starts with
		/// the same resource string.
		/// </summary>
		private static string invalidFileFormat = Properties.Resources.EXP_INVALID_FILE_FORMAT;
		
		/// <summary>
		/// The message is the prefix, a dash and the caller's detail, so an empty detail still
		/// yields the prefix and the dash.
		/// </summary>
		public InvalidFileFormatException(string auxMessage)
			: base(string.Format("{0} - {1}",invalidFileFormat, auxMessage))
		{
			this.Source = Properties.Resources.EXP_SOURCE;
		}
		
		public InvalidFileFormatException(string auxMessage, System.Exception inner)
			: base(string.Format("{0} - {1}", invalidFileFormat, auxMessage), inner)
		{
		}
	}
}
