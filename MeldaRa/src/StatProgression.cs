using System;
using System.Collections.Generic;
using System.Linq;

namespace MeldaRa
{
    /// <summary>
    /// A stat built from curve pieces, each covering its own input Range. GetValue reads the piece
    /// whose range holds the input; GetReverseValue finds the input that gives a value, assuming
    /// the stat rises with its input.
    /// </summary>
    public abstract class StatProgression
    {
        private readonly List<StatCurve> Curves = new List<StatCurve>();

        /// <summary>
        /// Pieces are kept ordered by the start of their range, whatever order they are added in.
        /// </summary>
        public void Add(StatCurve curve)
        {
            Curves.Add(curve);
            Curves.Sort((a, b) => a.Range.Start.CompareTo(b.Range.Start));
        }

        /// <summary>
        /// An input below the first range uses the first piece and one above the last range the
        /// last piece. Throws when no piece was added.
        /// </summary>
        public double GetValue(double input)
        {
            return CurveFor(input).GetValue(input);
        }

        /// <summary>
        /// Bisects the first piece whose end value reaches the value, returning an input whose
        /// value is at least the one asked for (so XpForLevel(5) gives back 5, not 4.999...). A
        /// value beyond the last piece gives the end of its range, one below the first piece the
        /// start of its range.
        /// </summary>
        public double GetReverseValue(double value)
        {
            if (Curves.Count == 0)
                throw new InvalidOperationException("No curves in this progression");
            var curve = Curves.FirstOrDefault(c => c.GetValue(c.Range.End) >= value) ?? Curves.Last();
            double low = curve.Range.Start;
            double high = curve.Range.End;
            if (value <= curve.GetValue(low))
                return low;
            if (value >= curve.GetValue(high))
                return high;
            for (int i = 0; i < 100 && high - low > 1e-9; i++)
            {
                double middle = (low + high) / 2;
                if (curve.GetValue(middle) < value)
                    low = middle;
                else
                    high = middle;
            }
            return high;
        }

        private StatCurve CurveFor(double input)
        {
            if (Curves.Count == 0)
                throw new InvalidOperationException("No curves in this progression");
            return Curves.FirstOrDefault(c => c.Range.Contains(input))
                ?? (input < Curves[0].Range.Start ? Curves[0] : Curves.Last());
        }
    }
}
