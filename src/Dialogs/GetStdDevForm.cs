namespace CashCalc.Dialogs
{
    using System;
    using System.Linq;

    /// <summary>
    /// Takes a series of values and gives their sample standard deviation, which needs at least
    /// two values.
    /// </summary>
    public class GetStdDevForm : GetMeanForm
    {
        public GetStdDevForm()
        {
            this.Name = "GetStdDevForm";
            this.Text = "Get Standard Deviation";
        }

        public double StdDev
        {
            get
            {
                double mean = this.Mean;
                return Math.Sqrt(this.Values.Sum(value => (value - mean) * (value - mean)) / (this.Values.Count - 1));
            }
        }

        protected override int MinimumCount
        {
            get
            {
                return 2;
            }
        }
    }
}
