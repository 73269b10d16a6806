using System;

namespace CashCalc.Base
{
    /// <summary>
    /// An amount with its standard deviation. Deviations are taken as independent, so they combine
    /// as the square root of the sum of their squares, whether amounts are added or subtracted.
    /// </summary>
    [Serializable]
    public struct AmountWithDeviation
    {
        public static readonly AmountWithDeviation Zero = new AmountWithDeviation();

        public decimal Amount { get; set; }
        public double AmountDeviation { get; set; }

        public static AmountWithDeviation operator +(AmountWithDeviation left, AmountWithDeviation right)
        {
            return new AmountWithDeviation { Amount = left.Amount + right.Amount, AmountDeviation = CombineDeviations(left, right) };
        }

        public static AmountWithDeviation operator -(AmountWithDeviation left, AmountWithDeviation right)
        {
            return new AmountWithDeviation { Amount = left.Amount - right.Amount, AmountDeviation = CombineDeviations(left, right) };
        }

        /// <summary>
        /// A certain amount moves the value and leaves its deviation as it is.
        /// </summary>
        public static AmountWithDeviation operator +(AmountWithDeviation left, decimal right)
        {
            return new AmountWithDeviation { Amount = left.Amount + right, AmountDeviation = left.AmountDeviation };
        }

        private static double CombineDeviations(AmountWithDeviation left, AmountWithDeviation right)
        {
            return Math.Sqrt(left.AmountDeviation * left.AmountDeviation + right.AmountDeviation * right.AmountDeviation);
        }
    }
}
