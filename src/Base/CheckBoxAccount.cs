using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CashCalc.Base
{
    /// <summary>
    /// Wraps one account with an Enabled flag, which CompositeAccount reads. Everything else is
    /// left to the wrapped account, except that a disabled account is never constant, so clearing
    /// constant sub-accounts keeps it as it is.
    /// </summary>
    [Serializable]
    [XmlRoot("CheckBoxAccount")]
    public sealed class CheckBoxAccount : Account
    {
        public CheckBoxAccount()
        {
        }

        public CheckBoxAccount(Account account)
        {
            this.Account = account;
            this.Enabled = true;
        }

        public bool Enabled { get; set; }

        /// <summary>
        /// As in XmlAccount, each Account type that can be saved needs its own entry.
        /// </summary>
        [XmlElement(Type=typeof(WeekAccount))]
        [XmlElement(Type=typeof(EveryNthMonthAccount))]
        [XmlElement(Type=typeof(CheckBoxAccount))]
        [XmlElement(Type=typeof(CompositeAccount))]
        [XmlElement(Type=typeof(ConstantAccount))]
        [XmlElement(Type=typeof(ContinuousMonthAccount))]
        [XmlElement(Type=typeof(EveryNthDayAccount))]
        public Account Account { get; set; }

        public override AmountWithDeviation ExpectedBalance(DateTime date)
        {
            return this.Account.ExpectedBalance(date);
        }

        public override AmountExplanation Explain(DateTime date)
        {
            return this.Account.Explain(date);
        }

        public override void AdjustStartDate(DateTime date)
        {
            this.Account.AdjustStartDate(date);
        }

        public override AmountWithDeviation? IsConstant(DateTime fromDate)
        {
            return this.Enabled ? this.Account.IsConstant(fromDate) : null;
        }

        public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
        {
            return this.Enabled ? this.Account.ClearConstantSubAccounts(fromDate) : AmountWithDeviation.Zero;
        }

        public override void ComputeDayForecast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountWithDeviation> dayForecast)
        {
            this.Account.ComputeDayForecast(firstDay, lastDay, dayForecast);
        }

        public override void ComputeMonthForecast(DateTime firstMonth, DateTime lastMonth, SortedList<DateTime, AmountWithDeviation> monthForecast)
        {
            this.Account.ComputeMonthForecast(firstMonth, lastMonth, monthForecast);
        }

        public override void ExplainDayForcast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountExplanation> dayForecastExplanation)
        {
            this.Account.ExplainDayForcast(firstDay, lastDay, dayForecastExplanation);
        }

        public override void ExplainMonthForcast(DateTime firstMonth, DateTime lastMonth, SortedList<DateTime, AmountExplanation> monthForecastExplanation)
        {
            this.Account.ExplainMonthForcast(firstMonth, lastMonth, monthForecastExplanation);
        }

        public override AmountExplanation ExplainPeriod(DateTime firstDay, DateTime lastDay)
        {
            return this.Account.ExplainPeriod(firstDay, lastDay);
        }

        public override void Sort()
        {
            this.Account.Sort();
        }

        public override string ToString()
        {
            return this.Account.ToString();
        }
    }
}
