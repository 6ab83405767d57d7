using System;

namespace TorleRix.Nasa.Sts.Schedule
{
	public enum ScheduleType
	{
		empty,
		columnHeading,
		dateHeading,
		flightDayHeading,
		scheduleEntry,
		definitionOfTerms,
		error
	};

	/// <summary>
	/// Data member type that will be included in generic list NasaStsTvSchedule
	/// </summary>
	public class NasaStsTVScheduleEntry	
	{
		/// <value>Specifies whether this Schedule Entry is a column heading, etc.</value>
		private ScheduleType typeEntry;
		public ScheduleType TypeEntry
		{
			get { return typeEntry; }
			private set { typeEntry = value; }
		}

		/// <value>The instant in time that this Schedule Entry is to begin</value>
		private DateTime beginDate;
		public DateTime BeginDate
		{
			get { return beginDate; }
			private set { beginDate = value; }
		}

		/// <value>The instant in time that this Schedule Entry is to end</value>
		private DateTime endDate;
		public DateTime EndDate
		{
			get { return endDate;}
			private set { endDate = value;}
		}

		/// <value>The subject for the entry</value>
		private string subject;
		public string Subject
		{
			get { return subject; }
			private set
			{
				// Text fields are trimmed on entry, and null is kept as null rather than turned
				// into an empty string.
				if (value != null) subject = value.Trim();
                else subject = null;
			}
		}

		/// <value>The current orbit or if empty, TBD (not yet determined)</value>
		private double orbit;
		public double Orbit
		{
			get { return orbit; }
			private set { orbit = value; }
		}

		/// <value>The site for the entry</value>
		private string site;
		public string Site
		{
			get { return site;}
			private set
			{
				if (value != null)
				{
					// An empty site becomes an empty string without trimming, while a site of only
					// blanks trims down to an empty string as well.
					if (value.Length > 0)
					{
						site = value.Trim();
					}
					else
					{
						site = "";
					}
				}
                else site = null;
			}
		}

		/// <value>should correspond to a MET Event that uses a Flight Day and Duration</value>
		private string flightDay;
		public string FlightDay
		{
			get { return flightDay; }
			private set
			{
				if (value != null) flightDay = value.Trim();
                else flightDay = null;
			}
		}

		/// <summary>
		/// Indicates that this Schedule Entry was revised...
		/// </summary>
		/// <returns></returns>
		public bool Revised()
		{
			// Returns the same flag as Changed.
			return changed;
		}

		/// <value>Indicates that this Schedule Entry was revised...</value>
		private bool changed;
		public bool Changed
		{
			get { return changed; }
			private set { changed = value; }
		}


		/// <summary>
		/// All properties have private setters, so an entry cannot change after construction; the
		/// entry type tells a reader which of the other fields are meaningful for the row.
		/// </summary>
		public NasaStsTVScheduleEntry(DateTime entryBeginDateTime,
									  DateTime entryEndDateTime,
									  bool entryRevised,
									  string entrySubject,
									  double entryOrbit,
									  string entrySite,
									  string entryFlightDay,
									  ScheduleType type)
		{
			this.BeginDate = entryBeginDateTime;
			this.EndDate = entryEndDateTime;
			this.Subject = entrySubject;
			this.Orbit = entryOrbit;
			this.Site = entrySite;
			this.FlightDay = entryFlightDay;
			this.Changed = entryRevised;
			this.TypeEntry = type;
		}

	}
}
