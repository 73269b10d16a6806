/*
 * Models an account that changes on every Step-th month, counted from StartDate through EndDate
 * inclusive. The constructors truncate both dates to midnight and wrap the amount and deviation in
 * an AmountWithDeviation. The default constructor sets a monthly, zero-amount schedule from today
 * to one year ahead. Dates yields the schedule lazily. AdjustStartDate moves StartDate onto the
 * first scheduled date on or after a given day, using the same offset-from-start arithmetic, so
 * the moved start stays on the schedule.
 */
using System;
using System.Xml.Serialization;
using CashCalc.Common;
using System.Collections.Generic;

namespace CashCalc.Base
{
    [Serializable]
    [XmlRoot("EveryNthMonthAccount")]
    public sealed class EveryNthMonthAccount : EnumerableAccount
    {
        public EveryNthMonthAccount()
            : this(DateTime.Today, DateTime.Today.AddYears(1), 0, 0, 1)
        {
        }

        public EveryNthMonthAccount(DateTime startDate, DateTime endDate, decimal amount, double amountDeviation, int step)
            : this(startDate, endDate, amount, amountDeviation, step, null)
        {
        }

        public EveryNthMonthAccount(DateTime startDate, DateTime endDate, decimal amount, double amountDeviation, int step, SerializableSortedList<DateTime, AmountWithDeviation> exceptions)
        {
            this.Title = "Month Account";
            this.StartDate = startDate.Date;
            this.EndDate = endDate.Date;
            this.Amount = new AmountWithDeviation { Amount = amount, AmountDeviation = amountDeviation };
            this.Step = step;
            this.Exceptions = exceptions;
        }

        public int Step
        {
            get;
            set;
        }

        /// <summary>
        /// Example: StartDate 15 Jan, Step 2, date 20 Apr: offsets 2 and 4 give 15 Mar, which is
        /// still earlier, then 15 May, which becomes StartDate. A date on or before the start
        /// leaves it unchanged.
        /// </summary>
        public override void AdjustStartDate(DateTime date)
        {
            var startDate = this.StartDate.Date;
            date = date.Date;

            if (date > startDate)
            {
                // No Divide With Remainder.
                int months = 0;
                while (date > startDate)
                {
                    months += this.Step;
                    startDate = this.StartDate.Date.AddMonths(months);
                }

                this.StartDate = startDate;
            }
        }

        /// <summary>
        /// This is evaluated lazily on each enumeration, so it reflects StartDate, EndDate and Step
        /// as they are when iterated. Example: 10 Jan to 10 May with Step 2 yields 10 Jan, 10 Mar
        /// and 10 May.
        /// </summary>
        public override IEnumerable<DateTime> Dates
        {
            get
            {
                DateTime date = this.StartDate.Date;
                int months = 0;

                while (date <= this.EndDate)
                {
                    yield return date;
                    // Each date is counted from StartDate, so a day that AddMonths clamps to the
                    // end of a shorter month is not carried forward: 31 Jan, 28 Feb, 31 Mar.
                    months += this.Step;
                    date = this.StartDate.Date.AddMonths(months);
                }
            }
        }
    }
}
