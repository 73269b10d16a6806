/*
 * Lets the user export a period's inflow and outflow explanations as a separator-delimited text
 * file. The constructor stores the two explanations, and clicking Export asks for a file name and
 * writes the text that GetCSV builds. GetCSV picks the number culture and writes a header row
 * whose columns follow the two checkboxes. It then calls BuildCSV for the inflow section, the
 * outflow section or both, with a separator-only row between them. BuildCSV writes a total row
 * followed by one row per explained item, largest amount first.
 */
namespace CashCalc.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Drawing;
    using System.Windows.Forms;

    public class ExportInflowOutflowToCsvForm : Form
    {
        /// <summary>
        /// A separator follows every cell, including the last one in a row, so each row ends with a
        /// trailing separator; the separator also decides which titles must be quoted.
        /// </summary>
        private string separator = ";";

        public ExportInflowOutflowToCsvForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before the
        /// explanations are stored.
        /// </summary>
        public ExportInflowOutflowToCsvForm(CashCalc.Base.AmountExplanation periodInflowExplanation, CashCalc.Base.AmountExplanation periodOutflowExplanation) : this()
        {
            this.periodInflowExplanation = periodInflowExplanation;
            this.periodOutflowExplanation = periodOutflowExplanation;
        }

        /// <summary>
        /// The Both button makes both this property and IsOutflowChecked true.
        /// </summary>
        private bool IsInflowChecked
        {
            get
            {
                return inflowRadioButton.Checked || bothRadioButton.Checked;
            }
        }

        private bool IsOutflowChecked
        {
            get
            {
                return outflowRadioButton.Checked || bothRadioButton.Checked;
            }
        }

        private CashCalc.Base.AmountExplanation periodInflowExplanation;
        private CashCalc.Base.AmountExplanation periodOutflowExplanation;

        /// <summary>
        /// Each row of a section gets the same columns as the header: name and amount, then
        /// deviation and percent only when their boxes are checked.
        /// </summary>
        private void BuildCSV(StringBuilder stringBuilder, CashCalc.Base.AmountExplanation explanation, string title, System.Globalization.CultureInfo culture)
        {
            stringBuilder.Append(title);
            stringBuilder.Append(this.separator);
            // The total row shows the explanation's overall amount and, when percents are on, a
            // fixed 100.
            stringBuilder.Append(explanation.Amount.Amount.ToString("G", culture));
            stringBuilder.Append(this.separator);
            if (this.deviationCheckBox.Checked)
            {
                stringBuilder.Append(explanation.Amount.AmountDeviation.ToString("G", culture));
                stringBuilder.Append(this.separator);
            }

            if (this.percentCheckBox.Checked)
            {
                stringBuilder.Append((100.0d).ToString("G", culture));
                stringBuilder.Append(this.separator);
            }

            stringBuilder.AppendLine();

            // OrderBy sorts in ascending order, so Reverse puts the largest amount first; items
            // with equal amounts come out in the reverse of their original order.
            foreach (var touple in explanation.Explanation.OrderBy(touple => touple.Item2.Amount).Reverse())
            {
                // A title holding the separator, a quote or a line break is quoted, its quotes doubled.
                string name = touple.Item1.Title ?? string.Empty;
                stringBuilder.Append(name.IndexOfAny((this.separator + "\"\r\n").ToCharArray()) < 0 ? name : "\"" + name.Replace("\"", "\"\"") + "\"");
                stringBuilder.Append(this.separator);
                stringBuilder.Append(touple.Item2.Amount.ToString("G", culture));
                stringBuilder.Append(this.separator);
                if (this.deviationCheckBox.Checked)
                {
                    stringBuilder.Append(touple.Item2.AmountDeviation.ToString("G", culture));
                    stringBuilder.Append(this.separator);
                }

                if (this.percentCheckBox.Checked)
                {
                    // This is the item's share of the section total: an item of 25 in a total of
                    // 200 gives 100 * 0.125 = 12.5.
                    double pct = 100.0d * (double) (touple.Item2.Amount / explanation.Amount.Amount);
                    stringBuilder.Append(pct.ToString("G", culture));
                    stringBuilder.Append(this.separator);
                }

                stringBuilder.AppendLine();
            }
        }

        private string GetCSV()
        {
            StringBuilder stringBuilder = new StringBuilder();
            System.Globalization.CultureInfo culture;

            // Local writes numbers with the current culture's decimal mark, while Invariant uses a
            // period whatever the machine's settings are.
            if (localRadioButton.Checked)
            {
                culture = System.Globalization.CultureInfo.CurrentCulture;
            }
            else
            {
                culture = System.Globalization.CultureInfo.InvariantCulture;
            }

            // Header cells are appended under the same checkbox tests that BuildCSV uses, so
            // header and data rows have the same column count.
            stringBuilder.Append("Name");
            stringBuilder.Append(this.separator);
            stringBuilder.Append("Amount");
            stringBuilder.Append(this.separator);
            if (deviationCheckBox.Checked)
            {
                stringBuilder.Append("Amount Deviation");
                stringBuilder.Append(this.separator);
            }

            if (percentCheckBox.Checked)
            {
                stringBuilder.Append("Percents");
                stringBuilder.Append(this.separator);
            }

            stringBuilder.AppendLine();

            if (IsInflowChecked)
            {
                BuildCSV(stringBuilder, this.periodInflowExplanation, "Total Inflow", culture);
            }

            if (IsInflowChecked && IsOutflowChecked)
            {
                // The spacer row holds only separators, one per header cell, so it stays aligned
                // with the rows around it.
                stringBuilder.Append(this.separator);
                stringBuilder.Append(this.separator);
                if (deviationCheckBox.Checked)
                {
                    stringBuilder.Append(this.separator);
                }

                if (percentCheckBox.Checked)
                {
                    stringBuilder.Append(this.separator);
                }

                stringBuilder.AppendLine();
            }

            if (IsOutflowChecked)
            {
                BuildCSV(stringBuilder, this.periodOutflowExplanation, "Total Outflow", culture);
            }

            return stringBuilder.ToString();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // Because exportButton has its DialogResult set to OK, a modally shown form closes
            // after this handler returns, whether or not the user saved a file.
            using (var saveFile = new SaveFileDialog())
            {
                saveFile.Filter = "Csv files (*.csv)|*.csv|All files (*.*)|*.*";
                saveFile.RestoreDirectory = true;

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    // WriteAllText replaces any existing file with that name.
                    File.WriteAllText(saveFile.FileName, GetCSV());
                }
            }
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
            this.cancelButton = new System.Windows.Forms.Button();
            this.exportButton = new System.Windows.Forms.Button();
            this.cultureGroupBox = new System.Windows.Forms.GroupBox();
            this.invariantRadioButton = new System.Windows.Forms.RadioButton();
            this.localRadioButton = new System.Windows.Forms.RadioButton();
            this.exportGroupBox = new System.Windows.Forms.GroupBox();
            this.deviationCheckBox = new System.Windows.Forms.CheckBox();
            this.percentCheckBox = new System.Windows.Forms.CheckBox();
            this.bothRadioButton = new System.Windows.Forms.RadioButton();
            this.outflowRadioButton = new System.Windows.Forms.RadioButton();
            this.inflowRadioButton = new System.Windows.Forms.RadioButton();
            this.cultureGroupBox.SuspendLayout();
            this.exportGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(426, 237);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // exportButton
            // 
            this.exportButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.exportButton.Location = new System.Drawing.Point(507, 237);
            this.exportButton.Name = "exportButton";
            this.exportButton.Size = new System.Drawing.Size(75, 23);
            this.exportButton.TabIndex = 2;
            this.exportButton.Text = "Export";
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // cultureGroupBox
            // 
            this.cultureGroupBox.Controls.Add(this.invariantRadioButton);
            this.cultureGroupBox.Controls.Add(this.localRadioButton);
            this.cultureGroupBox.Location = new System.Drawing.Point(12, 12);
            this.cultureGroupBox.Name = "cultureGroupBox";
            this.cultureGroupBox.Size = new System.Drawing.Size(200, 219);
            this.cultureGroupBox.TabIndex = 0;
            this.cultureGroupBox.TabStop = false;
            this.cultureGroupBox.Text = "Culture";
            // 
            // invariantRadioButton
            // 
            this.invariantRadioButton.AutoSize = true;
            this.invariantRadioButton.Location = new System.Drawing.Point(6, 42);
            this.invariantRadioButton.Name = "invariantRadioButton";
            this.invariantRadioButton.Size = new System.Drawing.Size(66, 17);
            this.invariantRadioButton.TabIndex = 1;
            this.invariantRadioButton.Text = "Invariant";
            this.invariantRadioButton.UseVisualStyleBackColor = true;
            // 
            // localRadioButton
            // 
            this.localRadioButton.AutoSize = true;
            this.localRadioButton.Checked = true;
            this.localRadioButton.Location = new System.Drawing.Point(6, 19);
            this.localRadioButton.Name = "localRadioButton";
            this.localRadioButton.Size = new System.Drawing.Size(51, 17);
            this.localRadioButton.TabIndex = 0;
            this.localRadioButton.TabStop = true;
            this.localRadioButton.Text = "Local";
            this.localRadioButton.UseVisualStyleBackColor = true;
            // 
            // exportGroupBox
            // 
            this.exportGroupBox.Controls.Add(this.deviationCheckBox);
            this.exportGroupBox.Controls.Add(this.percentCheckBox);
            this.exportGroupBox.Controls.Add(this.bothRadioButton);
            this.exportGroupBox.Controls.Add(this.outflowRadioButton);
            this.exportGroupBox.Controls.Add(this.inflowRadioButton);
            this.exportGroupBox.Location = new System.Drawing.Point(218, 12);
            this.exportGroupBox.Name = "exportGroupBox";
            this.exportGroupBox.Size = new System.Drawing.Size(364, 219);
            this.exportGroupBox.TabIndex = 1;
            this.exportGroupBox.TabStop = false;
            this.exportGroupBox.Text = "Export";
            // 
            // deviationCheckBox
            // 
            this.deviationCheckBox.AutoSize = true;
            this.deviationCheckBox.Location = new System.Drawing.Point(150, 20);
            this.deviationCheckBox.Name = "deviationCheckBox";
            this.deviationCheckBox.Size = new System.Drawing.Size(114, 17);
            this.deviationCheckBox.TabIndex = 3;
            this.deviationCheckBox.Text = "Include Deviations";
            this.deviationCheckBox.UseVisualStyleBackColor = true;
            // 
            // percentCheckBox
            // 
            this.percentCheckBox.AutoSize = true;
            this.percentCheckBox.Checked = true;
            this.percentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.percentCheckBox.Location = new System.Drawing.Point(150, 43);
            this.percentCheckBox.Name = "percentCheckBox";
            this.percentCheckBox.Size = new System.Drawing.Size(106, 17);
            this.percentCheckBox.TabIndex = 4;
            this.percentCheckBox.Text = "Include Percents";
            this.percentCheckBox.UseVisualStyleBackColor = true;
            // 
            // bothRadioButton
            // 
            this.bothRadioButton.AutoSize = true;
            this.bothRadioButton.Checked = true;
            this.bothRadioButton.Location = new System.Drawing.Point(6, 65);
            this.bothRadioButton.Name = "bothRadioButton";
            this.bothRadioButton.Size = new System.Drawing.Size(47, 17);
            this.bothRadioButton.TabIndex = 2;
            this.bothRadioButton.TabStop = true;
            this.bothRadioButton.Text = "Both";
            this.bothRadioButton.UseVisualStyleBackColor = true;
            // 
            // outflowRadioButton
            // 
            this.outflowRadioButton.AutoSize = true;
            this.outflowRadioButton.Location = new System.Drawing.Point(6, 42);
            this.outflowRadioButton.Name = "outflowRadioButton";
            this.outflowRadioButton.Size = new System.Drawing.Size(61, 17);
            this.outflowRadioButton.TabIndex = 1;
            this.outflowRadioButton.TabStop = true;
            this.outflowRadioButton.Text = "Outflow";
            this.outflowRadioButton.UseVisualStyleBackColor = true;
            // 
            // inflowRadioButton
            // 
            this.inflowRadioButton.AutoSize = true;
            this.inflowRadioButton.Location = new System.Drawing.Point(6, 19);
            this.inflowRadioButton.Name = "inflowRadioButton";
            this.inflowRadioButton.Size = new System.Drawing.Size(53, 17);
            this.inflowRadioButton.TabIndex = 0;
            this.inflowRadioButton.TabStop = true;
            this.inflowRadioButton.Text = "Inflow";
            this.inflowRadioButton.UseVisualStyleBackColor = true;
            // 
            // ExportInflowOutflowToCsvForm
            // 
            this.AcceptButton = this.exportButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(594, 272);
            this.ControlBox = false;
            this.Controls.Add(this.exportGroupBox);
            this.Controls.Add(this.cultureGroupBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.exportButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportInflowOutflowToCsvForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export To Csv";
            this.cultureGroupBox.ResumeLayout(false);
            this.cultureGroupBox.PerformLayout();
            this.exportGroupBox.ResumeLayout(false);
            this.exportGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// InitializeComponent creates these controls and sets the starting choices: Local culture,
        /// Both flows, percents on and deviations off.
        /// </summary>
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.GroupBox cultureGroupBox;
        private System.Windows.Forms.RadioButton invariantRadioButton;
        private System.Windows.Forms.RadioButton localRadioButton;
        private System.Windows.Forms.GroupBox exportGroupBox;
        private System.Windows.Forms.RadioButton bothRadioButton;
        private System.Windows.Forms.RadioButton outflowRadioButton;
        private System.Windows.Forms.RadioButton inflowRadioButton;
        private System.Windows.Forms.CheckBox percentCheckBox;
        private System.Windows.Forms.CheckBox deviationCheckBox;
    }
}
