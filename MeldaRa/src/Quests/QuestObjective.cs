/*
 * Abstract base of the quest objectives, holding completion state in fields with no ProtoMember
 * tags.
 */
using System;
using ProtoBuf;

namespace MeldaRa.Quests
{
    [Serializable]
    public abstract class QuestObjective
    {
        public string CompletedAt;
        public bool IsCompleted = false;

        /// <summary>
        /// Calling this again overwrites CompletedAt. The timestamp text follows the current
        /// culture's format.
        /// </summary>
        public void SetCompleted()
        {
            IsCompleted = true;
            CompletedAt = DateTimeOffset.UtcNow.ToString();
        }
    }

}
