using System.Collections.Generic;
using UnityEngine;

namespace GalnoVex
{
	/// <summary>
	/// Keeps the battle's board animations in order: each added wait (an effect's duration, or a
	/// board's activity queue until it has handed out all its activities) starts when the one
	/// before it ends. IsAnimating is true while any wait is pending.
	/// </summary>
	public class BoardAnimationQueue : MonoBehaviour
	{
		/// <summary>
		/// A duration in seconds, or a queue to wait for (null for a duration).
		/// </summary>
		private class Wait
		{
			public float Duration;
			public BoardActivityQueue Queue;
		}

		private Queue<Wait> Waits = new Queue<Wait>();
		private Wait CurrentWait;
		private float CurrentWaitEndTime;

		public bool IsAnimating
		{
			get { return CurrentWait != null || Waits.Count > 0; }
		}

		public void AddToEffectDuration(float duration)
		{
			Waits.Enqueue(new Wait { Duration = duration });
		}

		public void AddBoardActivityQueue(BoardActivityQueue queue)
		{
			Waits.Enqueue(new Wait { Queue = queue });
		}

		private void Update()
		{
			// A destroyed queue counts as drained.
			if (CurrentWait != null && (CurrentWait.Queue != null ? CurrentWait.Queue.Count > 0 : Time.time < CurrentWaitEndTime))
			{
				return;
			}

			CurrentWait = Waits.Count > 0 ? Waits.Dequeue() : null;
			if (CurrentWait != null)
			{
				CurrentWaitEndTime = Time.time + CurrentWait.Duration;
			}
		}
	}
}
