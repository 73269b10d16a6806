using System;
using System.Xml.Serialization;
using CashCalc.Common;
using System.Collections.Generic;

namespace CashCalc.Base
{
    /// <summary>
    /// An account that changes every Step days, from StartDate up to and including EndDate.
    /// </summary>
    [Serializable]
    [XmlRoot("EveryNthDayAccount")]
    public sealed class EveryNthDayAccount : EnumerableAccount
    {
        public EveryNthDayAccount()
            : this(DateTime.Today, DateTime.Today.AddYears(1), 0, 0, 1)
        {
        }

        public EveryNthDayAccount(DateTime startDate, DateTime endDate, decimal amount, double amountDeviation, int step)
            : this(startDate, endDate, amount, amountDeviation, step, null)
        {
        }

        public EveryNthDayAccount(DateTime startDate, DateTime endDate, decimal amount, double amountDeviation, int step, SerializableSortedList<DateTime, AmountWithDeviation> exceptions)
        {
            this.Title = "Day Account";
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

        public override void AdjustStartDate(DateTime date)
        {
            var startDate = this.StartDate.Date;
            date = date.Date;

            // Moves the start date forward in whole steps to the first date on or after the given
            // date, so later dates keep the same rhythm.
            if (date > startDate)
            {
                // Step must be positive; with zero or a negative value this loop never ends.
                while (date > startDate)
                {
                    startDate = startDate.AddDays(this.Step);
                }

                this.StartDate = startDate;
            }
        }

        public override IEnumerable<DateTime> Dates
        {
            get
            {
                DateTime date = this.StartDate.Date;

                while (date <= this.EndDate)
                {
                    yield return date;
                    date = date.AddDays(this.Step);
                }
            }
        }
    }
}
