/*
 * Splits text on commas, semicolons and whitespace and parses each token as a double in the
 * invariant culture, so "1.5; 2 3" gives 1.5, 2 and 3, and a non-numeric token throws from
 * Double.Parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CashCalc.Dialogs
{
    public static class ParseValues
    {
        /// <summary>
        /// The comma is a separator, so "1,5" yields two values, 1 and 5, rather than one and a
        /// half.
        /// </summary>
        public static char[] separator = { ',', ';', ' ', '\t', '\r', '\n' };
        
        public static List<double> ParseDoubleValues(string text)
        {
            string[] tokens = text.Split(separator, StringSplitOptions.RemoveEmptyEntries);
            List<double> values = new List<double>(tokens.Length);

            foreach (string token in tokens)
            {
                double value = Double.Parse(token, NumberStyles.Float, CultureInfo.InvariantCulture);
                values.Add(value);
            }
            return values;
        }
    }
}
