/*
 * A Random whose two overridden Next overloads ignore their bounds and return the value given.
 */
using System;

namespace MeldaRa
{
	public class MockRandom : Random
	{
		private int Value;
		public MockRandom(int value)
		{
			Value = value;
		}

		public override int Next(int maxValue)
		{
			return Value;
		}

		public override int Next(int minValue, int maxValue)
		{
			return Value;
		}
	}
}
