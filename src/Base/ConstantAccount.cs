/*
 * Models a one-off amount that enters the balance on StartDate and stays there. ExpectedBalance
 * and IsConstant both yield Amount from StartDate on. Explain reports it only on StartDate itself,
 * the one day the balance changes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CashCalc.Base
{
    [Serializable]
    [XmlRoot("ConstantAccount")]
    public sealed class ConstantAccount : Account
    {
        /// <summary>
        /// Parameterless form, as XmlSerializer needs it, which starts today with zero amount and
        /// deviation.
        /// </summary>
        public ConstantAccount()
            : this(DateTime.Today, 0, 0)
        {
        }

        public ConstantAccount(DateTime startDate, decimal amount, double amountDeviation)
        {
            this.Title = "Constant Account";
            this.StartDate = startDate.Date;
            this.Amount = new AmountWithDeviation { Amount = amount, AmountDeviation = amountDeviation };
        }

        public DateTime StartDate { get; set; }
        public AmountWithDeviation Amount { get; set; }

        /// <summary>
        /// Example: with StartDate on the 10th and Amount 500, the 9th gives Zero, and the 10th and
        /// every later date give 500.
        /// </summary>
        public override AmountWithDeviation ExpectedBalance(DateTime date)
        {
            if (date.Date >= this.StartDate)
            {
                return this.Amount;
            }
            return AmountWithDeviation.Zero;
        }

        public override AmountExplanation Explain(DateTime date)
        {
            if (date.Date == this.StartDate)
            {
                return new AmountExplanation
                {
                    Amount = this.Amount,
                    Explanation = new List<Tuple<Account, AmountWithDeviation>>
                {
                    new Tuple<Account,AmountWithDeviation>(this,this.Amount)
                }
                };
            }
            return AmountExplanation.Zero;
        }

        /// <summary>
        /// A later start keeps only Amount.Amount in a new value and discards the deviation;
        /// StartDate itself is not changed.
        /// </summary>
        public override void AdjustStartDate(DateTime date)
        {
            if (date.Date > this.StartDate)
            {
                this.Amount = new AmountWithDeviation { Amount = this.Amount.Amount };
            }
        }

        public override AmountWithDeviation? IsConstant(DateTime fromDate)
        {
            if (fromDate.Date >= this.StartDate)
            {
                return this.Amount;
            }
            return null;
        }

        /// <summary>
        /// Has no sub-accounts, so it returns Zero.
        /// </summary>
        public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
        {
            return AmountWithDeviation.Zero;
        }
    }
}
