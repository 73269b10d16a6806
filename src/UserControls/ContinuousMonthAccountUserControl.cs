/*
 * Edits a ContinuousMonthAccount through two date pickers, a check box that turns the end date on
 * or off, and two numeric fields for the 30-day amount and its deviation. The Account property
 * builds a new account from the controls on read and fills the controls on write. The start
 * picker's value is kept as the end picker's MinDate, so an end date before the start cannot be
 * picked. The two buttons open dialogs that compute a mean or a standard deviation and write it
 * into the matching field.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CashCalc.Dialogs;

namespace CashCalc.UserControls
{
    public class ContinuousMonthAccountUserControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label amount30Label;
        private System.Windows.Forms.NumericUpDown amount30NumericUpDown;
        private System.Windows.Forms.Label amount30DeviationLabel;
        private System.Windows.Forms.NumericUpDown amount30DeviationNumericUpDown;
        private System.Windows.Forms.Button getMeanButton;
        private System.Windows.Forms.Button getStdDevButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.DateTimePicker endDateTimePicker;
        private System.Windows.Forms.CheckBox endDateCheckBox;
        private System.Windows.Forms.Label endDateLabel;
        private System.Windows.Forms.DateTimePicker startDateTimePicker;
        private System.Windows.Forms.Label startDateLabel;

        public ContinuousMonthAccountUserControl()
        {
            this.InitializeComponent();
        }

        public Base.ContinuousMonthAccount Account
        {
            get
            {
                // Each read builds a new account, so changes made to a returned instance do not
                // flow back into the controls.
                return new Base.ContinuousMonthAccount(this.StartDate, this.EndDate, this.amount30NumericUpDown.Value, (double)this.amount30DeviationNumericUpDown.Value);
            }
            set
            {
                // Start is written first, so its ValueChanged handler has already moved the end
                // picker's MinDate when the end date is set.
                this.StartDate = value.StartDate;
                this.EndDate = value.EndDate;
                // Values must lie between each field's Minimum, left at the default 0, and its
                // Maximum, 1,000,000,000 for the amount and 1,000,000 for the deviation, or the
                // NumericUpDown Value setter throws.
                this.amount30NumericUpDown.Value = value.Amount30.Amount;
                this.amount30DeviationNumericUpDown.Value = (decimal)value.Amount30.AmountDeviation;
            }
        }

        public DateTime StartDate
        {
            get { return this.startDateTimePicker.Value.Date; }
            set { this.startDateTimePicker.Value = value.Date; }
        }

        public DateTime EndDate
        {
            // An unchecked box means no end date, represented by DateTime.MaxValue.Date; the
            // setter maps that value back to an unchecked box and leaves the picker's value
            // untouched.
            get { return this.endDateCheckBox.Checked ? this.endDateTimePicker.Value.Date : DateTime.MaxValue.Date; }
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

        private void getMeanButton_Click(object sender, EventArgs e)
        {
            using (var getMeanForm = new GetMeanForm())
            {
                if (getMeanForm.ShowDialog() == DialogResult.OK)
                {
                    // The dialog's double result is converted to decimal, and it must also fit the
                    // field's range.
                    this.amount30NumericUpDown.Value = (decimal)getMeanForm.Mean;
                }
            }
        }

        private void getStdDevButton_Click(object sender, EventArgs e)
        {
            using (var getStdDevForm = new GetStdDevForm())
            {
                if (getStdDevForm.ShowDialog() == DialogResult.OK)
                {
                    this.amount30DeviationNumericUpDown.Value = (decimal)getStdDevForm.StdDev;
                }
            }
        }

        private void startDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Keeps the end picker from offering dates before the start, whether or not the end
            // date is enabled.
            this.endDateTimePicker.MinDate = this.startDateTimePicker.Value;
        }

        private void endDateCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.endDateCheckBox.Checked)
            {
                this.endDateTimePicker.Enabled = true;
                this.endDateTimePicker.MinDate = this.startDateTimePicker.Value;
            }
            else
            {
                // While unchecked, the picker stays disabled, and the EndDate getter ignores its
                // value.
                this.endDateTimePicker.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In this designer layout the end picker starts disabled to match the unchecked box, so a
        /// new control reports no end date until the box is checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.amount30Label = new System.Windows.Forms.Label();
            this.amount30NumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.amount30DeviationLabel = new System.Windows.Forms.Label();
            this.amount30DeviationNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.getMeanButton = new System.Windows.Forms.Button();
            this.getStdDevButton = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.endDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endDateCheckBox = new System.Windows.Forms.CheckBox();
            this.startDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.endDateLabel = new System.Windows.Forms.Label();
            this.startDateLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.amount30NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amount30DeviationNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(315, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Account whose balance changes every day by a constant amount.";
            // 
            // amount30Label
            // 
            this.amount30Label.AutoSize = true;
            this.amount30Label.Location = new System.Drawing.Point(3, 73);
            this.amount30Label.Name = "amount30Label";
            this.amount30Label.Size = new System.Drawing.Size(83, 13);
            this.amount30Label.TabIndex = 6;
            this.amount30Label.Text = "30 Day Amount:";
            // 
            // amount30NumericUpDown
            // 
            this.amount30NumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.amount30NumericUpDown.DecimalPlaces = 2;
            this.amount30NumericUpDown.Location = new System.Drawing.Point(197, 71);
            this.amount30NumericUpDown.Maximum = new decimal(new int[] { 1000000000, 0, 0, 0 });
            this.amount30NumericUpDown.Name = "amount30NumericUpDown";
            this.amount30NumericUpDown.Size = new System.Drawing.Size(119, 20);
            this.amount30NumericUpDown.TabIndex = 7;
            this.toolTip.SetToolTip(this.amount30NumericUpDown, "Amount of the 30 day change of the account balance.");
            // 
            // amount30DeviationLabel
            // 
            this.amount30DeviationLabel.AutoSize = true;
            this.amount30DeviationLabel.Location = new System.Drawing.Point(3, 102);
            this.amount30DeviationLabel.Name = "amount30DeviationLabel";
            this.amount30DeviationLabel.Size = new System.Drawing.Size(131, 13);
            this.amount30DeviationLabel.TabIndex = 9;
            this.amount30DeviationLabel.Text = "30 Day Amount Deviation:";
            // 
            // amount30DeviationNumericUpDown
            // 
            this.amount30DeviationNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.amount30DeviationNumericUpDown.DecimalPlaces = 2;
            this.amount30DeviationNumericUpDown.Location = new System.Drawing.Point(197, 100);
            this.amount30DeviationNumericUpDown.Maximum = new decimal(new int[] { 1000000, 0, 0, 0 });
            this.amount30DeviationNumericUpDown.Name = "amount30DeviationNumericUpDown";
            this.amount30DeviationNumericUpDown.Size = new System.Drawing.Size(119, 20);
            this.amount30DeviationNumericUpDown.TabIndex = 10;
            this.toolTip.SetToolTip(this.amount30DeviationNumericUpDown, "Standard deviation of the 30 day change of the account balance.");
            // 
            // getMeanButton
            // 
            this.getMeanButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.getMeanButton.Location = new System.Drawing.Point(322, 68);
            this.getMeanButton.Name = "getMeanButton";
            this.getMeanButton.Size = new System.Drawing.Size(75, 23);
            this.getMeanButton.TabIndex = 8;
            this.getMeanButton.Text = "Get Mean";
            this.toolTip.SetToolTip(this.getMeanButton, "Obtain mean from a series of values.");
            this.getMeanButton.UseVisualStyleBackColor = true;
            this.getMeanButton.Click += new System.EventHandler(this.getMeanButton_Click);
            // 
            // getStdDevButton
            // 
            this.getStdDevButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.getStdDevButton.Location = new System.Drawing.Point(322, 97);
            this.getStdDevButton.Name = "getStdDevButton";
            this.getStdDevButton.Size = new System.Drawing.Size(75, 23);
            this.getStdDevButton.TabIndex = 11;
            this.getStdDevButton.Text = "Get StdDev";
            this.toolTip.SetToolTip(this.getStdDevButton, "Obtain standard deviation from a series of values.");
            this.getStdDevButton.UseVisualStyleBackColor = true;
            this.getStdDevButton.Click += new System.EventHandler(this.getStdDevButton_Click);
            // 
            // endDateTimePicker
            // 
            this.endDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endDateTimePicker.Enabled = false;
            this.endDateTimePicker.Location = new System.Drawing.Point(197, 42);
            this.endDateTimePicker.Name = "endDateTimePicker";
            this.endDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.endDateTimePicker.TabIndex = 5;
            this.toolTip.SetToolTip(this.endDateTimePicker, "Last date when the account changes.");
            // 
            // endDateCheckBox
            // 
            this.endDateCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endDateCheckBox.AutoSize = true;
            this.endDateCheckBox.Location = new System.Drawing.Point(176, 46);
            this.endDateCheckBox.Name = "endDateCheckBox";
            this.endDateCheckBox.Size = new System.Drawing.Size(15, 14);
            this.endDateCheckBox.TabIndex = 4;
            this.toolTip.SetToolTip(this.endDateCheckBox, "Enable/Disable the End Date.");
            this.endDateCheckBox.UseVisualStyleBackColor = true;
            this.endDateCheckBox.CheckedChanged += new System.EventHandler(this.endDateCheckBox_CheckedChanged);
            // 
            // startDateTimePicker
            // 
            this.startDateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startDateTimePicker.Location = new System.Drawing.Point(197, 16);
            this.startDateTimePicker.Name = "startDateTimePicker";
            this.startDateTimePicker.Size = new System.Drawing.Size(200, 20);
            this.startDateTimePicker.TabIndex = 2;
            this.toolTip.SetToolTip(this.startDateTimePicker, "First date when the account changes.");
            this.startDateTimePicker.ValueChanged += new System.EventHandler(this.startDateTimePicker_ValueChanged);
            // 
            // endDateLabel
            // 
            this.endDateLabel.AutoSize = true;
            this.endDateLabel.Location = new System.Drawing.Point(3, 46);
            this.endDateLabel.Name = "endDateLabel";
            this.endDateLabel.Size = new System.Drawing.Size(55, 13);
            this.endDateLabel.TabIndex = 3;
            this.endDateLabel.Text = "End Date:";
            // 
            // startDateLabel
            // 
            this.startDateLabel.AutoSize = true;
            this.startDateLabel.Location = new System.Drawing.Point(3, 20);
            this.startDateLabel.Name = "startDateLabel";
            this.startDateLabel.Size = new System.Drawing.Size(58, 13);
            this.startDateLabel.TabIndex = 1;
            this.startDateLabel.Text = "Start Date:";
            // 
            // ContinuousMonthAccountUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.endDateTimePicker);
            this.Controls.Add(this.endDateCheckBox);
            this.Controls.Add(this.endDateLabel);
            this.Controls.Add(this.startDateTimePicker);
            this.Controls.Add(this.startDateLabel);
            this.Controls.Add(this.getMeanButton);
            this.Controls.Add(this.getStdDevButton);
            this.Controls.Add(this.amount30DeviationNumericUpDown);
            this.Controls.Add(this.amount30DeviationLabel);
            this.Controls.Add(this.amount30NumericUpDown);
            this.Controls.Add(this.amount30Label);
            this.Controls.Add(this.descriptionLabel);
            this.Name = "ContinuousMonthAccountUserControl";
            this.Size = new System.Drawing.Size(400, 123);
            ((System.ComponentModel.ISupportInitialize)(this.amount30NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amount30DeviationNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
