using System;
using System.Collections.Generic;
using System.Linq;

namespace CashCalc.Base
{
    /// <summary>
    /// An amount together with the accounts it came from. Adding two explanations merges their
    /// lists so that each account stands once, with its amounts added; the operands are never
    /// changed, so Zero can be shared.
    /// </summary>
    public sealed class AmountExplanation
    {
        public static readonly AmountExplanation Zero = new AmountExplanation
        {
            Amount = AmountWithDeviation.Zero,
            Explanation = new List<Tuple<Account, AmountWithDeviation>>()
        };

        public AmountWithDeviation Amount { get; set; }
        public List<Tuple<Account, AmountWithDeviation>> Explanation { get; set; }

        public static AmountExplanation operator +(AmountExplanation left, AmountExplanation right)
        {
            var explanation = new List<Tuple<Account, AmountWithDeviation>>(left.Explanation);

            foreach (var tuple in right.Explanation)
            {
                int index = explanation.FindIndex(item => item.Item1 == tuple.Item1);
                if (index < 0)
                {
                    explanation.Add(tuple);
                }
                else
                {
                    explanation[index] = new Tuple<Account, AmountWithDeviation>(tuple.Item1, explanation[index].Item2 + tuple.Item2);
                }
            }

            return new AmountExplanation { Amount = left.Amount + right.Amount, Explanation = explanation };
        }

        /// <summary>
        /// Adds the right explanation with every amount negated; deviations stay as they are.
        /// </summary>
        public static AmountExplanation operator -(AmountExplanation left, AmountExplanation right)
        {
            return left + new AmountExplanation
            {
                Amount = AmountWithDeviation.Zero - right.Amount,
                Explanation = right.Explanation.Select(tuple => new Tuple<Account, AmountWithDeviation>(tuple.Item1, AmountWithDeviation.Zero - tuple.Item2)).ToList()
            };
        }
    }
}
