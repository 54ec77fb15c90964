/*
 * A singleton that counts running animations and effects. Each Started call enqueues a placeholder
 * and each Complete call dequeues one, so a non-zero Count means work is still running.
 */
using System;
using System.Collections.Generic;

namespace GalnoVex
{

	/// <summary>
	/// This queue's only purpose is to inform us whether animations or effects are still running
	/// </summary>
	public class TileActionQueue
	{
		private static readonly TileActionQueue instance = new TileActionQueue();
		public Queue<int> Animations = new Queue<int>();
		public Queue<int> Effects = new Queue<int>();

		private TileActionQueue() { }

		public static TileActionQueue Instance
		{
			get
			{
				return instance;
			}
		}

		public void AnimationStarted()
		{
			Animations.Enqueue(0);
		}

		public void AnimationComplete()
		{
			// An unmatched Complete call throws instead of letting the count go below zero.
			if (Animations.Count == 0)
				throw new ApplicationException("AnimationComplete called but animation queue empty");
			Animations.Dequeue();
		}


		public void EffectStarted()
		{
			Effects.Enqueue(0);
		}

		public void EffectComplete()
		{
			if (Effects.Count == 0)
				throw new ApplicationException("EffectComplete called but effect queue empty");
			Effects.Dequeue();
		}
	}
}
