/*
 * Checks that NasaStsTVScheduleEntry trims its subject and flight day, turns a blank site into an
 * empty string, and reports itself revised.
 */
using System;
using Xunit;

namespace TorleRix.Nasa.Sts.Schedule
{
	public class NasaStsTVScheduleEntryTests
	{
		[Fact]
		public void TheEntryTrimsItsTextAndIsRevisedWhenChanged()
		{
			NasaStsTVScheduleEntry entry = new NasaStsTVScheduleEntry(DateTime.Today, DateTime.Today, true,
				"  Crew news conference ", 33, "   ", " FD 3 ", ScheduleType.scheduleEntry);
			Assert.Equal("Crew news conference", entry.Subject);
			Assert.Equal("FD 3", entry.FlightDay);
			Assert.Equal("", entry.Site);
			Assert.True(entry.Revised());
		}
	}
}
