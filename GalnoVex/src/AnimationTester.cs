/*
 * Debug tool that lists serialized animator prefabs in a dropdown. On a button press it
 * instantiates the chosen prefab, plays its named state and hands it to AnimationPlayerHelper.
 * Presses are ignored while the helper reports an animation running.
 */
using MeldaRa;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace GalnoVex
{
	public class AnimationTester : MonoBehaviour
	{
		[SerializeField] private List<AnimationInfo> Animations;
		[SerializeField] private Dropdown AnimationDropdown;
		[SerializeField] private Button PlayAnimationButton;
        [SerializeField] private AnimationPlayerHelper AnimationHelper;

        private Animator RunningAnimation;

		void OnEnable()
		{
			SetDropdownState();
		}

		void Start()
		{
			ClientUtils.AddButtonListener(PlayAnimationButton, PlayAnimation, true);
		}

		void SetDropdownState()
		{
			// The options are rebuilt on every enable in Animations order, which PlayAnimation
			// relies on when it uses the dropdown value as a list index.
			AnimationDropdown.ClearOptions();

			var animationsNames = new List<Dropdown.OptionData>();
			foreach (var animationInfo in Animations)
			{
				animationsNames.Add(new Dropdown.OptionData(animationInfo.Animation.name));
			}
			AnimationDropdown.AddOptions(animationsNames);
		}

		void PlayAnimation()
		{
            if (AnimationHelper.IsAnimationRunning)
            {
                return;
            }

			// Uses the dropdown index directly on Animations; null entries are skipped below.
			var animationToPlay = Animations[AnimationDropdown.value];
			if (animationToPlay != null)
			{
				RunningAnimation = Instantiate(animationToPlay.Animation);
                RunningAnimation.Play(animationToPlay.StateName);
                AnimationHelper.AssignAnimator(RunningAnimation, true);
			}
		}

        [System.Serializable]
		class AnimationInfo
		{
			public Animator Animation;
            public string StateName;
		}
	}
}
