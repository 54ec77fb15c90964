/*
 * Plays loot chest sound effects as the animator enters chest states, matching each entered
 * state's full path hash against cached hashes.
 */
using UnityEngine;
using GalnoVex;

public class ChestAnimationHelper : StateMachineBehaviour {
	/// <summary>
	/// The hashes are static, so each is computed once; they include the layer prefix because they
	/// are compared against fullPathHash.
	/// </summary>
	private static int endState = Animator.StringToHash("Base.End");
	private static int openedState = Animator.StringToHash("Base.Opened");
	private static int openingState = Animator.StringToHash("Base.Opening");
	private static int fadingInState = Animator.StringToHash("Base.FadingIn");
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (stateInfo.fullPathHash == openingState) {
			PlaySoundFX(SoundEffect.UiLootChestOpened);
			
		}

		if (stateInfo.fullPathHash == fadingInState) {
			PlaySoundFX(SoundEffect.UiLootChestAppeared);
		}

		if (stateInfo.fullPathHash == openedState) {
		}
		
		if (stateInfo.fullPathHash == endState) {
		}
	}

	private void PlaySoundFX(SoundEffect soundEffect) {
		// If no AudioManager instance exists, the sound is skipped.
		if (AudioManager.Instance != null) {
			AudioManager.Instance.PlayEffect(soundEffect);
		}
	} 
}
