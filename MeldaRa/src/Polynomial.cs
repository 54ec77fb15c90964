using System;

namespace MeldaRa
{
    /// <summary>
    /// A cost or stat curve of the form Constant + Coefficient * x^Exponent, the same shape as the
    /// guild HQ furniture costs. new Polynomial(0, 1, 1) is x itself; new Polynomial(50, 2, 2)
    /// gives 250 at x = 10.
    /// </summary>
    [Serializable]
    public class Polynomial
    {
        public double Constant;
        public double Coefficient;
        public double Exponent;

        public Polynomial()
        {
        }

        public Polynomial(double constant, double coefficient, double exponent)
        {
            Constant = constant;
            Coefficient = coefficient;
            Exponent = exponent;
        }

        public double GetValue(double x)
        {
            return Constant + Coefficient * Math.Pow(x, Exponent);
        }
    }
}
