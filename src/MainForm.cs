/*
 * Main window that keeps one XmlCashCalc in cashCalc and mirrors it in the controls. The date
 * pickers and the balance box write their values back into it. The two checked lists show the
 * inflow and outflow sub-accounts, and the list view shows the month-end forecast computed from
 * it. Every change to the accounts ends in UpdateLists, which sorts, refills both lists and
 * recomputes the forecast. Date, balance and tick changes recompute only the forecast, and
 * ShowCashCalc is the one path by which a whole forecast reaches the screen.
 */
namespace CashCalc
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using CashCalc.Base;
    using CashCalc.Dialogs;

    /// <summary>
    /// Main window. Holds one forecast (XmlCashCalc): its dates, the initial balance, the inflow and
    /// outflow accounts, and the month-end balances from FromDate to ToDate.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Pairs of description and pattern for the open and save dialogs; the first pair, xml
        /// files, is the one shown by default.
        /// </summary>
        private string filter = "Xml files (*.xml)|*.xml|All files (*.*)|*.*";

        /// <summary>
        /// Replaced whole only by ShowCashCalc; the handlers read and change it in place.
        /// </summary>
        private XmlCashCalc cashCalc;

        public MainForm()
        {
            this.InitializeComponent();
            // InitializeComponent comes first so the controls exist; the New handler then fills
            // the window with an empty forecast.
            this.newToolStripMenuItem_Click(this, EventArgs.Empty);
        }

        private InflowOutflowAccount InflowOutflowAccount
        {
            get
            {
                return this.cashCalc.InflowOutflowAccount;
            }
        }

        /// <summary>
        /// Any tab other than the inflow tab counts as outflow.
        /// </summary>
        private bool IsInflowSelected
        {
            get
            {
                return this.accountsTabControl.SelectedTab == this.inflowTabPage;
            }
        }

        private CheckBoxAccount SelectedAccount
        {
            get
            {
                // The lists hold the CheckBoxAccount objects themselves, so the selection is cast
                // back to one; it is null when nothing is selected on the current tab.
                return (CheckBoxAccount)(this.IsInflowSelected ? this.inflowCheckedListBox : this.outflowCheckedListBox).SelectedItem;
            }
        }

        private CompositeAccount SelectedCompositeAccount
        {
            get
            {
                // Root of the current tab, where new accounts are added and from which selected
                // ones are removed.
                return (CompositeAccount)(this.IsInflowSelected ? this.InflowOutflowAccount.InflowAccount : this.InflowOutflowAccount.OutflowAccount).Account;
            }
        }

        public void OpenFile(string fileName)
        {
            XmlCashCalc openedCashCalc;

            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    // The serializer reports content it cannot read as XmlCashCalc as an
                    // InvalidOperationException; ShowCashCalc runs only after success, so a
                    // refused file leaves the window as it was.
                    openedCashCalc = (XmlCashCalc)new XmlSerializer(typeof(XmlCashCalc)).Deserialize(stream);
                }
            }
            catch (InvalidOperationException exception)
            {
                // The inner exception tells what in the file is not a forecast.
                string message = exception.InnerException == null ? exception.Message : exception.Message + " " + exception.InnerException.Message;
                MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.ShowCashCalc(openedCashCalc);
        }

        public void SaveFile(string fileName)
        {
            // File.Create overwrites an existing file; the dates and balance saved are those the
            // control handlers have written into cashCalc.
            using (var stream = File.Create(fileName))
            {
                new XmlSerializer(typeof(XmlCashCalc)).Serialize(stream, this.cashCalc);
            }
        }

        private void ShowCashCalc(XmlCashCalc newCashCalc)
        {
            // Assigned before the controls are set, because setting them raises their ValueChanged
            // handlers, which write back into cashCalc and recompute the forecast; the other way
            // round they would write into the previous forecast.
            this.cashCalc = newCashCalc;
            this.fromDateTimePicker.Value = newCashCalc.FromDate;
            this.toDateTimePicker.Value = newCashCalc.ToDate;
            this.initialBalanceNumericUpDown.Value = newCashCalc.InflowOutflowAccount.InitialBalance;
            // The value handlers recompute only the forecast, so the lists still show the previous
            // accounts until this call refills them.
            this.UpdateLists();
        }

        private void UpdateLists()
        {
            // Sorting first makes the list order follow the model's sorted order.
            this.InflowOutflowAccount.Sort();
            this.FillList(this.inflowCheckedListBox, this.InflowOutflowAccount.InflowAccount);
            this.FillList(this.outflowCheckedListBox, this.InflowOutflowAccount.OutflowAccount);
            this.UpdateForecast();
        }

        private void FillList(CheckedListBox listBox, CheckBoxAccount rootAccount)
        {
            listBox.BeginUpdate();
            listBox.Items.Clear();

            foreach (CheckBoxAccount checkBoxAccount in ((CompositeAccount)rootAccount.Account).CheckBoxAccounts)
            {
                // Each account is added ticked exactly when it is enabled; BeginUpdate above holds
                // redrawing until EndUpdate.
                listBox.Items.Add(checkBoxAccount, checkBoxAccount.Enabled);
            }

            listBox.EndUpdate();
        }

        /// <summary>
        /// Shows a row per month with its month-end balance, or, instead of rows, the message of a
        /// range that the model refuses.
        /// </summary>
        private void UpdateForecast()
        {
            this.forecastListView.BeginUpdate();
            this.forecastListView.Items.Clear();
            // Clearing first removes an old refusal message once the range is accepted again.
            this.forecastMessageLabel.Text = string.Empty;

            try
            {
                // Starts with a zero entry per month from FromDate to ToDate, which
                // ComputeMonthForecast then fills in place.
                var monthForecast = Account.GetZeroMonthForecast(this.cashCalc.FromDate, this.cashCalc.ToDate);
                this.InflowOutflowAccount.ComputeMonthForecast(this.cashCalc.FromDate, this.cashCalc.ToDate, monthForecast);

                foreach (var kvp in monthForecast)
                {
                    // Month labels use the invariant culture so they read the same everywhere,
                    // while both amounts follow the user's culture with two decimals; 1234.5 shows
                    // as 1,234.50 under US English.
                    ListViewItem lvi = this.forecastListView.Items.Add(kvp.Key.ToString("yyyy-MM", CultureInfo.InvariantCulture));
                    lvi.SubItems.Add(kvp.Value.Amount.ToString("N2"));
                    lvi.SubItems.Add(kvp.Value.AmountDeviation.ToString("N2"));
                }
            }
            catch (ArgumentException exception)
            {
                // On a refused range the list stays empty and only this message shows.
                this.forecastMessageLabel.Text = exception.Message;
            }

            // Placed after the catch so BeginUpdate is matched even when the range is refused.
            this.forecastListView.EndUpdate();
        }

        private void EditAccount(Account account, Action<Account> setAccount)
        {
            // Shared by add and edit: the dialog works on the given account, and only on OK does
            // setAccount decide where the result goes; Cancel changes nothing.
            AccountForm form = new AccountForm(account);

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                setAccount(form.Account);
                // UpdateLists sorts again, so the new or edited account may move within its list.
                this.UpdateLists();
            }
        }

        #region event handling

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // An empty InflowOutflowAccount from today to one year later.
            this.ShowCashCalc(new XmlCashCalc(new InflowOutflowAccount(), DateTime.Today, DateTime.Today.AddYears(1)));
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var openFile = new OpenFileDialog();
            openFile.Filter = this.filter;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFile.RestoreDirectory = true;

            if (openFile.ShowDialog() == DialogResult.OK)
            {
                this.OpenFile(openFile.FileName);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var saveFile = new SaveFileDialog();
            saveFile.Filter = this.filter;
            saveFile.RestoreDirectory = true;

            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                this.SaveFile(saveFile.FileName);
            }
        }

        private void exportToCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Both roots explain the same FromDate to ToDate period; an ArgumentException from
                // either shows as a message and no export dialog opens.
                var form = new ExportInflowOutflowToCsvForm(
                    this.InflowOutflowAccount.InflowAccount.ExplainPeriod(this.cashCalc.FromDate, this.cashCalc.ToDate),
                    this.InflowOutflowAccount.OutflowAccount.ExplainPeriod(this.cashCalc.FromDate, this.cashCalc.ToDate));
                form.ShowDialog(this);
            }
            catch (ArgumentException exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void addContinuousMonthAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The new account goes into the root of whichever tab is shown.
            this.EditAccount(new ContinuousMonthAccount(), account => this.SelectedCompositeAccount.CheckBoxAccounts.Add(new CheckBoxAccount(account)));
        }

        private void addEveryNthMonthAccountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.EditAccount(new EveryNthMonthAccount(), account => this.SelectedCompositeAccount.CheckBoxAccounts.Add(new CheckBoxAccount(account)));
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only these two kinds have an editor here.
            CheckBoxAccount checkBoxAccount = this.SelectedAccount;

            if (checkBoxAccount != null && (checkBoxAccount.Account is ContinuousMonthAccount || checkBoxAccount.Account is EveryNthMonthAccount))
            {
                // The dialog's result replaces the account inside the same CheckBoxAccount, so the
                // list entry object stays the same.
                this.EditAccount(checkBoxAccount.Account, account => checkBoxAccount.Account = account);
            }
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CheckBoxAccount checkBoxAccount = this.SelectedAccount;

            if (checkBoxAccount != null)
            {
                // SelectedAccount and SelectedCompositeAccount both follow the current tab, so the
                // item is removed from the root it was listed under.
                this.SelectedCompositeAccount.CheckBoxAccounts.Remove(checkBoxAccount);
                this.UpdateLists();
            }
        }

        private void moveStartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The balance at FromDate stays; ended accounts leave and their amounts go into
            // InitialBalance.
            this.InflowOutflowAccount.AdjustStartDate(this.cashCalc.FromDate);
            this.InflowOutflowAccount.ClearConstantSubAccounts(this.cashCalc.FromDate);
            // The model may have changed InitialBalance; if the box's value changes, its handler
            // writes the same amount back and recomputes the forecast before UpdateLists refills
            // the lists.
            this.initialBalanceNumericUpDown.Value = this.InflowOutflowAccount.InitialBalance;
            this.UpdateLists();
        }

        private void fromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Date drops the time of day the picker carries, so the forecast always works from
            // midnight.
            this.cashCalc.FromDate = this.fromDateTimePicker.Value.Date;
            this.UpdateForecast();
        }

        private void toDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.cashCalc.ToDate = this.toDateTimePicker.Value.Date;
            this.UpdateForecast();
        }

        private void initialBalanceNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.InflowOutflowAccount.InitialBalance = this.initialBalanceNumericUpDown.Value;
            this.UpdateForecast();
        }

        private void accountCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck comes before the box changes, so the new state is taken from the event.
            // Filling a list raises it too, for every ticked account; the forecast is computed
            // again only when an account really changes.
            CheckBoxAccount checkBoxAccount = (CheckBoxAccount)((CheckedListBox)sender).Items[e.Index];
            bool enabled = e.NewValue == CheckState.Checked;

            if (checkBoxAccount.Enabled != enabled)
            {
                // Stored before UpdateForecast runs, so the recompute reads the new state.
                checkBoxAccount.Enabled = enabled;
                this.UpdateForecast();
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Components are disposed only on an explicit Dispose, never from the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToCsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.accountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addContinuousMonthAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addEveryNthMonthAccountToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toLabel = new System.Windows.Forms.Label();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.initialBalanceLabel = new System.Windows.Forms.Label();
            this.initialBalanceNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.accountsTabControl = new System.Windows.Forms.TabControl();
            this.inflowTabPage = new System.Windows.Forms.TabPage();
            this.inflowCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.outflowTabPage = new System.Windows.Forms.TabPage();
            this.outflowCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.forecastListView = new System.Windows.Forms.ListView();
            this.monthColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.balanceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.deviationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.forecastMessageLabel = new System.Windows.Forms.Label();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.initialBalanceNumericUpDown)).BeginInit();
            this.accountsTabControl.SuspendLayout();
            this.inflowTabPage.SuspendLayout();
            this.outflowTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.accountToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(734, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exportToCsvToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save...";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exportToCsvToolStripMenuItem
            // 
            this.exportToCsvToolStripMenuItem.Name = "exportToCsvToolStripMenuItem";
            this.exportToCsvToolStripMenuItem.Text = "Export To Csv...";
            this.exportToCsvToolStripMenuItem.Click += new System.EventHandler(this.exportToCsvToolStripMenuItem_Click);
            // 
            // accountToolStripMenuItem
            // 
            this.accountToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addContinuousMonthAccountToolStripMenuItem,
            this.addEveryNthMonthAccountToolStripMenuItem,
            this.editToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.moveStartToolStripMenuItem});
            this.accountToolStripMenuItem.Name = "accountToolStripMenuItem";
            this.accountToolStripMenuItem.Text = "Account";
            // 
            // addContinuousMonthAccountToolStripMenuItem
            // 
            this.addContinuousMonthAccountToolStripMenuItem.Name = "addContinuousMonthAccountToolStripMenuItem";
            this.addContinuousMonthAccountToolStripMenuItem.Text = "Add Continuous Month Account...";
            this.addContinuousMonthAccountToolStripMenuItem.Click += new System.EventHandler(this.addContinuousMonthAccountToolStripMenuItem_Click);
            // 
            // addEveryNthMonthAccountToolStripMenuItem
            // 
            this.addEveryNthMonthAccountToolStripMenuItem.Name = "addEveryNthMonthAccountToolStripMenuItem";
            this.addEveryNthMonthAccountToolStripMenuItem.Text = "Add Every Nth Month Account...";
            this.addEveryNthMonthAccountToolStripMenuItem.Click += new System.EventHandler(this.addEveryNthMonthAccountToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Text = "Edit...";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Text = "Remove";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // moveStartToolStripMenuItem
            // 
            this.moveStartToolStripMenuItem.Name = "moveStartToolStripMenuItem";
            this.moveStartToolStripMenuItem.Text = "Move Start To From Date";
            this.moveStartToolStripMenuItem.Click += new System.EventHandler(this.moveStartToolStripMenuItem_Click);
            // 
            // fromLabel
            // 
            this.fromLabel.AutoSize = true;
            this.fromLabel.Location = new System.Drawing.Point(12, 36);
            this.fromLabel.Name = "fromLabel";
            this.fromLabel.Size = new System.Drawing.Size(33, 13);
            this.fromLabel.TabIndex = 1;
            this.fromLabel.Text = "From:";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Location = new System.Drawing.Point(100, 32);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.fromDateTimePicker.TabIndex = 2;
            this.fromDateTimePicker.ValueChanged += new System.EventHandler(this.fromDateTimePicker_ValueChanged);
            // 
            // toLabel
            // 
            this.toLabel.AutoSize = true;
            this.toLabel.Location = new System.Drawing.Point(12, 62);
            this.toLabel.Name = "toLabel";
            this.toLabel.Size = new System.Drawing.Size(23, 13);
            this.toLabel.TabIndex = 3;
            this.toLabel.Text = "To:";
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Location = new System.Drawing.Point(100, 58);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.toDateTimePicker.TabIndex = 4;
            this.toDateTimePicker.ValueChanged += new System.EventHandler(this.toDateTimePicker_ValueChanged);
            // 
            // initialBalanceLabel
            // 
            this.initialBalanceLabel.AutoSize = true;
            this.initialBalanceLabel.Location = new System.Drawing.Point(12, 88);
            this.initialBalanceLabel.Name = "initialBalanceLabel";
            this.initialBalanceLabel.Size = new System.Drawing.Size(77, 13);
            this.initialBalanceLabel.TabIndex = 5;
            this.initialBalanceLabel.Text = "Initial Balance:";
            // 
            // initialBalanceNumericUpDown
            // 
            this.initialBalanceNumericUpDown.DecimalPlaces = 2;
            this.initialBalanceNumericUpDown.Location = new System.Drawing.Point(100, 84);
            this.initialBalanceNumericUpDown.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.initialBalanceNumericUpDown.Minimum = new decimal(new int[] { 1000000000, 0, 0, -2147483648 });
            this.initialBalanceNumericUpDown.Name = "initialBalanceNumericUpDown";
            this.initialBalanceNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.initialBalanceNumericUpDown.TabIndex = 6;
            this.initialBalanceNumericUpDown.ValueChanged += new System.EventHandler(this.initialBalanceNumericUpDown_ValueChanged);
            // 
            // accountsTabControl
            // 
            this.accountsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.accountsTabControl.Controls.Add(this.inflowTabPage);
            this.accountsTabControl.Controls.Add(this.outflowTabPage);
            this.accountsTabControl.Location = new System.Drawing.Point(12, 112);
            this.accountsTabControl.Name = "accountsTabControl";
            this.accountsTabControl.SelectedIndex = 0;
            this.accountsTabControl.Size = new System.Drawing.Size(300, 336);
            this.accountsTabControl.TabIndex = 7;
            // 
            // inflowTabPage
            // 
            this.inflowTabPage.Controls.Add(this.inflowCheckedListBox);
            this.inflowTabPage.Name = "inflowTabPage";
            this.inflowTabPage.TabIndex = 0;
            this.inflowTabPage.Text = "Inflow";
            this.inflowTabPage.UseVisualStyleBackColor = true;
            // 
            // inflowCheckedListBox
            // 
            this.inflowCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inflowCheckedListBox.Name = "inflowCheckedListBox";
            this.inflowCheckedListBox.TabIndex = 0;
            this.inflowCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.accountCheckedListBox_ItemCheck);
            // 
            // outflowTabPage
            // 
            this.outflowTabPage.Controls.Add(this.outflowCheckedListBox);
            this.outflowTabPage.Name = "outflowTabPage";
            this.outflowTabPage.TabIndex = 1;
            this.outflowTabPage.Text = "Outflow";
            this.outflowTabPage.UseVisualStyleBackColor = true;
            // 
            // outflowCheckedListBox
            // 
            this.outflowCheckedListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outflowCheckedListBox.Name = "outflowCheckedListBox";
            this.outflowCheckedListBox.TabIndex = 0;
            this.outflowCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.accountCheckedListBox_ItemCheck);
            // 
            // forecastListView
            // 
            this.forecastListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forecastListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.monthColumnHeader,
            this.balanceColumnHeader,
            this.deviationColumnHeader});
            this.forecastListView.FullRowSelect = true;
            this.forecastListView.GridLines = true;
            this.forecastListView.Location = new System.Drawing.Point(318, 32);
            this.forecastListView.Name = "forecastListView";
            this.forecastListView.Size = new System.Drawing.Size(404, 392);
            this.forecastListView.TabIndex = 8;
            this.forecastListView.UseCompatibleStateImageBehavior = false;
            this.forecastListView.View = System.Windows.Forms.View.Details;
            // 
            // monthColumnHeader
            // 
            this.monthColumnHeader.Text = "Month";
            this.monthColumnHeader.Width = 100;
            // 
            // balanceColumnHeader
            // 
            this.balanceColumnHeader.Text = "Balance";
            this.balanceColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.balanceColumnHeader.Width = 140;
            // 
            // deviationColumnHeader
            // 
            this.deviationColumnHeader.Text = "Deviation";
            this.deviationColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.deviationColumnHeader.Width = 140;
            // 
            // forecastMessageLabel
            // 
            this.forecastMessageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.forecastMessageLabel.ForeColor = System.Drawing.Color.Red;
            this.forecastMessageLabel.Location = new System.Drawing.Point(318, 430);
            this.forecastMessageLabel.Name = "forecastMessageLabel";
            this.forecastMessageLabel.Size = new System.Drawing.Size(404, 18);
            this.forecastMessageLabel.TabIndex = 9;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 460);
            this.Controls.Add(this.forecastMessageLabel);
            this.Controls.Add(this.forecastListView);
            this.Controls.Add(this.accountsTabControl);
            this.Controls.Add(this.initialBalanceNumericUpDown);
            this.Controls.Add(this.initialBalanceLabel);
            this.Controls.Add(this.toDateTimePicker);
            this.Controls.Add(this.toLabel);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.fromLabel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "MainForm";
            this.Text = "CashCalc";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.initialBalanceNumericUpDown)).EndInit();
            this.accountsTabControl.ResumeLayout(false);
            this.inflowTabPage.ResumeLayout(false);
            this.outflowTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToCsvToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem accountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addContinuousMonthAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addEveryNthMonthAccountToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveStartToolStripMenuItem;
        private System.Windows.Forms.Label fromLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Label toLabel;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Label initialBalanceLabel;
        private System.Windows.Forms.NumericUpDown initialBalanceNumericUpDown;
        private System.Windows.Forms.TabControl accountsTabControl;
        private System.Windows.Forms.TabPage inflowTabPage;
        /// <summary>
        /// Both checked lists share accountCheckedListBox_ItemCheck, which tells them apart by its
        /// sender.
        /// </summary>
        private System.Windows.Forms.CheckedListBox inflowCheckedListBox;
        private System.Windows.Forms.TabPage outflowTabPage;
        private System.Windows.Forms.CheckedListBox outflowCheckedListBox;
        private System.Windows.Forms.ListView forecastListView;
        private System.Windows.Forms.ColumnHeader monthColumnHeader;
        private System.Windows.Forms.ColumnHeader balanceColumnHeader;
        private System.Windows.Forms.ColumnHeader deviationColumnHeader;
        /// <summary>
        /// Red text under the forecast list; UpdateForecast clears it on each run and fills it with
        /// a refused range's message.
        /// </summary>
        private System.Windows.Forms.Label forecastMessageLabel;
    }
}
