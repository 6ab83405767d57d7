/*
 * Checks that MissionDuration.Set reads the mission day from the cell left of a time and adds it,
 * leaving the duration unset when either cell has the wrong type.
 */
using System;
using Xunit;

namespace TorleRix.Nasa.Sts.Schedule
{
	public class MissionDurationTests
	{
		/// <summary>
		/// Text without a day number counts as day 00, and 0.25 of a day is 06:00.
		/// </summary>
		[Theory]
		[InlineData("MD 3WAKEUP", 0.25, "03/06:00")]
		[InlineData("CREW WAKEUP", 0.25, "00/06:00")]
		[InlineData("MD 3WAKEUP", "06:00", null)]
		[InlineData(3.0, 0.25, null)]
		public void SetAddsTheMissionDayToTheTimeOfDay(object missionDay, object time, string expected)
		{
			Array schedule = Array.CreateInstance(typeof(object), new int[] { 1, 2 }, new int[] { 1, 1 });
			schedule.SetValue(missionDay, 1, 1);
			schedule.SetValue(time, 1, 2);
			MissionDuration duration = new MissionDuration();
			duration.Set(schedule, 1, 2);
			// null: the duration stays unset
			Assert.Equal(expected ?? new MissionDuration().Get(), duration.Get());
		}
	}
}
