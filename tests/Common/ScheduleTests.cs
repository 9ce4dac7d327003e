/*
 * Checks the recurrence rules of the scheduling classes by asking schedules for their events in a
 * time window and comparing the event times as yyyy-MM-dd HH:mm strings. Most facts start from the
 * Schedule helper, a 15-minute OutlookStyleSchedule that begins at Start with one chosen pattern,
 * and then set that pattern's details and the range of recurrence. GetScheduledEventsBetween takes
 * a window start, a window end and a maximum count. The expected lists show events in time order
 * from the later of the window start and the schedule start, capped at that count. The facts cover
 * every-N-days, weekday-only, weekly, monthly and yearly rules, days that fall past the end of a
 * short month, a weekly rule with no day chosen, merging schedules and the change event.
 */
using System;
using System.Threading.Tasks;
using Common.Scheduling;
using Common.Scheduling.Appointments;
using Common.Util;
using Xunit;

namespace Tests.Common
{
	public class ScheduleTests
	{
		/// <summary>
		/// The expected dates below are counted from this start.
		/// </summary>
		static readonly DateTime Start = new DateTime(2024, 1, 1, 9, 30, 0); // a Monday

		/// <summary>
		/// Turns events into minute-precision strings so that a whole list can be compared in one
		/// assertion.
		/// </summary>
		static string[] Times(SortedIScheduledEventCollection events)
		{
			string[] times = new string[events.Count];
			for (int i = 0; i < times.Length; i++)
				times[i] = ((IScheduledEvent)events[i]).GetTimeOfEvent().ToString("yyyy-MM-dd HH:mm");
			return times;
		}

		/// <summary>
		/// Builds a 15-minute schedule titled standup that starts at Start with the given pattern;
		/// callers then set the pattern's details.
		/// </summary>
		static OutlookStyleSchedule Schedule(ScheduledRecurrencePattern pattern)
		{
			OutlookStyleSchedule schedule = new OutlookStyleSchedule("standup", TimeSpan.FromMinutes(15));
			schedule.StartingDateTime = Start;
			schedule.RecurrencePattern = pattern;
			return schedule;
		}

		[Fact]
		public void AppointmentScheduleGivesAppointmentsEveryNDaysUntilTheEndDate()
		{
			AppointmentSchedule schedule = new AppointmentSchedule("review", TimeSpan.FromHours(1), "room 4");
			schedule.StartingDateTime = Start;
			schedule.DailyRecurrenceRecurEveryDays = 2;
			schedule.RangeOfRecurrence = ScheduledRangeOfRecurrence.EndBy;
			schedule.EndByDateTime = new DateTime(2024, 1, 6);
			// The window opens before the schedule, yet the first event is the starting day
			// itself. Every 2 days gives 1, 3 and 5 January, and 7 January lies past the 6 January
			// end date, so three events come back although ten are allowed.
			SortedIScheduledEventCollection events = schedule.GetScheduledEventsBetween(new DateTime(2023, 12, 1), new DateTime(2024, 2, 1), 10);
			Assert.Equal(new[] { "2024-01-01 09:30", "2024-01-03 09:30", "2024-01-05 09:30" }, Times(events));
			Assert.IsType<Appointment>(events[0]);
			Assert.Equal("review", ((IScheduledEvent)events[0]).GetEventTitle());
			Assert.Equal(TimeSpan.FromHours(1), ((ScheduledEvent)events[0]).GetEventDuration());
			Assert.Equal("room 4", schedule.Location);
		}

		[Fact]
		public void RangeEndsAfterNOccurrencesOrNever()
		{
			OutlookStyleSchedule schedule = Schedule(ScheduledRecurrencePattern.Daily);
			schedule.RangeOfRecurrence = ScheduledRangeOfRecurrence.EndAfterNOccurrences;
			schedule.EndAfterOccurrences = 3;
			// The 30-day window and the limit of 100 would allow more events, but the range stops
			// after three occurrences.
			Assert.Equal(3, schedule.GetScheduledEventsBetween(Start, Start.AddDays(30), 100).Count);
			schedule.RangeOfRecurrence = ScheduledRangeOfRecurrence.NoEndDate;
			// With no end date, the limit of 2 decides the count, and events start on 3 January,
			// the window start, rather than at the schedule start.
			Assert.Equal(new[] { "2024-01-03 09:30", "2024-01-04 09:30" }, Times(schedule.GetScheduledEventsBetween(new DateTime(2024, 1, 3), Start.AddDays(30), 2)));
			schedule.DailyRecurrencePatternType = ScheduledDailyRecurrencePattern.EveryWeekday;
			// From Friday 5 January at 09:30, the next weekday event is Monday 8 January, so the
			// weekend is skipped.
			Assert.Equal("2024-01-08 09:30", schedule.GetNextScheduledEventAfter(new DateTime(2024, 1, 5, 9, 30, 0), true).GetTimeOfEvent().ToString("yyyy-MM-dd HH:mm"));
		}

