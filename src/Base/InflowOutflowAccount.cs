/*
 * Combines an inflow and an outflow sub-account into one balance: inflow minus outflow plus a
 * carried InitialBalance. The day-forecast methods fill fresh per-day lists from each sub-account,
 * then add the daily difference into the caller's list. AdjustStartDate and
 * ClearConstantSubAccounts both fold value taken from the sub-accounts into InitialBalance.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CashCalc.Base
{

	[Serializable]
	[XmlRoot("InflowOutflowAccount")]
	public sealed class InflowOutflowAccount : Account
	{

		public InflowOutflowAccount()
		{
			Title = "Inflow Outflow Account";
			InitialBalance = 0;
			InflowAccount = new CheckBoxAccount(new CompositeAccount("Inflow"));
			OutflowAccount = new CheckBoxAccount(new CompositeAccount("Outflow"));
		}

		public decimal InitialBalance { get; set; }

		public CheckBoxAccount InflowAccount { get; set; }

		public CheckBoxAccount OutflowAccount { get; set; }

		public override AmountWithDeviation ExpectedBalance(DateTime date)
		{
			// For example, inflow 100, outflow 30 and InitialBalance 5 give 75.
			return InflowAccount.ExpectedBalance(date) - OutflowAccount.ExpectedBalance(date) + InitialBalance;
		}

		public override AmountExplanation Explain(DateTime date)
		{
			// InitialBalance is not part of the explanation, only the two sub-accounts are.
			return InflowAccount.Explain(date) - OutflowAccount.Explain(date);
		}

		public override void ComputeDayForecast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountWithDeviation> dayForecast)
		{
			// Dates are cut to midnight so the loop's keys match the keys of the per-day lists.
			firstDay = firstDay.Date;
			lastDay = lastDay.Date;
			// Separate lists keep each sub-account's result apart until the subtraction.
			var inflow = GetZeroDayForecast(firstDay, lastDay);
			var outflow = GetZeroDayForecast(firstDay, lastDay);
			InflowAccount.ComputeDayForecast(firstDay, lastDay, inflow);
			OutflowAccount.ComputeDayForecast(firstDay, lastDay, outflow);
			for (DateTime curDate = firstDay; curDate <= lastDay; curDate = curDate.AddDays(1))
			{
				// A missing day starts at zero so the += also works when other accounts have
				// already written that day.
				if (!dayForecast.ContainsKey(curDate))
				{
					dayForecast[curDate] = AmountWithDeviation.Zero;
				}
				// InitialBalance is added to every day in the range, not just the first.
				dayForecast[curDate] += (inflow[curDate] - outflow[curDate] + InitialBalance);
			}
		}

		public override void ExplainDayForcast(DateTime firstDay, DateTime lastDay, SortedList<DateTime, AmountExplanation> dayForecastExplanation)
		{
			firstDay = firstDay.Date;
			lastDay = lastDay.Date;
			var inflow = GetZeroDayExplanation(firstDay, lastDay);
			var outflow = GetZeroDayExplanation(firstDay, lastDay);
			InflowAccount.ExplainDayForcast(firstDay, lastDay, inflow);
			OutflowAccount.ExplainDayForcast(firstDay, lastDay, outflow);
			for (DateTime curDate = firstDay; curDate <= lastDay; curDate = curDate.AddDays(1))
			{
				if (!dayForecastExplanation.ContainsKey(curDate))
				{
					dayForecastExplanation[curDate] = AmountExplanation.Zero;
				}
				dayForecastExplanation[curDate] += (inflow[curDate] - outflow[curDate]);
			}
		}

		public override void AdjustStartDate(DateTime date)
		{
			var prevBalance = ExpectedBalance(date);
			InflowAccount.AdjustStartDate(date);
			OutflowAccount.AdjustStartDate(date);
			var currBalance = ExpectedBalance(date);
			// Keeps the balance at date unchanged: if it was 50 before and 40 after,
			// InitialBalance grows by 10. Only Amount is carried over, not the deviation.
			InitialBalance += prevBalance.Amount - currBalance.Amount;
		}

		public override AmountWithDeviation? IsConstant(DateTime fromDate)
		{
			// Null is returned for every date, so this account is never treated as constant.
			return null;
		}

		public override AmountWithDeviation ClearConstantSubAccounts(DateTime fromDate)
		{
			var inflowConstAmount = InflowAccount.ClearConstantSubAccounts(fromDate);
			var outflowConstAmount = OutflowAccount.ClearConstantSubAccounts(fromDate);
			InitialBalance += (inflowConstAmount - outflowConstAmount).Amount;
			// Returns zero because the constant amounts now live in InitialBalance.
			return AmountWithDeviation.Zero;
		}

		public override void Sort()
		{
			InflowAccount.Sort();
			OutflowAccount.Sort();
		}


	}

}
