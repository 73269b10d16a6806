/*
 * Provides a base for accounts whose balance is forecast per day and per month, together with an
 * explanation of what makes up each amount. The static GetZero helpers build sorted lists with a
 * zero entry for every day, or every first of a month, in a range. The virtual Compute and Explain
 * methods then add this account's values into such a list, so several accounts can accumulate into
 * one shared list. Month results are derived from a day result over the same span. Every range
 * method requires the first key to be strictly before the last one after normalization.
 */
namespace CashCalc.Base
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public abstract class Account : IComparable<Account>
    {
        /// <summary>
        /// Subclasses supply the per-date values, and the forecast and explanation methods below
        /// call ExpectedBalance and Explain once for each day of their range.
        /// </summary>
        public abstract AmountWithDeviation ExpectedBalance(DateTime date);
        public abstract AmountExplanation Explain(DateTime date);
        public abstract void AdjustStartDate(DateTime date);
        public abstract AmountWithDeviation? IsConstant(DateTime fromDate);
        public abstract AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate);

        public static SortedList<DateTime, AmountWithDeviation> GetZeroDayForecast(DateTime firstDay, DateTime lastDay)
        {
            // Dropping the time of day keeps every key at midnight, so the keys match the ones
            // written by the other range methods.
            firstDay = firstDay.Date;
            lastDay = lastDay.Date;

            // Equal days are rejected too, so a range always covers at least two days.
            if (firstDay >= lastDay)
            {
                throw new ArgumentException("First day must be strictly before the last day");
            }

            // The capacity counts both ends, so a first and last day three days apart give four
            // entries.
            var dayForecast = new SortedList<DateTime, AmountWithDeviation>(((int)(lastDay - firstDay).TotalDays + 1));

            for (DateTime itDate = firstDay; itDate <= lastDay; itDate = itDate.AddDays(1.0d))
            {
                dayForecast[itDate] = AmountWithDeviation.Zero;
            }

            return dayForecast;
        }

        public static SortedList<DateTime, AmountWithDeviation> GetZeroMonthForecast(DateTime firstMonth, DateTime lastMonth)
        {
            // Every month is keyed by its first day, whatever day the caller passed.
            firstMonth = new DateTime(firstMonth.Year, firstMonth.Month, 1);
            lastMonth = new DateTime(lastMonth.Year, lastMonth.Month, 1);

            if (firstMonth >= lastMonth)
            {
                throw new ArgumentException("First month must be strictly before the last month");
            }

            // The month count includes both ends: from November of one year to February of the
            // next gives 12 * 1 + 2 - 11 + 1 = 4 entries.
            var monthForecast = new SortedList<DateTime, AmountWithDeviation>(12 * (lastMonth.Year - firstMonth.Year) + lastMonth.Month - firstMonth.Month + 1);

            for (DateTime itDate = firstMonth; itDate <= lastMonth; itDate = itDate.AddMonths(1))
            {
                monthForecast[itDate] = AmountWithDeviation.Zero;
            }

            return monthForecast;
        }

        public static SortedList<DateTime, AmountExplanation> GetZeroDayExplanation(DateTime firstDay, DateTime lastDay)
        {
            firstDay = firstDay.Date;
            lastDay = lastDay.Date;

            if (firstDay >= lastDay)
            {
                throw new ArgumentException("First day must be strictly before the last day");
            }

            var dayForecast = new SortedList<DateTime, AmountExplanation>(((int)(lastDay - firstDay).TotalDays + 1));

            for (DateTime itDate = firstDay; itDate <= lastDay; itDate = itDate.AddDays(1.0d))
            {
                dayForecast[itDate] = AmountExplanation.Zero;
            }

            return dayForecast;
        }

        public static SortedList<DateTime, AmountExplanation> GetZeroMonthExplanation(DateTime firstMonth, DateTime lastMonth)
        {
            firstMonth = new DateTime(firstMonth.Year, firstMonth.Month, 1);
            lastMonth = new DateTime(lastMonth.Year, lastMonth.Month, 1);

            if (firstMonth >= lastMonth)
            {
                throw new ArgumentException("First month must be strictly before the last month");
            }

            var monthForecast = new SortedList<DateTime, AmountExplanation>(12 * (lastMonth.Year - firstMonth.Year) + lastMonth.Month - firstMonth.Month + 1);

            for (DateTime itDate = firstMonth; itDate <= lastMonth; itDate = itDate.AddMonths(1))
            {
                monthForecast[itDate] = AmountExplanation.Zero;
            }

            return monthForecast;
        }

        /// <summary>
        /// Adds into whatever the list already holds rather than overwriting it, and creates a zero
        /// entry for any day the list lacks, so the same list can be passed for each account in
        /// turn.
        /// </summary>
        public virtual void ComputeDayForecast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountWithDeviation> dayForecast)
        {
            firstDay = firstDay.Date;
            lastDay = lastDay.Date;

            if (firstDay >= lastDay)
            {
                throw new ArgumentException("First day must be strictly before the last day");
            }

            for (DateTime itDate = firstDay; itDate <= lastDay; itDate = itDate.AddDays(1.0d))
            {
                if (!dayForecast.ContainsKey(itDate))
                {
                    dayForecast[itDate] = AmountWithDeviation.Zero;
                }

                dayForecast[itDate] += this.ExpectedBalance(itDate);
            }
        }

        public virtual void ComputeMonthForecast(DateTime firstMonth, DateTime lastMonth, SortedList<DateTime, AmountWithDeviation> monthForecast)
        {
            firstMonth = new DateTime(firstMonth.Year, firstMonth.Month, 1);
            lastMonth = new DateTime(lastMonth.Year, lastMonth.Month, 1);

            if (firstMonth >= lastMonth)
            {
                throw new ArgumentException("First month must be strictly before the last month");
            }

            DateTime firstDay = firstMonth;
            // One month after lastMonth is the first of the following month, so stepping back one
            // day lands on the last day of lastMonth, whether that month has 28, 30 or 31 days.
            DateTime lastDay = lastMonth.AddMonths(1).AddDays(-1.0d);
                        
            // A private zero list is filled for the whole span, so this account's monthly values
            // do not depend on what monthForecast already holds.
            var dayForecast = GetZeroDayForecast(firstDay, lastDay);
            this.ComputeDayForecast(firstDay, lastDay, dayForecast);

            for (DateTime itDate = firstMonth; itDate <= lastMonth; itDate = itDate.AddMonths(1))
            {
                if (!monthForecast.ContainsKey(itDate))
                {
                    monthForecast[itDate] = AmountWithDeviation.Zero;
                }

                // Each month takes the expected balance on its own last day rather than a sum of
                // its days; with lastDay computed as above, that key is always present in
                // dayForecast.
                monthForecast[itDate] = monthForecast[itDate] + dayForecast[itDate.AddMonths(1).AddDays(-1.0d)];
            }
        }

        /// <summary>
        /// Works like ComputeDayForecast, but accumulates the Explain results for each day.
        /// </summary>
        public virtual void ExplainDayForcast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountExplanation> dayForecastExplanation)
        {
            firstDay = firstDay.Date;
            lastDay = lastDay.Date;

            if (firstDay >= lastDay)
            {
                throw new ArgumentException("First day must be strictly before the last day");
            }

            for (DateTime itDate = firstDay; itDate <= lastDay; itDate = itDate.AddDays(1.0d))
            {
                if (!dayForecastExplanation.ContainsKey(itDate))
                {
                    dayForecastExplanation[itDate] = AmountExplanation.Zero;
                }

                dayForecastExplanation[itDate] += this.Explain(itDate);
            }
        }

        public virtual void ExplainMonthForcast(DateTime firstMonth, DateTime lastMonth, SortedList<DateTime, AmountExplanation> monthForecastExplanation)
        {
            firstMonth = new DateTime(firstMonth.Year, firstMonth.Month, 1);
            lastMonth = new DateTime(lastMonth.Year, lastMonth.Month, 1);

            if (firstMonth >= lastMonth)
            {
                throw new ArgumentException("First month must be strictly before the last month");
            }

            DateTime firstDay = firstMonth;
            DateTime lastDay = lastMonth.AddMonths(1).AddDays(-1.0d);

            var dayForecast = GetZeroDayExplanation(firstDay, lastDay);
            this.ExplainDayForcast(firstDay, lastDay, dayForecast);

            // Unlike ComputeMonthForecast, this adds every day's explanation into the month that
            // day falls in, so each month entry sums all of its days.
            foreach (var kvp in dayForecast)
            {
                DateTime itDate = new DateTime(kvp.Key.Year, kvp.Key.Month, 1);

                if (!monthForecastExplanation.ContainsKey(itDate))
                {
                    monthForecastExplanation[itDate] = AmountExplanation.Zero;
                }

                monthForecastExplanation[itDate] = monthForecastExplanation[itDate] + kvp.Value;
            }
        }

        /// <summary>
        /// Normalization and the strict first-before-last check happen inside
        /// GetZeroDayExplanation, so a single-day period throws ArgumentException.
        /// </summary>
        public virtual AmountExplanation ExplainPeriod(DateTime firstDay, DateTime lastDay)
        {
            var dayForecast = GetZeroDayExplanation(firstDay, lastDay);
            this.ExplainDayForcast(firstDay, lastDay, dayForecast);

            // Sums the explanations of every day in the inclusive range into one value.
            AmountExplanation amountExplanation = AmountExplanation.Zero;

            foreach (var kvp in dayForecast)
            {
                amountExplanation += kvp.Value;
            }

            return amountExplanation;
        }

        public virtual string Title { get; set; }

        public virtual void Sort()
        {
        }

        /// <summary>
        /// Accounts are ordered by their ToString text, which is Title here, using the
        /// culture-sensitive string comparison.
        /// </summary>
        public virtual int CompareTo(Account other)
        {
            return this.ToString().CompareTo(other.ToString());
        }

        public override string ToString()
        {
            return this.Title;
        }
    }
}
