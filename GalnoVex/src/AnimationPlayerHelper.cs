/*
 * Watches one assigned Animator each physics step and, once its layer 0 state has played past its
 * end, optionally destroys its GameObject, forgets it and invokes the callback; a new
 * AssignAnimator call replaces the watched animator without finishing it.
 */
using UnityEngine;
using System;

namespace GalnoVex
{
	public class AnimationPlayerHelper : MonoBehaviour
	{
		#region Anim members
		// Reference to the animator currently running
		private Animator RunningAnimator;
		
		// whether the currently running animator destroys itself on completion
		private bool DestroyOnFinish;
		
		// function to call on animation completion
		private Action OnAnimFinishCallback;
		
		public bool IsAnimationRunning
		{
			get
			{
				return RunningAnimator != null;
			}
		}
		#endregion
		
		public void ClearAnimation()
		{
			RunningAnimator.Stop();
		}
		
		#region animation events
		public void AssignAnimator(Animator animator, bool destroyOnFinish, Action onAnimFinishCallback = null)
		{
			RunningAnimator = animator;
			DestroyOnFinish = destroyOnFinish;
			OnAnimFinishCallback = onAnimFinishCallback;
		}
		
		private void FixedUpdate()
		{
			if (RunningAnimator != null)
			{
				// normalizedTime counts completed loops, so any value above 1 means the current
				// state finished at least one full pass.
				if (RunningAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 1f)
				{
					if (DestroyOnFinish)
					{
						Destroy(RunningAnimator.gameObject);
						
						DestroyOnFinish = false;
					}
					
					// Cleared before the callback, so a callback that calls AssignAnimator keeps
					// its new animator.
					RunningAnimator = null;
					
					if (OnAnimFinishCallback != null)
					{
						OnAnimFinishCallback();
					}
				}
			}
		}
		#endregion
	}
}
