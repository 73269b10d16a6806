/*
 * Checks the account model without windows: month and day forecasts, explanations, moving the
 * start date, XML round trips and refused ranges. Sample builds one inflow and outflow forecast
 * that holds every account kind, and the window tests reuse it. Each test builds a fresh sample,
 * because moving the start date changes the accounts in place. Expected amounts are traced by hand
 * from the sample's dates, for example the five Mondays in January 2024.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using CashCalc.Base;
using CashCalc.Common;
using Xunit;

namespace CashCalc.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// 1 January 2024 is a Monday and starts a leap year, and the expected counts of Mondays
        /// and days depend on both.
        /// </summary>
        private static readonly DateTime Jan1 = new DateTime(2024, 1, 1);

        /// <summary>
        /// InitialBalance 50; inflow: one-time 1000 on 15 Jan, 300 per 30 days (deviation 30),
        /// 10 every Monday, 100 on the 10th of each month with 150 instead on 10 Feb (and an
        /// exception on 11 Feb that is not a change date), a disabled one-time 5000, and a nested
        /// composite with 1 every 10 days in January; outflow: one-time 200 on 1 Jan and 300 per 30
        /// days in January.
        /// </summary>
        internal static InflowOutflowAccount Sample()
        {
            // The 11 February entry falls outside the account's own dates, which lets the tests
            // check that such entries are ignored and still saved.
            var exceptions = new SerializableSortedList<DateTime, AmountWithDeviation>();
            exceptions[new DateTime(2024, 2, 10)] = new AmountWithDeviation { Amount = 150 };
            exceptions[new DateTime(2024, 2, 11)] = new AmountWithDeviation { Amount = 999 };
            var nested = new CompositeAccount("Nested");
            // Every 10 days from 1 January to 31 January pays on the 1st, 11th, 21st and 31st,
            // which is four payments of 1.
            nested.CheckBoxAccounts.Add(new CheckBoxAccount(new EveryNthDayAccount(Jan1, new DateTime(2024, 1, 31), 1, 0, 10, new SerializableSortedList<DateTime, AmountWithDeviation>())));

            var account = new InflowOutflowAccount { InitialBalance = 50 };
            // The inflow and outflow sides are read through their CompositeAccount so that
            // accounts can be added to them.
            var inflow = ((CompositeAccount)account.InflowAccount.Account).CheckBoxAccounts;
            inflow.Add(new CheckBoxAccount(new ConstantAccount(new DateTime(2024, 1, 15), 1000, 0) { Title = "Bonus" }));
            inflow.Add(new CheckBoxAccount(new ContinuousMonthAccount(Jan1, new DateTime(2024, 12, 31), 300, 30) { Title = "Salary" }));
            inflow.Add(new CheckBoxAccount(new WeekAccount(Jan1, new DateTime(2024, 12, 31), 10, 0, WeekAccount.DayFlags.Monday)));
            inflow.Add(new CheckBoxAccount(new EveryNthMonthAccount(new DateTime(2024, 1, 10), new DateTime(2024, 12, 31), 100, 0, 1, exceptions)));
            // With Enabled off this account stays in the list but is left out of the sums.
            inflow.Add(new CheckBoxAccount(new ConstantAccount(Jan1, 5000, 0) { Title = "Disabled" }) { Enabled = false });
            inflow.Add(new CheckBoxAccount(nested));
            var outflow = ((CompositeAccount)account.OutflowAccount.Account).CheckBoxAccounts;
            outflow.Add(new CheckBoxAccount(new ConstantAccount(Jan1, 200, 0) { Title = "Fee" }));
            outflow.Add(new CheckBoxAccount(new ContinuousMonthAccount(Jan1, new DateTime(2024, 1, 31), 300, 0) { Title = "Rent" }));
            return account;
        }

        [Fact]
        public void MonthAndDayForecastSumEveryKind()
        {
            var account = Sample();
            // The range from 1 January to 5 March gives one key per month, for January, February
            // and March.
            var months = Account.GetZeroMonthForecast(Jan1, new DateTime(2024, 3, 5));
            account.ComputeMonthForecast(Jan1, new DateTime(2024, 3, 5), months);

            // 31 Jan: 50 + 1000 + 300 + 5 Mondays + 100 + 4 days - 200 - 300.
            Assert.Equal(1004m, months[Jan1].Amount);
            // Only Salary has a deviation, so January carries its 30 unchanged.
            Assert.Equal(30.0, months[Jan1].AmountDeviation, 9);
            // 29 Feb: 59 days of salary, 9 Mondays, 100 + 150 on the 10ths.
            Assert.Equal(1484m, months[new DateTime(2024, 2, 1)].Amount);
            // The deviation grows with the square root of the days: 30 per 30 days over 59 days
            // gives √59 × 30 / √30.
            Assert.Equal(Math.Sqrt(59.0) * 30 / Math.Sqrt(30.0), months[new DateTime(2024, 2, 1)].AmountDeviation, 9);
            Assert.Equal(3, months.Count);

            var days = Account.GetZeroDayForecast(new DateTime(2024, 1, 14), new DateTime(2024, 1, 15));
            account.ComputeDayForecast(new DateTime(2024, 1, 14), new DateTime(2024, 1, 15), days);
            // By 14 January Salary and Rent have each grown 13 days × 10 = 130. Two Mondays (1st
            // and 8th) and two nested payments (1st and 11th) have been paid.
            Assert.Equal(50m + 130 + 20 + 100 + 2 - 200 - 130, days[new DateTime(2024, 1, 14)].Amount);
            // 15 January adds Bonus, one more day of Salary and Rent, and the third Monday.
            Assert.Equal(50m + 1000 + 140 + 30 + 100 + 2 - 200 - 140, days[new DateTime(2024, 1, 15)].Amount);
        }

        [Fact]
        public void ExplanationsGiveOneEntryPerAccount()
        {
            var account = Sample();
            var period = account.InflowAccount.ExplainPeriod(Jan1, new DateTime(2024, 2, 29));

            // A continuous account explains a change on each day after StartDate, 59 days here.
            Assert.Equal(1000m + 590 + 90 + 250 + 4, period.Amount.Amount);
            // Bonus, Salary, the week account, the month account and Nested each give one entry.
            // The disabled account is left out.
            Assert.Equal(5, period.Explanation.Count);
            Assert.Equal(5, period.Explanation.Select(tuple => tuple.Item1).Distinct().Count());
            // 100 on 10 January plus the 150 exception on 10 February. The 999 on 11 February is
            // not counted.
            Assert.Equal(250m, period.Explanation.Single(tuple => tuple.Item1 is EveryNthMonthAccount).Item2.Amount);
            Assert.Equal(Math.Sqrt(59.0) * 30 / Math.Sqrt(30.0), period.Explanation.Single(tuple => tuple.Item1.Title == "Salary").Item2.AmountDeviation, 9);
            // The shared Zero explanation lists no accounts.
            Assert.Empty(AmountExplanation.Zero.Explanation);

            var months = Account.GetZeroMonthExplanation(Jan1, new DateTime(2024, 2, 1));
            // Each month key is filled with the explanation of that month alone.
            account.ExplainMonthForcast(Jan1, new DateTime(2024, 2, 1), months);
            // Inflow minus outflow: the outflow accounts stand once each, negated.
            Assert.Equal(7, months[Jan1].Explanation.Count);
            Assert.Equal(-300m, months[Jan1].Explanation.Single(tuple => tuple.Item1.Title == "Rent").Item2.Amount);
            // The month explanation leaves out the initial balance of 50, so it is 1004 - 50 =
            // 954.
            Assert.Equal(1004m - 50, months[Jan1].Amount.Amount);
            // In February only Salary, the Monday account and the 10th-of-month account still
            // change.
            Assert.Equal(3, months[new DateTime(2024, 2, 1)].Explanation.Count);
        }

        [Fact]
        public void MovingTheStartKeepsTheBalanceAndDropsEndedAccounts()
        {
            var account = Sample();
            var from = new DateTime(2024, 3, 1);
            var before = account.ExpectedBalance(from).Amount;
            var later = account.ExpectedBalance(new DateTime(2024, 6, 20)).Amount;

            // The start is moved first and the accounts that have stopped changing are cleared
            // after it. Both balances below must survive the pair of calls.
            account.AdjustStartDate(from);
            account.ClearConstantSubAccounts(from);

            Assert.Equal(before, account.ExpectedBalance(from).Amount);
            Assert.Equal(later, account.ExpectedBalance(new DateTime(2024, 6, 20)).Amount);
            var inflow = ((CompositeAccount)account.InflowAccount.Account).CheckBoxAccounts;
            // The order stays the order the accounts were added in, less Bonus. Sorting happens
            // only in the window.
            Assert.Equal(new[] { "Salary", "Week Account", "Month Account", "Disabled", "[Nested]" }, inflow.Select(item => item.ToString()));
            Assert.Empty(((CompositeAccount)account.OutflowAccount.Account).CheckBoxAccounts);
            // Asked directly, the disabled account still reports its 5000.
            Assert.Equal(5000m, inflow.Single(item => !item.Enabled).ExpectedBalance(from).Amount);
        }

        [Fact]
        public void SavedForecastLoadsWithEveryKind()
        {
            var saved = new XmlCashCalc(Sample(), Jan1, new DateTime(2024, 6, 30));
            var serializer = new XmlSerializer(typeof(XmlCashCalc));
            var writer = new StringWriter();
            serializer.Serialize(writer, saved);
            // Serializing and reading the whole file model back must give the same balance on
            // every day up to ToDate.
            var loaded = (XmlCashCalc)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(saved.ToDate, loaded.ToDate);
            for (var date = Jan1; date <= saved.ToDate; date = date.AddDays(1))
            {
                Assert.Equal(saved.InflowOutflowAccount.ExpectedBalance(date), loaded.InflowOutflowAccount.ExpectedBalance(date));
            }

            var inflow = ((CompositeAccount)loaded.InflowOutflowAccount.InflowAccount.Account).CheckBoxAccounts;
            // Both exceptions come back, including the one off the account's own dates.
            Assert.Equal(2, ((EveryNthMonthAccount)inflow[3].Account).Exceptions.Count);
            // An empty exception list loads as empty.
            Assert.Empty(((EnumerableAccount)((CompositeAccount)inflow[5].Account).CheckBoxAccounts[0].Account).Exceptions);
            // The Enabled flag is saved and read back.
            Assert.False(inflow[4].Enabled);

            // A single account tree is also round-tripped on its own, without the surrounding
            // file.
            var xmlSerializer = new XmlSerializer(typeof(XmlAccount));
            writer = new StringWriter();
            xmlSerializer.Serialize(writer, new XmlAccount(saved.InflowOutflowAccount.InflowAccount));
            var account = ((XmlAccount)xmlSerializer.Deserialize(new StringReader(writer.ToString()))).Account;
            Assert.Equal(saved.InflowOutflowAccount.InflowAccount.ExpectedBalance(saved.ToDate), account.ExpectedBalance(saved.ToDate));
        }

        [Fact]
        public void RefusedRangesThrow()
        {
            var account = Sample();
            // A month forecast must span more than one month, and a day forecast more than one
            // day.
            Assert.Throws<ArgumentException>(() => Account.GetZeroMonthForecast(Jan1, new DateTime(2024, 1, 31)));
            Assert.Throws<ArgumentException>(() => Account.GetZeroDayForecast(Jan1, Jan1.AddHours(5)));
            // A range whose end comes before its start is refused.
            Assert.Throws<ArgumentException>(() => account.ComputeMonthForecast(new DateTime(2024, 2, 1), Jan1, new SortedList<DateTime, AmountWithDeviation>()));
            // An empty period cannot be explained.
            Assert.Throws<ArgumentException>(() => account.ExplainPeriod(Jan1, Jan1));
        }

        [Fact]
        public void EnumerableAccountRules()
        {
            // Without an end the dates run on: the balance stops at the asked date and is never constant.
            var open = new EveryNthMonthAccount(new DateTime(2024, 1, 31), DateTime.MaxValue.Date, 10, 3, 1);
            // A start on the 31st falls back to 29 February 2024 and returns to 31 March, so the
            // shortening does not carry over.
            Assert.Equal(new[] { 31, 29, 31 }, open.Dates.Take(3).Select(date => date.Day));
            // By 29 March only the 31 January and 29 February payments count: 2 × 10 = 20.
            Assert.Equal(20m, open.ExpectedBalance(new DateTime(2024, 3, 29)).Amount);
            // Deviations add in quadrature: √(3² + 3²) = √18.
            Assert.Equal(Math.Sqrt(18.0), open.ExpectedBalance(new DateTime(2024, 3, 29)).AmountDeviation, 9);
            Assert.Null(open.IsConstant(new DateTime(3000, 1, 1)));
            // 28 March is not a payment date, so the shared Zero instance itself comes back.
            Assert.Same(AmountExplanation.Zero, open.Explain(new DateTime(2024, 3, 28)));

            // 1 to 7 January 2024 runs from a Monday to a Sunday, so there are two payments of 5.
            var ended = new WeekAccount(Jan1, new DateTime(2024, 1, 7), 5, 0, WeekAccount.DayFlags.Monday | WeekAccount.DayFlags.Sunday);
            Assert.Null(ended.IsConstant(new DateTime(2024, 1, 6)));
            // From its last date, 7 January, the account stays at 10.
            Assert.Equal(10m, ended.IsConstant(new DateTime(2024, 1, 7)).Value.Amount);

            // Start dates move in whole steps.
            var quarterly = new EveryNthMonthAccount(new DateTime(2024, 1, 15), DateTime.MaxValue.Date, 1, 0, 3);
            // From 15 January, 3-month steps give 15 April, which is before 1 May, and then 15
            // July.
            quarterly.AdjustStartDate(new DateTime(2024, 5, 1));
            Assert.Equal(new DateTime(2024, 7, 15), quarterly.StartDate);
            var weekly = new EveryNthDayAccount(Jan1, DateTime.MaxValue.Date, 1, 0, 7);
            // From 1 January, 7-day steps give 8 January, which is before the 9th, and then 15
            // January.
            weekly.AdjustStartDate(new DateTime(2024, 1, 9));
            Assert.Equal(new DateTime(2024, 1, 15), weekly.StartDate);
        }
    }
}
