/*
 * Runs board activities one at a time, checking once per frame. Each Update starts the next queued
 * activity only after the current one reports complete. When the queue runs dry,
 * onCompletedActivities fires once, and then the entity and board ids are reset.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GalnoVex
{
	public class BoardActivityQueue : MonoBehaviour
	{
		public delegate void OnCompletedActivitiesEvent(int gameEntityId, int boardId, BoardActivityQueue boardActivityQueue);
		public OnCompletedActivitiesEvent onCompletedActivities;

		public int GameEntityId;
		public int BoardId;

		Queue<IBoardActivity>  Activities = new Queue<IBoardActivity> ();

		IBoardActivity CurrentActivity;

		/// <summary>
		/// Starts true so that an idle queue never fires the completion callback until an activity
		/// has been added.
		/// </summary>
		bool hasCompletedActivites = true;

		public int Count{ get { return Activities.Count; } }

		public void AddActivity(IBoardActivity activity)
		{
			Activities.Enqueue (activity);
			hasCompletedActivites = false;
		}

		void Update()
		{
			if (CurrentActivity != null && !CurrentActivity.IsComplete) {
				return;
			}

			if (Activities.Count > 0) {
				CurrentActivity = Activities.Dequeue ();
				CurrentActivity.BeginActivity ();
			} else if (!hasCompletedActivites) {
				if (onCompletedActivities != null) {
					onCompletedActivities (GameEntityId, BoardId, this);
					GameEntityId = 0;
					BoardId = 0;
				}

				hasCompletedActivites = true;
			}
		}
	}
}
