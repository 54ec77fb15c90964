/*
 * Holds a closed range of doubles and places single values against it: CompareTo gives -1 below
 * Start, 1 above End and 0 inside. Contains and the == and != operators against a double use the
 * same inclusive test.
 */
using System;
using Newtonsoft.Json;
using MeldaRa;

namespace MeldaRa
{
	[Serializable]
	public class DoubleRange : IComparable<double>
	{
		public double Start;
		public double End;

		public DoubleRange()
		{
		}

		public DoubleRange(double start, double end)
		{
			if (start > end)
				throw new ArgumentException("start is greater than end");
			Start = start;
			End = end;
		}

		public int CompareTo(double val)
		{
			if (val < Start) return -1;
			else if (val > End) return 1;
			else return 0;
		}

		public bool Contains(double val)
		{
			return val >= Start && val <= End;
		}

		public static bool operator ==(DoubleRange lh, double rh)
		{
			return lh.CompareTo(rh) == 0;
		}

		public static bool operator !=(DoubleRange lh, double rh)
		{
			return lh.CompareTo(rh) != 0;
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			var other = obj as DoubleRange;
			// A non-DoubleRange object makes other null, and the lifted comparison then yields
			// false.
			return Start == other?.Start && End == other?.End;
		}

		public override int GetHashCode()
		{
			// Each bound is truncated to int, so 1.2 to 3.7 hashes as 1 ^ 3 = 2.
			return (int)Start ^ (int)End;
		}

		public override string ToString()
		{
			return string.Format("Start: {0} End: {1}", Start, End);
		}
	}
}
