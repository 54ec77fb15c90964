/*
 * Serializable two-value enum: Matches is 0 and the default, NotMatch is 1.
 */
using System;

namespace MeldaRa
{
    [Serializable]
    public enum MatchCondition
    {
        Matches,
        NotMatch
    }
}