		[Fact]
		public void WeeklyMonthlyAndYearlyPatternsGiveTheirNextDates()
		{
			OutlookStyleSchedule weekly = Schedule(ScheduledRecurrencePattern.Weekly);
			weekly.WeeklyRecurrenceDaysOfWeek = new[] { DaysOfWeek.Tuesday, DaysOfWeek.Thursday };
			weekly.WeeklyRecurrenceRecurEveryWeeks = 2;
			// Every second week on Tuesday and Thursday gives 2 and 4 January in the first week,
			// then skips the week of 8 January and gives 16 and 18 January.
			Assert.Equal(new[] { "2024-01-02 09:30", "2024-01-04 09:30", "2024-01-16 09:30", "2024-01-18 09:30" },
				Times(weekly.GetScheduledEventsBetween(Start, Start.AddDays(60), 4)));

			OutlookStyleSchedule monthly = Schedule(ScheduledRecurrencePattern.Monthly);
			monthly.MonthlyRecurrenceDayNOfMonths = 15;
			monthly.MonthlyRecurrenceRecurEveryNMonths = 2;
			// Day 15 of every second month from January gives 15 January, 15 March and 15 May.
			Assert.Equal(new[] { "2024-01-15 09:30", "2024-03-15 09:30", "2024-05-15 09:30" },
				Times(monthly.GetScheduledEventsBetween(Start, Start.AddYears(1), 3)));

			monthly.MonthlyRecurrencePatternType = ScheduledMonthlyRecurrencePattern.TheNthDayOfWeekOfEveryNMonths;
			monthly.MonthlyRecurrenceTheNthDayOfWeekOfMonth = NthWeekOfMonth.Second;
			monthly.MonthlyRecurrenceDayOfWeekRecurEveryNMonths = DaysOfWeek.Friday;
			// The second Friday is 12 January (Fridays 5 and 12) and 9 February (Fridays 2 and 9).
			// These are consecutive months, so the every-second-month setting of the day-of-month
			// rule does not carry over to this rule.
			Assert.Equal(new[] { "2024-01-12 09:30", "2024-02-09 09:30" },
				Times(monthly.GetScheduledEventsBetween(Start, Start.AddYears(1), 2)));

			OutlookStyleSchedule yearly = Schedule(ScheduledRecurrencePattern.Yearly);
			yearly.YearlyRecurrenceRecurEveryMonth = Months.March;
			yearly.YearlyRecurrenceRecurEveryMonthDayOfMonth = 3;
			// 3 March each year, starting in 2024 because Start is in January.
			Assert.Equal(new[] { "2024-03-03 09:30", "2025-03-03 09:30" },
				Times(yearly.GetScheduledEventsBetween(Start, Start.AddYears(5), 2)));

			yearly.YearlyRecurrencePatternType = ScheduledYearlyRecurrencePattern.TheNthDayOfWeekOfNMonth;
			yearly.YearlyRecurrenceTheNthWeek = NthWeekOfMonth.Second;
			yearly.YearlyRecurrenceTheNthWeekDayOfWeek = DaysOfWeek.Monday;
			yearly.YearlyRecurrenceTheNthWeekMonth = Months.March;
			// Second Monday in March: 1 March 2024 is a Friday, so its Mondays are 4 and 11; 1
			// March 2025 is a Saturday, so its Mondays are 3 and 10.
			Assert.Equal(new[] { "2024-03-11 09:30", "2025-03-10 09:30" },
				Times(yearly.GetScheduledEventsBetween(Start, Start.AddYears(5), 2)));
		}

		[Fact]
		public void DaysBeyondAShortMonthFallOnItsLastDay()
		{
			OutlookStyleSchedule monthly = Schedule(ScheduledRecurrencePattern.Monthly);
			monthly.StartingDateTime = new DateTime(2024, 4, 1, 9, 30, 0);
			monthly.MonthlyRecurrenceDayNOfMonths = 31;
			monthly.MonthlyRecurrenceRecurEveryNMonths = 1;
			// Day 31 of April, a 30-day month, falls on 30 April.
			Assert.Equal("2024-04-30 09:30", monthly.GetNextScheduledEventAfter(monthly.StartingDateTime, false).GetTimeOfEvent().ToString("yyyy-MM-dd HH:mm"));

			OutlookStyleSchedule yearly = Schedule(ScheduledRecurrencePattern.Yearly);
			yearly.StartingDateTime = new DateTime(2024, 3, 1, 9, 30, 0);
			yearly.YearlyRecurrenceRecurEveryMonth = Months.February;
			yearly.YearlyRecurrenceRecurEveryMonthDayOfMonth = 29;
			// 29 February each year, counted from 1 March 2024: that year's date has passed, and
			// 2025 and 2026 are not leap years, so the 28th is used.
			Assert.Equal(new[] { "2025-02-28 09:30", "2026-02-28 09:30" },
				Times(yearly.GetScheduledEventsBetween(yearly.StartingDateTime, yearly.StartingDateTime.AddYears(5), 2)));

			yearly.YearlyRecurrencePatternType = ScheduledYearlyRecurrencePattern.TheNthDayOfWeekOfNMonth;
			yearly.StartingDateTime = new DateTime(2024, 1, 31, 9, 30, 0);
			yearly.YearlyRecurrenceTheNthWeek = NthWeekOfMonth.First;
			yearly.YearlyRecurrenceTheNthWeekDayOfWeek = DaysOfWeek.Monday;
			yearly.YearlyRecurrenceTheNthWeekMonth = Months.April;
			// The search forward from 31 January finds 1 April 2024, a Monday, as the first Monday
			// of April.
			Assert.Equal("2024-04-01 09:30", yearly.GetNextScheduledEventAfter(yearly.StartingDateTime, false).GetTimeOfEvent().ToString("yyyy-MM-dd HH:mm"));

			monthly.StartingDateTime = Start;
			monthly.MonthlyRecurrencePatternType = ScheduledMonthlyRecurrencePattern.TheNthDayOfWeekOfEveryNMonths;
			monthly.MonthlyRecurrenceTheNthDayOfWeekOfMonth = NthWeekOfMonth.Fifth;
			monthly.MonthlyRecurrenceDayOfWeekRecurEveryNMonths = DaysOfWeek.Friday;
			// A fifth Friday exists in March 2024 (the 29th) but not in January or February, where
			// the last Friday is used instead: 26 January and 23 February.
			Assert.Equal(new[] { "2024-01-26 09:30", "2024-02-23 09:30", "2024-03-29 09:30" },
				Times(monthly.GetScheduledEventsBetween(Start, Start.AddYears(1), 3)));
		}

