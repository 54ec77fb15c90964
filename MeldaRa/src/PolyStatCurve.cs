using System;

namespace MeldaRa
{
    /// <summary>
    /// One piece of a stat curve: a <see cref="Polynomial"/> that applies over Range.
    /// </summary>
    [Serializable]
    public class PolyStatCurve : StatCurve
    {
        public Polynomial Polynomial;

        public override double GetValue(double i)
        {
            return Polynomial.GetValue(i);
        }
    }
}
