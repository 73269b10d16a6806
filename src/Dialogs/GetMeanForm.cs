/*
 * Dialog that takes numbers typed into a multiline box and, on OK, parses them and checks their
 * count against MinimumCount. If they pass, it keeps them so that Mean can average them. If a
 * value does not parse or there are too few, an error shows and the dialog stays open. Cancel
 * closes it through the form's CancelButton and leaves Values unset.
 */
namespace CashCalc.Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Takes a series of values and gives their mean. OK keeps the dialog open while a value is not
    /// a number or there are too few values.
    /// </summary>
    public class GetMeanForm : Form
    {
        public GetMeanForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Averages Values, which only a successful OK sets, so read it after ShowDialog returned
        /// OK; with values 2, 4 and 9 it gives 5.
        /// </summary>
        public double Mean
        {
            get
            {
                return this.Values.Average();
            }
        }

        /// <summary>
        /// The values read when OK was pressed.
        /// </summary>
        protected List<double> Values { get; private set; }

        /// <summary>
        /// Fewest values OK accepts; a derived form may raise it, and keeping it at one or more
        /// keeps Average off an empty list.
        /// </summary>
        protected virtual int MinimumCount
        {
            get
            {
                return 1;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            List<double> values;

            try
            {
                values = ParseValues.ParseDoubleValues(this.valuesTextBox.Text);
            }
            catch (FormatException exception)
            {
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (values.Count < this.MinimumCount)
            {
                // With a MinimumCount of 3 and two values typed, the message reads "Enter at least
                // 3 values." and the dialog stays open.
                MessageBox.Show("Enter at least " + this.MinimumCount + " values.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The OK button has no DialogResult of its own, so only this assignment closes the
            // dialog; Values is stored first so Mean is ready once ShowDialog returns.
            this.Values = values;
            this.DialogResult = DialogResult.OK;
        }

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.valuesTextBox = new System.Windows.Forms.TextBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(330, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Values, separated by commas, semicolons or white space:";
            // 
            // valuesTextBox
            // 
            this.valuesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.valuesTextBox.Location = new System.Drawing.Point(12, 28);
            this.valuesTextBox.Multiline = true;
            this.valuesTextBox.Name = "valuesTextBox";
            this.valuesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.valuesTextBox.Size = new System.Drawing.Size(360, 193);
            this.valuesTextBox.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(216, 227);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(297, 227);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // GetMeanForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 262);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.valuesTextBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GetMeanForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Get Mean";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label descriptionLabel;
        /// <summary>
        /// Its whole text, line breaks included, is handed to ParseValues when OK is pressed.
        /// </summary>
        private System.Windows.Forms.TextBox valuesTextBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
