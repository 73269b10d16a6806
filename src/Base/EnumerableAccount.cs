using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CashCalc.Common;

namespace CashCalc.Base
{
    /// <summary>
    /// Base class for accounts whose balance changes on the dates that Dates gives, by Amount or
    /// by the exception for that date. An exception on a date that is not among Dates has no
    /// effect. An EndDate of DateTime.MaxValue.Date means the account has no end.
    /// </summary>
    [Serializable]
    public abstract class EnumerableAccount : Account
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public AmountWithDeviation Amount { get; set; }
        public SerializableSortedList<DateTime, AmountWithDeviation> Exceptions { get; set; }

        /// <summary>
        /// The dates the balance changes on, in ascending order. Without an end date the sequence
        /// runs on, so callers stop at the first date they do not need.
        /// </summary>
        [XmlIgnore]
        public abstract IEnumerable<DateTime> Dates { get; }

        public override AmountWithDeviation ExpectedBalance(DateTime date)
        {
            date = date.Date;
            AmountWithDeviation sum = AmountWithDeviation.Zero;

            foreach (DateTime changeDate in this.Dates)
            {
                if (changeDate > date)
                {
                    break;
                }

                sum += this.GetChange(changeDate);
            }

            return sum;
        }

        public override AmountExplanation Explain(DateTime date)
        {
            date = date.Date;

            foreach (DateTime changeDate in this.Dates)
            {
                if (changeDate > date)
                {
                    break;
                }

                if (changeDate == date)
                {
                    var amount = this.GetChange(date);
                    return new AmountExplanation
                    {
                        Amount = amount,
                        Explanation = new List<Tuple<Account, AmountWithDeviation>>
                    {
                        new Tuple<Account,AmountWithDeviation>(this,amount)
                    }
                    };
                }
            }

            return AmountExplanation.Zero;
        }

        public override AmountWithDeviation? IsConstant(DateTime fromDate)
        {
            // From EndDate on there are no more changes. Before that, null means not constant.
            if (fromDate.Date >= this.EndDate)
            {
                return this.ExpectedBalance(this.EndDate);
            }
            return null;
        }

        public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
        {
            return AmountWithDeviation.Zero;
        }

        private AmountWithDeviation GetChange(DateTime date)
        {
            AmountWithDeviation exception;
            if (this.Exceptions != null && this.Exceptions.TryGetValue(date, out exception))
            {
                return exception;
            }
            return this.Amount;
        }
    }
}
