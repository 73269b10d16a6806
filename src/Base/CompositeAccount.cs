/*
 * Aggregates a list of CheckBoxAccount children into one account by summing or forwarding each
 * query to them. ExpectedBalance and Explain add up the results of the enabled children.
 * ComputeDayForecast and ExplainDayForcast hand the same sorted list to each enabled child in
 * turn, so the children accumulate into it and the composite adds nothing of its own.
 * AdjustStartDate reaches every child, including disabled ones. IsConstant always returns null, so
 * a parent never drops a composite as constant; ClearConstantSubAccounts recurses into it instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace CashCalc.Base
{
    [Serializable]
    [XmlRoot("CompositeAccount")]
    public sealed class CompositeAccount : Account
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor; both constructors create an empty list
        /// so a new instance can be queried at once.
        /// </summary>
        public CompositeAccount()
        {
            this.Title = "Composite Account";
            this.CheckBoxAccounts = new List<CheckBoxAccount>();
        }

        public CompositeAccount(string title)
        {
            this.Title = title;
            this.CheckBoxAccounts = new List<CheckBoxAccount>();
        }

        /// <summary>
        /// The public setter lets deserialization or callers replace the list, possibly with null,
        /// which is why most methods below check for null first.
        /// </summary>
        public List<CheckBoxAccount> CheckBoxAccounts
        {
            get;
            set;
        }

        /// <summary>
        /// Null, empty or all-disabled lists give AmountWithDeviation.Zero. Example: enabled
        /// children at 100 and 50 and a disabled one at 30 give the sum of 100 and 50 under
        /// AmountWithDeviation's + operator, with 30 ignored.
        /// </summary>
        public override AmountWithDeviation ExpectedBalance(DateTime date)
        {
            AmountWithDeviation sum = AmountWithDeviation.Zero;

            if ((this.CheckBoxAccounts != null) && (this.CheckBoxAccounts.Count > 0))
            {
                foreach (var account in this.CheckBoxAccounts.Where(account => account.Enabled))
                {
                    sum += account.ExpectedBalance(date);
                }
            }

            return sum;
        }

        /// <summary>
        /// Mirrors ExpectedBalance but adds AmountExplanation values, so the two stay consistent
        /// only while both filter on Enabled.
        /// </summary>
        public override AmountExplanation Explain(DateTime date)
        {
            AmountExplanation sum = AmountExplanation.Zero;

            if ((this.CheckBoxAccounts != null) && (this.CheckBoxAccounts.Count > 0))
            {
                foreach (var account in this.CheckBoxAccounts.Where(account => account.Enabled))
                {
                    sum += account.Explain(date);
                }
            }

            return sum;
        }

        /// <summary>
        /// Every enabled child writes into the one dayForecast list the caller owns, so the final
        /// contents depend on how each child's ComputeDayForecast combines with entries already
        /// there.
        /// </summary>
        public override void ComputeDayForecast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountWithDeviation> dayForecast)
        {
            if ((this.CheckBoxAccounts != null) && (this.CheckBoxAccounts.Count > 0))
            {
                foreach (var account in this.CheckBoxAccounts.Where(account => account.Enabled))
                {
                    account.ComputeDayForecast(firstDay, lastDay, dayForecast);
                }
            }
        }

        public override void ExplainDayForcast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountExplanation> dayForecastExplanation)
        {
            if ((this.CheckBoxAccounts != null) && (this.CheckBoxAccounts.Count > 0))
            {
                foreach (var account in this.CheckBoxAccounts.Where(account => account.Enabled))
                {
                    account.ExplainDayForcast(firstDay, lastDay, dayForecastExplanation);
                }
            }
        }

        /// <summary>
        /// This is not filtered by Enabled, so a disabled child keeps its start date in step and is
        /// current if it is enabled later.
        /// </summary>
        public override void AdjustStartDate(DateTime date)
        {
            if ((this.CheckBoxAccounts != null) && (this.CheckBoxAccounts.Count > 0))
            {
                foreach (var account in this.CheckBoxAccounts)
                {
                    account.AdjustStartDate(date);
                }
            }
        }

        /// <summary>
        /// Null means "not constant", which makes a parent's ClearConstantSubAccounts keep this
        /// composite and recurse into it rather than fold it into a single value.
        /// </summary>
        public override AmountWithDeviation? IsConstant(DateTime fromDate)
        {
            return null;
        }

        /// <summary>
        /// Removes the sub-accounts that are constant from fromDate on and returns their combined
        /// value together with whatever was folded out of the remaining ones. Disabled sub-accounts
        /// are never constant, so they are kept and add nothing. Unlike the methods above, this one
        /// assumes CheckBoxAccounts is not null.
        /// </summary>
        public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
        {
            // The date is truncated once so every child is tested against the same midnight value.
            fromDate = fromDate.Date;

            AmountWithDeviation sum = AmountWithDeviation.Zero;
            // The kept children can never outnumber the originals, so the old count is a safe
            // capacity.
            var accounts = new List<CheckBoxAccount>(this.CheckBoxAccounts.Count);

            foreach (var checkBoxAccount in this.CheckBoxAccounts)
            {
                var isConstant = checkBoxAccount.IsConstant(fromDate);
                // Example: children A constant at 20, B not constant with 5 folded out of it, and
                // C constant at 10 return the sum of 20, 5 and 10, leaving only B in the list.
                if (isConstant.HasValue)
                {
                    sum += isConstant.Value;
                }
                else
                {
                    sum += checkBoxAccount.ClearConstantSubAccounts(fromDate);
                    accounts.Add(checkBoxAccount);
                }
            }

            // A new list replaces the old one, so any other holder of the old list still sees the
            // removed children.
            this.CheckBoxAccounts = accounts;
            return sum;
        }

        public override void Sort()
        {
            // The order comes from CheckBoxAccount's own comparison; null children or a null list
            // are not guarded here.
            this.CheckBoxAccounts.Sort();
        }

        public override string ToString()
        {
            // Brackets set the composite apart from leaf accounts in displayed lists.
            return "[" + this.Title + "]";
        }
    }
}
