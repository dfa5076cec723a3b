using System;
using System.Data;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Evaluates the arithmetic of price and quantity formulas.</summary>
    public class BiaoJiaCalc
    {
        /// <summary>Value of an expression of numbers, + - * / and brackets; a faulty or empty one throws.</summary>
        public double GetValue(string expression)
        {
            return Convert.ToDouble(new DataTable().Compute(expression, ""));
        }
    }
}
