/*
 * Builds a stat progression by adding each given curve in list order. It turns a level into a
 * budget through the base class's forward lookup, and a budget back into a level through its
 * reverse lookup.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace MeldaRa
{
    internal class BudgetProgression : StatProgression
    {
        public BudgetProgression(List<PolyStatCurve> curves)
        {
            curves.ForEach(curve => Add(curve));
        }

        public double BudgetForLevel(double level) {
            return this.GetValue(level);
        }
        
        public double LevelForBudget(double budget) {
            return this.GetReverseValue(budget);
        }
    }
}