		[Fact]
		public void WeeklyScheduleBeginsOnItsStartingDayWhenThatDayIsChosen()
		{
			OutlookStyleSchedule weekly = Schedule(ScheduledRecurrencePattern.Weekly);
			weekly.WeeklyRecurrenceDaysOfWeek = new[] { DaysOfWeek.Monday, DaysOfWeek.Thursday };
			weekly.WeeklyRecurrenceRecurEveryWeeks = 2;
			// Start is a Monday and Monday is chosen, so the starting day is itself the first
			// event; the next active week begins 15 January.
			Assert.Equal(new[] { "2024-01-01 09:30", "2024-01-04 09:30", "2024-01-15 09:30" },
				Times(weekly.GetScheduledEventsBetween(Start, Start.AddDays(60), 3)));
		}

		[Fact]
		public async Task WeeklyScheduleWithNoDayChosenGivesNoEvent()
		{
			OutlookStyleSchedule weekly = Schedule(ScheduledRecurrencePattern.Weekly);
			weekly.WeeklyRecurrenceRecurEveryWeeks = 2;
			// Runs on another thread and races a 10-second delay, so a search that never finds a
			// day fails the test instead of hanging it.
			Task<IScheduledEvent> next = Task.Run(() => weekly.GetNextScheduledEventAfter(Start, false));
			Assert.Same(next, await Task.WhenAny(next, Task.Delay(TimeSpan.FromSeconds(10))));
			// With no day of the week chosen, the result is null.
			Assert.Null(await next);
		}

		[Fact]
		public void ScheduleCollectionMergesEventsInTimeOrder()
		{
			OutlookStyleSchedule everyThreeDays = Schedule(ScheduledRecurrencePattern.Daily);
			everyThreeDays.DailyRecurrenceRecurEveryDays = 3;
			OutlookStyleSchedule everyTwoDays = Schedule(ScheduledRecurrencePattern.Daily);
			everyTwoDays.DailyRecurrenceRecurEveryDays = 2;
			everyTwoDays.StartingDateTime = Start.AddHours(1);
			IScheduleCollection schedules = new IScheduleCollection(everyThreeDays, everyTwoDays);

			// Events are merged in time order. Every 3 days from 09:30 gives 1 and 4 January,
			// every 2 days from 10:30 gives 1 and 3 January, and the first four are kept.
			Assert.Equal(new[] { "2024-01-01 09:30", "2024-01-01 10:30", "2024-01-03 10:30", "2024-01-04 09:30" },
				Times(schedules.GetScheduledEventsBetween(Start, Start.AddDays(10), 4)));
			// After 11:30 on 1 January, the nearest event of either schedule is 3 January at
			// 10:30, which comes before 4 January at 09:30.
			Assert.Equal("2024-01-03 10:30", schedules.GetNextScheduledEventAfter(Start.AddHours(2), false).GetTimeOfEvent().ToString("yyyy-MM-dd HH:mm"));
			// An empty schedule collection returns null, not an empty collection.
			Assert.Null(new IScheduleCollection().GetScheduledEventsBetween(Start, Start.AddDays(1), 1));
		}

		[Fact]
		public void ChangingAScheduleRaisesScheduleChanged()
		{
			OutlookStyleSchedule schedule = Schedule(ScheduledRecurrencePattern.Daily);
			ISchedule changed = null;
			// The handler keeps the sender so the test can check which schedule raised the event.
			schedule.ScheduleChanged += (sender, e) => changed = (ISchedule)sender;
			// Setting a recurrence property raises ScheduleChanged before the assertion runs.
			schedule.DailyRecurrenceRecurEveryDays = 4;
			Assert.Same(schedule, changed);
		}
	}
}
