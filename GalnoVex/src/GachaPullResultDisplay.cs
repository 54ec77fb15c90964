/*
 * Shows a pull result. The animation prefab is spawned and its "Take 001" state is played. The
 * resulting Animator is handed to an optional callback, and a sound is then played that matches
 * the star rating.
 */
using UnityEngine;
using MeldaRa;

namespace GalnoVex
{
	[System.Serializable]
	public class GachaPullResultDisplay
	{
		public delegate void OnRunninAnimDelegate(Animator anim);

		[SerializeField]
		private GameObject AnimationPrefab;

		public StarRating StarRating;

		public GameObject GameObject;

		public OnRunninAnimDelegate OnRunningAnimSet;

		public void ShowResult()
		{
			// Instantiated without a parent. The new object is stored in GameObject, so the owner
			// can find or remove it later.
			Animator animator = Object.Instantiate(AnimationPrefab).GetComponent<Animator>();
			GameObject = animator.gameObject;
			animator.Play("Take 001");
			if (OnRunningAnimSet != null)
			{
				OnRunningAnimSet(animator);
			}
			AudioManager.Instance.PlayEffect(EffectByRating());
		}

		private SoundEffect EffectByRating()
		{
			switch (StarRating)
			{
			case StarRating.Three:
				return SoundEffect.GachaThreeStarPull;
			case StarRating.Four:
				return SoundEffect.GachaFourStarPull;
			case StarRating.Five:
				return SoundEffect.GachaFiveStarPull;
			default:
				// Only ratings three to five have a sound. Any other rating throws here, after the
				// animation and callback have already run.
				throw new UnityException("Rating not found");
			}
		}
	}
}
