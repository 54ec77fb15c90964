/*
 * An abstract curve that gives a value for an input and carries a Key and a Range.
 */
using Newtonsoft.Json;
using System;

namespace MeldaRa
{
	[Serializable]
	public abstract class StatCurve
	{
		public int Key;
		public DoubleRange Range;
		abstract public double GetValue(double i);
	}
}
