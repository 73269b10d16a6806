/*
 * Drives the real windows and dialogs through their named controls and checks what a user would
 * see. Find locates a control anywhere in a window's control tree, and Click fires a menu entry as
 * a user would. Rows and Row turn forecast rows into strings in the same "month | balance |
 * deviation" form, so whole rows can be compared. OpenSample saves the model sample to a temporary
 * file and loads it, so every window test starts from the same forecast.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using CashCalc.Base;
using CashCalc.Dialogs;
using CashCalc.UserControls;
using Xunit;

namespace CashCalc.Tests
{
    /// <summary>
    /// Tests that make controls; they need a display (xvfb-run). Steps that wait on a modal dialog
    /// are tried by hand in the running program instead.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Searches nested containers too, and Single throws unless exactly one control has the
        /// name. The cast goes through object so T may be any reference type.
        /// </summary>
        private static T Find<T>(Control form, string name) where T : class
        {
            return (T)(object)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Looks only one level down, in the drop-down items of each top menu, so the name must be
        /// unique across all menus. Cast throws if any top item is not a ToolStripMenuItem.
        /// </summary>
        private static void Click(MainForm form, string menuItemName)
        {
            Find<MenuStrip>(form, "menuStrip").Items.Cast<ToolStripMenuItem>().SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>())
                .Single(item => item.Name == menuItemName).PerformClick();
        }

        /// <summary>
        /// Joins the sub-item texts of each list row with " | " to match the form built by Row.
        /// </summary>
        private static string[] Rows(MainForm form)
        {
            return Find<ListView>(form, "forecastListView").Items.Cast<ListViewItem>()
                .Select(item => string.Join(" | ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(subItem => subItem.Text))).ToArray();
        }

        private static string[] Titles(MainForm form, string listName)
        {
            return Find<CheckedListBox>(form, listName).Items.Cast<object>().Select(item => item.ToString()).ToArray();
        }

        /// <summary>
        /// "N2" follows the current culture: Row("2024-01", 1004, 30) gives "2024-01 | 1,004.00 |
        /// 30.00" where a comma groups thousands.
        /// </summary>
        private static string Row(string month, decimal balance, double deviation)
        {
            return month + " | " + balance.ToString("N2") + " | " + deviation.ToString("N2");
        }

        /// <summary>
        /// A main window, as Program makes it, showing the sample forecast from January to June 2024.
        /// </summary>
        private static MainForm OpenSample()
        {
            // The file is filled with the forecast from January to June 2024, opened, and removed
            // once loaded.
            string fileName = Path.GetTempFileName();
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(XmlCashCalc)).Serialize(stream, new XmlCashCalc(ModelTests.Sample(), new DateTime(2024, 1, 1), new DateTime(2024, 6, 30)));
            }

            var form = new MainForm();
            form.OpenFile(fileName);
            File.Delete(fileName);
            return form;
        }

        /// <summary>
        /// An empty window spans today's month to the same month next year, which is 13 rows, with
        /// a zero balance and a zero deviation.
        /// </summary>
        [Fact]
        public void NewWindowForecastsAYearFromToday()
        {
            var rows = Rows(new MainForm());

            Assert.Equal(13, rows.Length);
            Assert.Equal(Row(DateTime.Today.ToString("yyyy-MM"), 0, 0), rows[0]);
        }

        [Fact]
        public void OpenedForecastShowsSortedAccountsAndMonthRows()
        {
            var form = OpenSample();
            var inflow = Find<CheckedListBox>(form, "inflowCheckedListBox");

            // January to June gives six month rows. January's balance of 1004 and deviation of 30
            // match the model test.
            Assert.Equal(6, Rows(form).Length);
            Assert.Equal(Row("2024-01", 1004, 30), Rows(form)[0]);
            // Titled accounts are listed alphabetically, and the untitled week and month accounts
            // show as "Week Account" and "Month Account". The nested composite shows in brackets.
            Assert.Equal(new[] { "Bonus", "Disabled", "Month Account", "Salary", "Week Account" }, Titles(form, "inflowCheckedListBox").Where(title => !title.StartsWith("[")));
            Assert.Contains("[Nested]", Titles(form, "inflowCheckedListBox"));
            // Every account except the one with Enabled off starts ticked.
            Assert.Equal(inflow.Items.Count - 1, inflow.CheckedItems.Count);
            Assert.Equal(new[] { "Fee", "Rent" }, Titles(form, "outflowCheckedListBox"));
        }

        [Fact]
        public void TickingAnAccountChangesTheForecast()
        {
            var form = OpenSample();
            var inflow = Find<CheckedListBox>(form, "inflowCheckedListBox");

            // Unticking Salary takes off its 300 and its deviation of 30, so 1004 - 300 = 704 with
            // deviation 0.
            inflow.SetItemChecked(Array.IndexOf(Titles(form, "inflowCheckedListBox"), "Salary"), false);
            Assert.Equal(Row("2024-01", 704, 0), Rows(form)[0]);

            // Ticking the disabled one-time account adds its 5000 on 1 January, giving 704 + 5000
            // = 5704.
            inflow.SetItemChecked(Array.IndexOf(Titles(form, "inflowCheckedListBox"), "Disabled"), true);
            Assert.Equal(Row("2024-01", 5704, 0), Rows(form)[0]);
        }

        [Fact]
        public void SavedForecastReopensAfterNew()
        {
            var form = OpenSample();
            var rows = Rows(form);
            string fileName = Path.GetTempFileName();

            form.SaveFile(fileName);
            // New brings back today's empty forecast, so the rows that come back must have been
            // read from the saved file.
            Click(form, "newToolStripMenuItem");
            Assert.Equal(Row(DateTime.Today.ToString("yyyy-MM"), 0, 0), Rows(form)[0]);
            form.OpenFile(fileName);
            File.Delete(fileName);

            Assert.Equal(rows, Rows(form));
        }

        [Fact]
        public void MovingTheStartKeepsTheBalances()
        {
            var form = OpenSample();
            Find<DateTimePicker>(form, "fromDateTimePicker").Value = new DateTime(2024, 3, 1);
            // Split('|')[1] keeps the spaces around the balance, which is fine because both sides
            // are cut the same way.
            var balances = Rows(form).Select(row => row.Split('|')[1]).ToArray();

            Click(form, "moveStartToolStripMenuItem");

            Assert.Equal(balances, Rows(form).Select(row => row.Split('|')[1]));
            // Bonus was paid on 15 January and both outflows ended in January, so none of them
            // survive a start on 1 March.
            Assert.DoesNotContain("Bonus", Titles(form, "inflowCheckedListBox"));
            Assert.Empty(Find<CheckedListBox>(form, "outflowCheckedListBox").Items);
            // On 1 March no remaining account has changed yet, so the whole balance is initial.
            Assert.Equal(1494m, Find<NumericUpDown>(form, "initialBalanceNumericUpDown").Value);
        }

        [Fact]
        public void RangeInOneMonthShowsTheMessage()
        {
            var form = OpenSample();

            // 1 January to 20 January lies in one month, which the window refuses with a message
            // and no rows.
            Find<DateTimePicker>(form, "toDateTimePicker").Value = new DateTime(2024, 1, 20);

            Assert.Empty(Rows(form));
            Assert.Equal("First month must be strictly before the last month", Find<Label>(form, "forecastMessageLabel").Text);

            // Moving the end into February gives two month rows and clears the message.
            Find<DateTimePicker>(form, "toDateTimePicker").Value = new DateTime(2024, 2, 20);
            Assert.Equal(2, Rows(form).Length);
            Assert.Equal(string.Empty, Find<Label>(form, "forecastMessageLabel").Text);
        }

        [Fact]
        public void AccountDialogReturnsTheEditedAccountWithItsTitle()
        {
            // The only exception is on 10 March, a day the account pays anyway, since it runs
            // every two months from 10 January.
            var exceptions = new Common.SerializableSortedList<DateTime, AmountWithDeviation>();
            exceptions[new DateTime(2024, 3, 10)] = new AmountWithDeviation { Amount = 7 };
            var monthAccount = new EveryNthMonthAccount(new DateTime(2024, 1, 10), DateTime.MaxValue.Date, 100, 5, 2, exceptions) { Title = "Rent" };

            var form = new AccountForm(monthAccount);
            var edited = (EveryNthMonthAccount)form.Account;
            Assert.Equal("Rent", edited.Title);
            Assert.Equal(2, edited.Step);
            Assert.Equal(DateTime.MaxValue.Date, edited.EndDate);
            // 100 on 10 January plus the exception of 7 in place of 100 on 10 March gives 107.
            Assert.Equal(107m, edited.ExpectedBalance(new DateTime(2024, 3, 10)).Amount);
            // No end: the end date picker is off with its box unticked.
            Assert.False(Find<DateTimePicker>(form, "endDateTimePicker").Enabled);
            // An account without exceptions on the same dates shows no exceptions.
            Find<EnumerableAccountUserControl>(form, "enumerableAccountUserControl").Account = new EveryNthMonthAccount(new DateTime(2024, 1, 10), DateTime.MaxValue.Date, 100, 5, 2);
            Assert.Empty(Find<ListView>(form, "exceptionListView").Items);

            // Editing the title box must show up in the Account that the dialog builds.
            form = new AccountForm(new ContinuousMonthAccount(new DateTime(2024, 1, 1), new DateTime(2024, 2, 1), 300, 3) { Title = "Salary" });
            Find<TextBox>(form, "titleTextBox").Text = "Wage";
            var continuous = (ContinuousMonthAccount)form.Account;
            Assert.Equal("Wage", continuous.Title);
            // 300 per 30 days grows by 10 a day, and the 31 days from 1 January to the end on 1
            // February give 310.
            Assert.Equal(310m, continuous.ExpectedBalance(new DateTime(2024, 3, 1)).Amount);
            Assert.False(Find<DateTimePicker>(new AccountForm(new ContinuousMonthAccount(new DateTime(2024, 1, 1), DateTime.MaxValue.Date, 0, 0)), "endDateTimePicker").Enabled);
        }

        [Fact]
        public void MeanAndSampleStandardDeviationOfTypedValues()
        {
            var meanForm = new GetMeanForm();
            // The form is shown because Button.PerformClick does nothing on a control that cannot
            // be selected.
            meanForm.Show();
            // Commas, semicolons, spaces and line breaks all separate values here. The eight
            // values sum to 40, giving a mean of 5.
            Find<TextBox>(meanForm, "valuesTextBox").Text = "2, 4;4 4\n5 5 7 9";
            Find<Button>(meanForm, "okButton").PerformClick();
            Assert.Equal(DialogResult.OK, meanForm.DialogResult);
            Assert.Equal(5.0, meanForm.Mean, 9);

            var stdDevForm = new GetStdDevForm();
            stdDevForm.Show();
            Find<TextBox>(stdDevForm, "valuesTextBox").Text = "2 4 4 4 5 5 7 9";
            Find<Button>(stdDevForm, "okButton").PerformClick();
            // Squared distances from the mean 5 add up to 9+1+1+1+0+0+4+16 = 32, and the sample
            // form divides by n - 1 = 7.
            Assert.Equal(Math.Sqrt(32.0 / 7), stdDevForm.StdDev, 9);
        }

        [Fact]
        public void CsvExportWritesBothSections()
        {
            var account = ModelTests.Sample();
            var form = new ExportInflowOutflowToCsvForm(
                account.InflowAccount.ExplainPeriod(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)),
                account.OutflowAccount.ExplainPeriod(new DateTime(2024, 1, 1), new DateTime(2024, 1, 31)));
            // The invariant culture keeps '.' as the decimal point, so the number strings below do
            // not depend on the machine.
            Find<RadioButton>(form, "invariantRadioButton").Checked = true;

            // GetCSV is not public, so it is reached through reflection. Its text is then split on
            // the platform line break.
            var lines = ((string)typeof(ExportInflowOutflowToCsvForm).GetMethod("GetCSV", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null))
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            Assert.Equal("Name;Amount;Percents;", lines[0]);
            // January inflow is 1000 + 300 + 5 Mondays × 10 + 100 + 4 nested payments = 1454, and
            // Bonus makes up 1000 / 1454 ≈ 68.77 percent.
            Assert.Equal("Total Inflow;1454;100;", lines[1]);
            Assert.StartsWith("Bonus;1000;68.7", lines[2]);
            Assert.Equal(";;;", lines[7]);
            Assert.Equal("Total Outflow;500;100;", lines[8]);
            // Rent is 300 of the 500 outflow, which is 60 percent, and Fee's 200 is 40 percent.
            Assert.Equal("Rent;300;60;", lines[9]);
            Assert.Equal("Fee;200;40;", lines[10]);
        }
    }
}
