using System;
using System.Collections.Generic;

namespace MeldaRa
{
    /// <summary>
    /// A rung of an event's reward ladder: the Rewards are earned once PointsRequired is reached.
    /// </summary>
    [Serializable]
    public class EventGroupLadderReward
    {
        public int PointsRequired;
        public List<EventGroupLadderRewardItem> Rewards = new List<EventGroupLadderRewardItem>();
    }
}
