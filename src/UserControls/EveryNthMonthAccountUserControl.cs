/*
 * Edits an EveryNthMonthAccount by pairing the shared EnumerableAccountUserControl, which holds
 * the dates, amount, deviation and exceptions, with a step field for the month interval. Changing
 * the step refreshes the inner control's exception list. That list takes its valid dates from an
 * account rebuilt from the current inputs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CashCalc.Base;
using CashCalc.Dialogs;

namespace CashCalc.UserControls
{
    public class EveryNthMonthAccountUserControl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label descriptionLabel;
        private EnumerableAccountUserControl enumerableAccountUserControl;
        private System.Windows.Forms.NumericUpDown stepNumericUpDown;
        private System.Windows.Forms.Label stepLabel;

        public EveryNthMonthAccountUserControl()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which sets ValidDates to null; the lambda reads
            // Account afresh on each call, so the dates always follow the current step and inner
            // fields.
            this.enumerableAccountUserControl.ValidDates = () => Account.Dates;
        }

        public EveryNthMonthAccount Account
        {
            get
            {
                // The step field's range of 1 to 1200 keeps the cast to int within bounds.
                return new EveryNthMonthAccount(this.enumerableAccountUserControl.StartDate, this.enumerableAccountUserControl.EndDate, this.enumerableAccountUserControl.Amount, this.enumerableAccountUserControl.AmountDeviation, (int)this.stepNumericUpDown.Value, this.enumerableAccountUserControl.Exceptions);
            }
            set
            {
                // The inner control is filled first, so the step's ValueChanged handler refreshes
                // the exception list against the new account's values.
                this.enumerableAccountUserControl.Account = value;
                this.stepNumericUpDown.Value = value.Step;
            }
        }

        private void stepNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.enumerableAccountUserControl.UpdateExceptionListView();
        }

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
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.enumerableAccountUserControl = new EnumerableAccountUserControl();
            this.stepNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.stepLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.stepNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(353, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Account whose balance changes every nth month by a constant amount.";
            // 
            // enumerableAccountUserControl
            // 
            this.enumerableAccountUserControl.Amount = new decimal(new int[] { 0, 0, 0, 0 });
            this.enumerableAccountUserControl.AmountDeviation = 0D;
            this.enumerableAccountUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.enumerableAccountUserControl.Location = new System.Drawing.Point(0, 42);
            this.enumerableAccountUserControl.Name = "enumerableAccountUserControl";
            this.enumerableAccountUserControl.Size = new System.Drawing.Size(400, 355);
            this.enumerableAccountUserControl.TabIndex = 1;
            this.enumerableAccountUserControl.ValidDates = null;
            // 
            // stepNumericUpDown
            // 
            this.stepNumericUpDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stepNumericUpDown.Location = new System.Drawing.Point(197, 16);
            this.stepNumericUpDown.Maximum = new decimal(new int[] { 1200, 0, 0, 0 });
            this.stepNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.stepNumericUpDown.Name = "stepNumericUpDown";
            this.stepNumericUpDown.Size = new System.Drawing.Size(200, 20);
            this.stepNumericUpDown.TabIndex = 4;
            this.stepNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.stepNumericUpDown.ValueChanged += new System.EventHandler(this.stepNumericUpDown_ValueChanged);
            // 
            // stepLabel
            // 
            this.stepLabel.AutoSize = true;
            this.stepLabel.Location = new System.Drawing.Point(3, 18);
            this.stepLabel.Name = "stepLabel";
            this.stepLabel.Size = new System.Drawing.Size(32, 13);
            this.stepLabel.TabIndex = 3;
            this.stepLabel.Text = "Step:";
            // 
            // EveryNthMonthAccountUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stepNumericUpDown);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.enumerableAccountUserControl);
            this.Controls.Add(this.descriptionLabel);
            this.Name = "EveryNthMonthAccountUserControl";
            this.Size = new System.Drawing.Size(400, 400);
            ((System.ComponentModel.ISupportInitialize)(this.stepNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
