/*
 * JSON-serializable event definition with a time window, the quests it includes and ladder
 * rewards. Quest lookups go through StaticData, and the active check reads the current time from
 * TimeProvider.Current, so tests can shift it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;

namespace MeldaRa
{
	
	[System.Serializable]
	public class EventGroup
	{
		public string Id;
		public string Name;
		public string DisplayName;
		public string Description;
		public string ImageId;
		public string StartTime;
		public string EndTime;
		public List<EventGroupEventData> EventGroupEventDatas = new List<EventGroupEventData>();
		public List<EventGroupLadderReward> EventGroupLadderRewards = new List<EventGroupLadderReward>();

		/// <summary>
		/// Excluded from Newtonsoft JSON, so Image is not read from or written to the event data.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public Sprite Image;

		public List<EventGroupLadderReward> LadderRewardsByPointsRequired()
		{
			// Returns a new list sorted ascending; rewards with equal PointsRequired keep their
			// stored order.
			return EventGroupLadderRewards.OrderBy(r => r.PointsRequired).ToList();
		}

		public List<string> GetQuestIds() {
			return EventGroupEventDatas.Select(e => e.QuestId).ToList();
		}

		/// <summary>
		/// Scans entries in order and returns the points of the first whose quest has this
		/// encounter name, or 0 when none matches.
		/// </summary>
		public int GetPointsByEncounterName( string encounterName ) {
			foreach( var egd in EventGroupEventDatas ) {
				Quests.Quest q = StaticData.GetQuestById(egd.QuestId);
				if( q.EncounterName == encounterName ) {
					return egd.PointsAwarded;
				} 
			}

			return 0;
		}

		/// <summary>
		/// One name per entry in the same order; duplicates are kept.
		/// </summary>
		public List<string> GetEncounterNames() {
			List<string> encounterNames = new List<string>();
			foreach(var egd in EventGroupEventDatas ) {
				Quests.Quest q = StaticData.GetQuestById(egd.QuestId);
				encounterNames.Add( q.EncounterName);
			}
			return encounterNames;
		}

		public bool IsActive() {
			// Both bounds are inclusive, so an event is active at exactly its start and end
			// instants.
			return TimeProvider.Current.UtcNow >= GetStartTime() 
				   && TimeProvider.Current.UtcNow <= GetEndTime();
		}

		public DateTimeOffset GetStartTime() {
			return DateTimeUtil.ParseTime(StartTime);
		}

		public DateTimeOffset GetEndTime() {
			return DateTimeUtil.ParseTime(EndTime);
		}
	}
}
