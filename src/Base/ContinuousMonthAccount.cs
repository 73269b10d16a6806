/*
 * Models a balance that moves linearly by Amount30 every 30 days from StartDate until EndDate,
 * then holds still. ExpectedBalance gives the accumulated value, with a deviation that grows with
 * the square root of the elapsed days. Explain gives the matching one-day step, and IsConstant
 * reports the frozen value once EndDate is reached. AdjustStartDate shifts the origin forward, so
 * later balances count only days after the new start.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CashCalc.Base
{
    [Serializable]
    [XmlRoot("ContinuousMonthAccount")]
    public sealed class ContinuousMonthAccount : Account
    {
        /// <summary>
        /// Parameterless form, as XmlSerializer needs it, which starts today and ends one year
        /// later with zero amounts.
        /// </summary>
        public ContinuousMonthAccount()
            : this(DateTime.Today, DateTime.Today.AddYears(1), 0, 0)
        {
        }

        public ContinuousMonthAccount(DateTime startDate, DateTime endDate, decimal amount30, double amount30Deviation)
        {
            this.Title = "Continuous Month Account";
            this.StartDate = startDate.Date;
            this.EndDate = endDate.Date;
            this.Amount30 = new AmountWithDeviation { Amount = amount30, AmountDeviation = amount30Deviation };
        }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public AmountWithDeviation Amount30 { get; set; }

        public override AmountWithDeviation ExpectedBalance(DateTime date)
        {
            // Dropping the time means whole days are counted; dates past EndDate are capped there,
            // which freezes the balance.
            date = date.Date;
            if (date >= this.StartDate)
            {
                if (date >= this.EndDate)
                {
                    date = this.EndDate;
                }
                var value = new AmountWithDeviation();
                // Example: Amount30 of 300 with deviation 30, twelve days after StartDate, gives
                // amount 12 * 300 / 30 = 120 and deviation sqrt(12) * 30 / sqrt(30), about 18.97,
                // so the variance rather than the deviation grows linearly with days.
                value.Amount = (decimal)((date - this.StartDate).TotalDays * (double)this.Amount30.Amount / 30.0);
                value.AmountDeviation = Math.Sqrt((date - this.StartDate).TotalDays) * this.Amount30.AmountDeviation / Math.Sqrt(30.0);
                return value;
            }
            return AmountWithDeviation.Zero;
        }

        public override AmountExplanation Explain(DateTime date)
        {
            date = date.Date;
            if (date > this.StartDate && date <= this.EndDate)
            {
                var amount = new AmountWithDeviation();
                // Daily change. This is reported for every day after StartDate up to EndDate, as
                // the balance is still 0 on StartDate.
                amount.Amount = this.Amount30.Amount / 30.0m;
                // Uses the same square-root scaling as ExpectedBalance, taken over one day: a
                // 30-day deviation of 30 gives about 5.48 per day.
                amount.AmountDeviation = this.Amount30.AmountDeviation / Math.Sqrt(30.0);
                return new AmountExplanation
                {
                    Amount = amount,
                    Explanation = new List<Tuple<Account, AmountWithDeviation>>
                {
                    new Tuple<Account,AmountWithDeviation>(this,amount)
                }
                };
            }
            return AmountExplanation.Zero;
        }

        public override void AdjustStartDate(DateTime date)
        {
            // StartDate only ever moves later, never earlier, and not past EndDate, so an account
            // that has ended adds nothing from its new start on.
            if (date.Date > this.StartDate.Date)
            {
                // Example: StartDate on the 1st and EndDate on the 31st, adjusted to the 10th of
                // the next month, clamps StartDate to the 31st, so ExpectedBalance is zero on
                // every date.
                this.StartDate = date.Date < this.EndDate ? date.Date : this.EndDate;
            }
        }

        public override AmountWithDeviation? IsConstant(DateTime fromDate)
        {
            fromDate = fromDate.Date;
            // Returns null for any date before EndDate, including dates before StartDate.
            if (fromDate >= this.EndDate)
            {
                return this.ExpectedBalance(this.EndDate);
            }
            return null;
        }

        public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
        {
            return AmountWithDeviation.Zero;
        }
    }
}
