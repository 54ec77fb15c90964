/*
 * Moves a UI element's anchoredPosition to a target with a cubic ease-in tween. At the end it
 * snaps to the target, sets IsComplete and runs the callback. Move finishes any tween still
 * running before it starts a new one.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;
using MeldaRa.ClientModels;
using DigitalRuby.Tween;

namespace GalnoVex
{
	public class ObjectMover : MonoBehaviour
	{
		static private long ObjectMoverId = 0;
		private bool IsMoving;
		public bool IsComplete { get; private set; }
		private long TweenId;
		private bool UserSwap;
		Vector2Tween tween;
		float Duration;
		Vector2 OriginalLocation;
		Vector2 Destination;
		System.Action Callback;
		RectTransform TheRectTransform;

		private void Awake()
		{
			ObjectMoverId = NextObjectMoverId();
		}

		public void Move(Vector2 destination, float duration, bool userSwap, System.Action callback)
		{
			if (IsMoving == true && tween != null)
			{
				// Completes the previous tween so that two tweens never drive the same
				// RectTransform at once.
				tween.Stop(TweenStopBehavior.Complete);
			}
			Destination = destination;
			Duration = duration;
			Callback = callback;
			UserSwap = userSwap;
			TheRectTransform = gameObject.GetComponent<RectTransform>();

			if (TheRectTransform != null)
			{
				IsComplete = false;
				OriginalLocation = TheRectTransform.anchoredPosition;
				IsMoving = true;
			}
			else
			{
				Debug.LogError("RectTransform null!!!");
				// Without a RectTransform, no tween starts and IsComplete stays at its previous
				// value.
				return;
			}

			if (Duration == 0)
			{
				// A zero duration becomes 0.05 seconds, so the move still animates briefly.
				Duration = 0.05f;
			}
			if (UserSwap == true)
			{
				Duration = (Duration * ClientDefaults.TileSwapAcceleration);
			}
			// The tween key combines both counters so each call gets a new name. The callback is
			// invoked without a null check, so callers must pass one.
			tween = gameObject.Tween("ObjectMover" + NextObjectMoverId() + "-" + NextTweenId(), OriginalLocation, Destination, Duration, TweenScaleFunctions.CubicEaseIn, (t1) =>
			{
				TheRectTransform.anchoredPosition = t1.CurrentValue;
			}, (t1) =>
			{
				IsMoving = false;
				TheRectTransform.anchoredPosition = Destination;
				IsComplete = true;
				Callback();
			});
		}

		long NextObjectMoverId()
		{
			ObjectMoverId++;
			// The counter wraps after 1000000000 and returns 0 on that call, then 1, 2 and so on.
			if(ObjectMoverId > 1000000000)
			{
				ObjectMoverId = 0;
			}
			return ObjectMoverId;
		}
		long NextTweenId()
		{
			TweenId++;
			if (TweenId > 1000000000)
			{
				TweenId = 0;
			}
			return TweenId;
		}

	}
}
