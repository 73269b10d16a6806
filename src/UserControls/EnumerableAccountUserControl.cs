/*
 * WinForms control for editing the fields shared by enumerable accounts: start date, an optional
 * end date, the amount, its deviation, and a sorted list of exception dates, each with its own
 * amount. The Account setter loads an account into the controls, and the property getters read the
 * edited values back from them. Add, edit, remove and clear act on the Exceptions list directly.
 * After every date change or list change, UpdateExceptionListView rebuilds the list view and greys
 * out exception dates that the ValidDates callback does not produce.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CashCalc.Common;

namespace CashCalc.UserControls
{
    using CashCalc.Dialogs;

    using System.Globalization;

    using Base;

    public class EnumerableAccountUserControl : UserControl
    {
        public EnumerableAccountUserControl()
        {
            this.InitializeComponent();
            this.Exceptions = new SerializableSortedList<DateTime, AmountWithDeviation>();
        }

        /// <summary>
        /// This is an optional callback; while it is null, every exception is shown as valid.
        /// </summary>
        public ValidDatesHandler ValidDates
        {
            get;
            set;
        }

        /// <summary>
        /// Start is set before end so that the start picker's ValueChanged handler has already
        /// moved the end picker's MinDate. The exceptions are taken by reference, so later edits
        /// here change the account's own list.
        /// </summary>
        public EnumerableAccount Account
        {
            set
            {
                // Clearing first makes an account without exceptions show an empty list instead of
                // the previous account's entries.
                this.Exceptions.Clear();
                this.StartDate = value.StartDate.Date;
                this.EndDate = value.EndDate.Date;
                this.Amount = value.Amount.Amount;
                this.AmountDeviation = value.Amount.AmountDeviation;
                if (value.Exceptions != null)
                {
                    this.Exceptions = value.Exceptions;
                }

                // The dates may not have changed, so the picker events may not have redrawn it.
                this.UpdateExceptionListView();
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.startDateTimePicker.Value.Date;
            }

            set
            {
                this.startDateTimePicker.Value = value.Date;
            }
        }

        /// <summary>
        /// An unchecked box means no end and maps to DateTime.MaxValue.Date in both directions.
        /// Setting that value only unchecks the box and leaves the picker's value as it was.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return this.endDateCheckBox.Checked ? this.endDateTimePicker.Value.Date : DateTime.MaxValue.Date;
            }

            set
            {
                if (value.Date.Equals(DateTime.MaxValue.Date))
                {
                    this.endDateCheckBox.Checked = false;
                }
                else
                {
                    this.endDateCheckBox.Checked = true;
                    this.endDateTimePicker.Value = value.Date;
                }
            }
        }

        public decimal Amount
        {
            get
            {
                return this.amountNumericUpDown.Value;
            }

            set
            {
                // NumericUpDown throws ArgumentOutOfRangeException outside its Minimum and
                // Maximum, which InitializeComponent sets for both amount controls.
                this.amountNumericUpDown.Value = value;
            }
        }

        public double AmountDeviation
        {
            get
            {
                return (double)this.amountDeviationNumericUpDown.Value;
            }

            set
            {
                this.amountDeviationNumericUpDown.Value = (decimal)value; 
            }
        }

        /// <summary>
        /// Only the Account setter or a subclass can swap the list; everything else edits it in
        /// place.
        /// </summary>
        public SerializableSortedList<DateTime, AmountWithDeviation> Exceptions
        {
            get;
            protected set;
        }

        /// <summary>
        /// The view is rebuilt from scratch inside BeginUpdate/EndUpdate. Each row's Tag holds its
        /// DateTime key, so edit and remove find entries by key rather than by the displayed text.
        /// </summary>
        public void UpdateExceptionListView()
        {
            this.exceptionListView.BeginUpdate();
            this.exceptionListView.SelectedItems.Clear();
            this.exceptionListView.Items.Clear();

            if (this.Exceptions.Count > 0)
            {
                // The map is built once per redraw; each exception is black when its date is valid
                // and gray when it is not.
                SortedList<DateTime, bool> map = this.GetValidDatesMap(this.Exceptions.Keys);

                foreach (KeyValuePair<DateTime, AmountWithDeviation> kvp in this.Exceptions)
                {
                    ListViewItem lvi = this.exceptionListView.Items.Add(kvp.Key.ToString("d", CultureInfo.InvariantCulture));
                    lvi.Tag = kvp.Key;

                    if (map[kvp.Key])
                    {
                        lvi.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        lvi.ForeColor = System.Drawing.Color.Gray;
                    }

                    lvi.SubItems.Add(kvp.Value.Amount.ToString("N", CultureInfo.InvariantCulture));
                    lvi.SubItems.Add(kvp.Value.AmountDeviation.ToString("N", CultureInfo.InvariantCulture));
                }
            }

            this.exceptionListView.EndUpdate();
        }

        /// <summary>
        /// Without a callback, every date is marked valid. Otherwise each starts false and is set
        /// true when the callback yields it, with the walk ending at the first date past the
        /// largest exception, so the callback must yield ascending dates and may be unbounded.
        /// Example: exceptions 5 Mar and 9 Mar against 1, 5, 8 and 15 Mar mark 5 Mar valid and 9
        /// Mar invalid, stopping at 15 Mar.
        /// </summary>
        private SortedList<DateTime, bool> GetValidDatesMap(IEnumerable<DateTime> dates)
        {
            SortedList<DateTime, bool> map = new SortedList<DateTime, bool>();
            DateTime maxDate = DateTime.MinValue;
            bool initValue = this.ValidDates == null;

            foreach (DateTime key in dates)
            {
                map[key] = initValue;

                if (key > maxDate)
                {
                    maxDate = key;
                }
            }

            if (!initValue)
            {
                foreach (DateTime validDate in this.ValidDates())
                {
                    if (validDate > maxDate)
                    {
                        break;
                    }

                    if (map.ContainsKey(validDate))
                    {
                        map[validDate] = true;
                    }
                }
            }
            
            return map;
        }

        #region event handling

        /// <summary>
        /// The dialog's mean goes straight into the amount control, bypassing the Amount property.
        /// </summary>
        private void getMeanButton_Click(object sender, EventArgs e)
        {
            using (GetMeanForm form = new GetMeanForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.amountNumericUpDown.Value = (decimal)form.Mean;
                }
            }
        }

        private void getStdDevButton_Click(object sender, EventArgs e)
        {
            using (GetStdDevForm form = new GetStdDevForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    this.amountDeviationNumericUpDown.Value = (decimal)form.StdDev;
                }
            }
        }

        /// <summary>
        /// This keeps the end picker from going before the new start and recomputes the valid-date
        /// marking.
        /// </summary>
        private void startDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.endDateTimePicker.MinDate = this.startDateTimePicker.Value;
            this.UpdateExceptionListView();
        }

        private void endDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.UpdateExceptionListView();
        }

        /// <summary>
        /// MinDate is reapplied when the end is enabled because the start may have moved while the
        /// end picker was disabled.
        /// </summary>
        private void endDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.endDateCheckBox.Checked)
            {
                this.endDateTimePicker.Enabled = true;
                this.endDateTimePicker.MinDate = this.startDateTimePicker.Value;
            }
            else
            {
                this.endDateTimePicker.Enabled = false;
            }

            this.UpdateExceptionListView();
        }

        /// <summary>
        /// The picked date is limited to the start date and, only when an end is set, the end date.
        /// Declining the replace prompt leaves the existing entry untouched.
        /// </summary>
        private void addExceptionButton_Click(object sender, EventArgs e)
        {
            DateAmountForm form = new DateAmountForm();
            form.MinDate = this.startDateTimePicker.Value;

            if (this.endDateCheckBox.Checked)
            {
                form.MaxDate = this.endDateTimePicker.Value;
            }

            if (form.ShowDialog() == DialogResult.OK)
            {
                if (this.Exceptions.ContainsKey(form.Date))
                {
                    if (MessageBox.Show("The exception list already contains item with date " + form.Date.ToString("d", CultureInfo.InvariantCulture) + ". Do you want to replace it?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.Exceptions[form.Date] = form.Amount;
                        this.UpdateExceptionListView();
                    }
                }
                else
                {
                    this.Exceptions[form.Date] = form.Amount;
                    this.UpdateExceptionListView();
                }
            }
        }

        private void removeExceptionButton_Click(object sender, EventArgs e)
        {
            if (this.exceptionListView.SelectedItems.Count > 0)
            {
                DateTime key = (DateTime)this.exceptionListView.SelectedItems[0].Tag;
                this.Exceptions.Remove(key);
                this.UpdateExceptionListView();
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            if (this.exceptionListView.SelectedItems.Count > 0)
            {
                DateTime date = (DateTime)this.exceptionListView.SelectedItems[0].Tag;
                AmountWithDeviation amount = this.Exceptions[date];

                DateAmountForm form = new DateAmountForm(date, amount.Amount, amount.AmountDeviation);
                
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The edited entry leaves its old date when the date was changed.
                    this.Exceptions.Remove(date);
                    // A new date that already holds another exception overwrites it without the
                    // prompt that the add button shows.
                    this.Exceptions[form.Date] = form.Amount;
                    this.UpdateExceptionListView();
                }
            }
        }

        private void clearButton_Click(object sender, EventArgs e)
        {
            if (this.Exceptions.Count > 0)
            {
                // The prompt appears only when there is something to clear.
                if (MessageBox.Show("Do you really want to clear the exception list?", "Confirmation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.Exceptions.Clear();
                    this.UpdateExceptionListView();
                }
            }
        }

        /// <summary>
        /// Edit and remove start disabled in InitializeComponent and are usable only while a row is
        /// selected, since both read SelectedItems[0].
        /// </summary>
        private void exceptionListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.exceptionListView.SelectedItems.Count > 0)
            {
                this.removeExceptionButton.Enabled = true;
                this.editButton.Enabled = true;
            }
            else
            {
                this.removeExceptionButton.Enabled = false;
                this.editButton.Enabled = false;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.getMeanButton = new System.Windows.Forms.Button();
            this.getStdDevButton = new System.Windows.Forms.Button();
            this.amountDeviationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.amountDeviationLabel = new System.Windows.Forms.Label();
            this.amountNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.amountLabel = new System.Windows.Forms.Label();
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endDateCheckBox = new System.Windows.Forms.CheckBox();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startDateLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.exceptionGroupBox = new System.Windows.Forms.GroupBox();
            this.clearButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.exceptionListView = new System.Windows.Forms.ListView();
            this.dateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.amountColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.amountDeviationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.removeExceptionButton = new System.Windows.Forms.Button();
            this.addExceptionButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.amountDeviationNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountNumericUpDown)).BeginInit();
            this.exceptionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // getMeanButton
            // 
            this.getMeanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.getMeanButton.Location = new System.Drawing.Point(322, 55);
            this.getMeanButton.Name = "getMeanButton";
            this.getMeanButton.Size = new System.Drawing.Size(75, 23);
            this.getMeanButton.TabIndex = 7;
            this.getMeanButton.Text = "Get Mean";
            this.toolTip.SetToolTip(this.getMeanButton, "Obtain mean from a series of values.");
            this.getMeanButton.UseVisualStyleBackColor = true;
            this.getMeanButton.Click += new System.EventHandler(this.getMeanButton_Click);
            // 
            // getStdDevButton
            // 
            this.getStdDevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.getStdDevButton.Location = new System.Drawing.Point(322, 84);
            this.getStdDevButton.Name = "getStdDevButton";
            this.getStdDevButton.Size = new System.Drawing.Size(75, 23);
            this.getStdDevButton.TabIndex = 10;
            this.getStdDevButton.Text = "Get StdDev";
            this.toolTip.SetToolTip(this.getStdDevButton, "Obtain standard deviation from a series of values.");
            this.getStdDevButton.UseVisualStyleBackColor = true;
            this.getStdDevButton.Click += new System.EventHandler(this.getStdDevButton_Click);
            // 
            // amountDeviationNumericUpDown
            // 
            this.amountDeviationNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.amountDeviationNumericUpDown.DecimalPlaces = 2;
            this.amountDeviationNumericUpDown.Location = new System.Drawing.Point(197, 87);
            this.amountDeviationNumericUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.amountDeviationNumericUpDown.Name = "amountDeviationNumericUpDown";
            this.amountDeviationNumericUpDown.Size = new System.Drawing.Size(119, 20);
            this.amountDeviationNumericUpDown.TabIndex = 9;
            this.toolTip.SetToolTip(this.amountDeviationNumericUpDown, "Standard deviation of the change.");
            // 
            // amountDeviationLabel
            // 
            this.amountDeviationLabel.AutoSize = true;
            this.amountDeviationLabel.Location = new System.Drawing.Point(3, 89);
            this.amountDeviationLabel.Name = "amountDeviationLabel";
            this.amountDeviationLabel.Size = new System.Drawing.Size(94, 13);
            this.amountDeviationLabel.TabIndex = 8;
            this.amountDeviationLabel.Text = "Amount Deviation:";
            // 
            // amountNumericUpDown
            // 
            this.amountNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.amountNumericUpDown.DecimalPlaces = 2;
            this.amountNumericUpDown.Location = new System.Drawing.Point(197, 58);
            this.amountNumericUpDown.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.amountNumericUpDown.Name = "amountNumericUpDown";
            this.amountNumericUpDown.Size = new System.Drawing.Size(119, 20);
            this.amountNumericUpDown.TabIndex = 6;
            this.toolTip.SetToolTip(this.amountNumericUpDown, "Amount of change of the account balance.");
            // 
            // amountLabel
            // 
            this.amountLabel.AutoSize = true;
            this.amountLabel.Location = new System.Drawing.Point(3, 60);
            this.amountLabel.Name = "amountLabel";
            this.amountLabel.Size = new System.Drawing.Size(46, 13);
            this.amountLabel.TabIndex = 5;
            this.amountLabel.Text = "Amount:";
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endDateTimePicker.Enabled = false;
            this.endDateTimePicker.Location = new System.Drawing.Point(197, 29);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.endDateTimePicker.TabIndex = 4;
            this.toolTip.SetToolTip(this.endDateTimePicker, "Last date when the account can (possibly) change.");
            this.endDateTimePicker.ValueChanged += new System.EventHandler(this.endDateTimePicker_ValueChanged);
            // 
            // endDateCheckBox
            // 
            this.endDateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endDateCheckBox.AutoSize = true;
            this.endDateCheckBox.Location = new System.Drawing.Point(176, 33);
            this.endDateCheckBox.Name = "endDateCheckBox";
            this.endDateCheckBox.Size = new System.Drawing.Size(15, 14);
            this.endDateCheckBox.TabIndex = 3;
            this.endDateCheckBox.UseVisualStyleBackColor = true;
            this.endDateCheckBox.CheckedChanged += new System.EventHandler(this.endDateCheckBox_CheckedChanged);
            // 
            // endDateLabel
            // 
            this.endDateLabel.AutoSize = true;
            this.endDateLabel.Location = new System.Drawing.Point(3, 33);
            this.endDateLabel.Name = "endDateLabel";
            this.endDateLabel.Size = new System.Drawing.Size(55, 13);
            this.endDateLabel.TabIndex = 2;
            this.endDateLabel.Text = "End Date:";
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startDateTimePicker.Location = new System.Drawing.Point(197, 3);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.startDateTimePicker.TabIndex = 1;
            this.toolTip.SetToolTip(this.startDateTimePicker, "First date when the account can (possibly) change.");
            this.startDateTimePicker.ValueChanged += new System.EventHandler(this.startDateTimePicker_ValueChanged);
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.Location = new System.Drawing.Point(3, 7);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(58, 13);
            this.startDateLabel.TabIndex = 0;
            this.startDateLabel.Text = "Start Date:";
            // 
            // exceptionGroupBox
            // 
            this.exceptionGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exceptionGroupBox.Controls.Add(this.clearButton);
            this.exceptionGroupBox.Controls.Add(this.editButton);
            this.exceptionGroupBox.Controls.Add(this.exceptionListView);
            this.exceptionGroupBox.Controls.Add(this.removeExceptionButton);
            this.exceptionGroupBox.Controls.Add(this.addExceptionButton);
            this.exceptionGroupBox.Location = new System.Drawing.Point(3, 113);
            this.exceptionGroupBox.Name = "exceptionGroupBox";
            this.exceptionGroupBox.Size = new System.Drawing.Size(394, 234);
            this.exceptionGroupBox.TabIndex = 11;
            this.exceptionGroupBox.TabStop = false;
            this.exceptionGroupBox.Text = "Exceptions";
            // 
            // clearButton
            // 
            this.clearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.clearButton.Location = new System.Drawing.Point(6, 205);
            this.clearButton.Name = "clearButton";
            this.clearButton.Size = new System.Drawing.Size(75, 23);
            this.clearButton.TabIndex = 4;
            this.clearButton.Text = "Clear";
            this.clearButton.UseVisualStyleBackColor = true;
            this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
            // 
            // editButton
            // 
            this.editButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.editButton.Enabled = false;
            this.editButton.Location = new System.Drawing.Point(151, 205);
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(75, 23);
            this.editButton.TabIndex = 3;
            this.editButton.Text = "Edit";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // exceptionListView
            // 
            this.exceptionListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exceptionListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.dateColumnHeader,
            this.amountColumnHeader,
            this.amountDeviationColumnHeader});
            this.exceptionListView.FullRowSelect = true;
            this.exceptionListView.GridLines = true;
            this.exceptionListView.HideSelection = false;
            this.exceptionListView.Location = new System.Drawing.Point(6, 19);
            this.exceptionListView.Name = "exceptionListView";
            this.exceptionListView.Size = new System.Drawing.Size(382, 180);
            this.exceptionListView.TabIndex = 0;
            this.exceptionListView.UseCompatibleStateImageBehavior = false;
            this.exceptionListView.View = System.Windows.Forms.View.Details;
            this.exceptionListView.SelectedIndexChanged += new System.EventHandler(this.exceptionListView_SelectedIndexChanged);
            // 
            // dateColumnHeader
            // 
            this.dateColumnHeader.Text = "Date";
            this.dateColumnHeader.Width = 100;
            // 
            // amountColumnHeader
            // 
            this.amountColumnHeader.Text = "Amount";
            this.amountColumnHeader.Width = 100;
            // 
            // amountDeviationColumnHeader
            // 
            this.amountDeviationColumnHeader.Text = "Amount Deviation";
            this.amountDeviationColumnHeader.Width = 100;
            // 
            // removeExceptionButton
            // 
            this.removeExceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.removeExceptionButton.Enabled = false;
            this.removeExceptionButton.Location = new System.Drawing.Point(232, 205);
            this.removeExceptionButton.Name = "removeExceptionButton";
            this.removeExceptionButton.Size = new System.Drawing.Size(75, 23);
            this.removeExceptionButton.TabIndex = 2;
            this.removeExceptionButton.Text = "Remove";
            this.removeExceptionButton.UseVisualStyleBackColor = true;
            this.removeExceptionButton.Click += new System.EventHandler(this.removeExceptionButton_Click);
            // 
            // addExceptionButton
            // 
            this.addExceptionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.addExceptionButton.Location = new System.Drawing.Point(313, 205);
            this.addExceptionButton.Name = "addExceptionButton";
            this.addExceptionButton.Size = new System.Drawing.Size(75, 23);
            this.addExceptionButton.TabIndex = 1;
            this.addExceptionButton.Text = "Add";
            this.addExceptionButton.UseVisualStyleBackColor = true;
            this.addExceptionButton.Click += new System.EventHandler(this.addExceptionButton_Click);
            // 
            // EnumerableAccountUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.exceptionGroupBox);
            this.Controls.Add(this.endDateTimePicker);
            this.Controls.Add(this.endDateCheckBox);
            this.Controls.Add(this.endDateLabel);
            this.Controls.Add(this.startDateTimePicker);
            this.Controls.Add(this.startDateLabel);
            this.Controls.Add(this.getMeanButton);
            this.Controls.Add(this.getStdDevButton);
            this.Controls.Add(this.amountDeviationNumericUpDown);
            this.Controls.Add(this.amountDeviationLabel);
            this.Controls.Add(this.amountNumericUpDown);
            this.Controls.Add(this.amountLabel);
            this.Name = "EnumerableAccountUserControl";
            this.Size = new System.Drawing.Size(400, 350);
            ((System.ComponentModel.ISupportInitialize)(this.amountDeviationNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountNumericUpDown)).EndInit();
            this.exceptionGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private IContainer components;
        private Button getMeanButton;
        private Button getStdDevButton;
        private NumericUpDown amountDeviationNumericUpDown;
        private Label amountDeviationLabel;
        private NumericUpDown amountNumericUpDown;
        private Label amountLabel;
        private DateTimePicker endDateTimePicker;
        private CheckBox endDateCheckBox;
        private Label endDateLabel;
        private DateTimePicker startDateTimePicker;
        private Label startDateLabel;
        private ToolTip toolTip;
        private GroupBox exceptionGroupBox;
        private Button addExceptionButton;
        private Button removeExceptionButton;
        private ListView exceptionListView;
        private ColumnHeader dateColumnHeader;
        private ColumnHeader amountColumnHeader;
        private ColumnHeader amountDeviationColumnHeader;
        private Button editButton;
        private Button clearButton;

        /// <summary>
        /// GetValidDatesMap reads the returned dates in order and stops once they pass the last
        /// exception date.
        /// </summary>
        public delegate IEnumerable<DateTime> ValidDatesHandler();
    }
}
