/*
 * Serializable record pairing a quest id with the points it awards.
 */
using System;

namespace MeldaRa
{
  [Serializable]

  public class EventGroupEventData
  {
    public string QuestId;
    public int PointsAwarded;
  }
}
