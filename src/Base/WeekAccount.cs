/*
 * Models a recurring amount on chosen weekdays between a start and an end date. Dates walks each
 * day from StartDate to EndDate and yields only the days whose weekday bit is set in SelectedDays.
 * The constructors cut both dates to midnight, and AdjustStartDate can only move the start
 * forward.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Collections;

using CashCalc.Common;

namespace CashCalc.Base
{

	[Serializable]
	[XmlRoot("WeekAccount")]
	public sealed class WeekAccount : EnumerableAccount
	{

		/// <summary>
		/// Defaults run from today to one year ahead with a zero amount and no days selected, so
		/// Dates yields nothing.
		/// </summary>
		public WeekAccount()
			: this(DateTime.Today, DateTime.Today.AddYears(1), 0, 0, default(DayFlags))
		{
		}

		public WeekAccount(
			DateTime startDate,
			DateTime endDate,
			decimal amount,
			double amountDeviation,
			DayFlags selectedDays)
			: this(startDate, endDate, amount, amountDeviation, selectedDays, null)
		{
		}

		public WeekAccount(
			DateTime startDate,
			DateTime endDate,
			decimal amount,
			double amountDeviation,
			DayFlags selectedDays,
			SerializableSortedList<DateTime, AmountWithDeviation> exceptions
			)
		{
			Title = "Week Account";
			StartDate = startDate.Date;
			EndDate = endDate.Date;
			Amount = new AmountWithDeviation()
			{
				Amount = amount,
				AmountDeviation = amountDeviation,
			};
			SelectedDays = selectedDays;
			Exceptions = exceptions;
		}

		public DayFlags SelectedDays { get; set; }
		/// <summary>
		/// Each day is a single bit, so days combine with |; for example, Monday|Friday is 17.
		/// </summary>
		[Flags]
		public enum DayFlags
		{
			Monday = 1,
			Tuesday = 1 << 1,
			Wednesday = 1 << 2,
			Thursday = 1 << 3,
			Friday = 1 << 4,
			Saturday = 1 << 5,
			Sunday = 1 << 6,
		}

		public override void AdjustStartDate(DateTime date)
		{
			// An earlier date is ignored.
			if (date.Date > StartDate.Date)
			{
				StartDate = date.Date;
			}
		}


		public override IEnumerable<DateTime> Dates
		{
			get
			{
				DateTime curDate = StartDate.Date;
				while (curDate <= EndDate)
				{
					DayFlags curDayFlag = GetDayFlag(curDate);
					// This checks that the day's bit is set: with SelectedDays 17, Friday (16)
					// gives 16 == 16 and is yielded.
					if ((SelectedDays & curDayFlag) == curDayFlag)
					{
						yield return curDate;
					}
					curDate = curDate.AddDays(1);
				}
			}

		}

		/// <summary>
		/// DayOfWeek counts from Sunday as 0, but here Monday is the lowest bit, so each value is
		/// mapped by name rather than cast.
		/// </summary>
		private DayFlags GetDayFlag(DateTime date)
		{
			switch (date.DayOfWeek)
			{
				case DayOfWeek.Monday: return DayFlags.Monday;
				case DayOfWeek.Tuesday: return DayFlags.Tuesday;
				case DayOfWeek.Wednesday: return DayFlags.Wednesday;
				case DayOfWeek.Thursday: return DayFlags.Thursday;
				case DayOfWeek.Friday: return DayFlags.Friday;
				case DayOfWeek.Saturday: return DayFlags.Saturday;
				case DayOfWeek.Sunday: return DayFlags.Sunday;
				default: throw new System.InvalidProgramException("Unknown day of week.");
			}
		}


	}

}
