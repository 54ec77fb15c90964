using System;

namespace MeldaRa
{
    /// <summary>
    /// Whole-number range with both ends inclusive, e.g. 20 to 20 holds only 20. A class, so a
    /// lookup that finds no range yields null.
    /// </summary>
    [Serializable]
    public class IntRange
    {
        public int Start;
        public int End;

        public IntRange()
        {
        }

        public IntRange(int start, int end)
        {
            Start = start;
            End = end;
        }

        public bool Contains(int value)
        {
            return value >= Start && value <= End;
        }

        public override string ToString()
        {
            return string.Format("Start: {0} End: {1}", Start, End);
        }
    }
}
