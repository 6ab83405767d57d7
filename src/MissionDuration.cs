/*
 * Turns a mission-day text cell and the Excel time-of-day number in the cell to its right into one
 * TimeSpan, and formats it as days/hours:minutes. Set reads both cells; Get formats whatever Set
 * last stored.
 */
using System;
using System.Text.RegularExpressions;

namespace TorleRix.Nasa.Sts.Schedule
{
	class MissionDuration
	{
		private TimeSpan time;
		
		Regex crgxMissionDay;
		/// <summary>
		/// Builds the compiled regex on first read; assigning null lets the next read rebuild it.
		/// </summary>
		private Regex rgxMissionDay
		{
			get {
				if (crgxMissionDay == null)
				{
					crgxMissionDay = new Regex(Properties.Resources.RGX_MISSIONDAY, RegexOptions.Compiled);
				}
				return crgxMissionDay;
			}
			set {
				if (value == null) crgxMissionDay = null;
                else
                {
                    crgxMissionDay = value;
                }
			}
		}
		
		public MissionDuration()
		{
			// TimeSpan.MinValue stays in place until Set finds both cells with the expected types.
			time = TimeSpan.MinValue;
		} // Mission Duration

		~MissionDuration()
		{
			ReleaseResources();
		} // ~Mission Duration
		
		private void ReleaseResources()
		{
			this.rgxMissionDay = null;
		} // ReleaseResources
		
		public string Get()
		{
			return string.Format("{0:00}/{1:00}:{2:00}", time.Days, time.Hours, time.Minutes);
		} // Get

		public void Set(System.Array Schedule, int row, int column)
		{
			object missionDuration = Schedule.GetValue(row, column);
			// The full type name is compared with a resource string, so any other type or null
			// leaves time unchanged.
			if (missionDuration != null && missionDuration.GetType().ToString() == Properties.Resources.SYSTEM_DOUBLE)
			{
				// The stored double holds the time of day in excel time format;
				// the column before it holds the mission day
				object missionDay = Schedule.GetValue(row, column - 1);
				if (missionDay != null && missionDay.GetType().ToString() == Properties.Resources.SYSTEM_STRING)
				{
					// Only the fraction of the day is kept, so 1.75 gives 18:00. If the day group
					// then fails to match, time keeps just this time of day.
					time = System.DateTime.FromOADate((double)missionDuration).TimeOfDay;
					// parse the mission day field here....
					Match m = rgxMissionDay.Match(missionDay.ToString());
					GroupCollection gc = m.Groups;
					if (gc[Properties.Resources.IX_DAY].Success)
					{
						int iDay = Convert.ToInt32(gc[Properties.Resources.IX_DAY].ToString());
						TimeSpan aday = new TimeSpan(TimeSpan.TicksPerDay);
						// Adds one day per pass, so iDay 3 adds three days; zero or negative adds
						// none.
						for (int i = 1; i <= iDay; i++)
						{
							time = time.Add(aday);
						}
					}
				}
			}
		} // Set
		
	} // MissionDuration
}
