/*
 * Drives a two-layer bar that shows a current value against a maximum, using a foreground fill and
 * a second fill image that shows the pending change. A loss lowers the foreground at once and
 * leaves a red trailing fill at the old level. A gain shows a cyan fill at the target and leaves
 * the foreground where it is. Once the wait time passes, FixedUpdate slides the lagging layer to
 * meet the other, and the effect ends when both are equal.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class ProgressBar : MonoBehaviour
    {
        [SerializeField]
        private Image foregroundImage;
        [SerializeField]
        private Image fillEffectImage;
        [SerializeField]
        private Text healthText;
        [SerializeField]
        private float fillEffectWaitTime;
        [SerializeField]
        private float fillEffectMoveSpeed;
        [SerializeField]
        private CanvasGroup canvasGroup;
        [SerializeField]
        private Text nameText;

        private float fillEffectTimer;
        private bool isFillEffectActive;
        private bool isFillEffectRemoving;

        private float currentValue;
        public float CurrentValue {
            get { return currentValue; }
            set 
            {
                currentValue = value;
                // The fill is the ratio of current to max, so 40 of 80 gives 0.5; a max of zero or
                // less shows an empty bar instead of dividing by it.
                foregroundImage.fillAmount = MaxValue > 0 ? CurrentValue / MaxValue : 0;
                UpdateText();
            }
        }

        private float maxValue;
        public float MaxValue {
            get { return maxValue; }
            set 
            {
                maxValue = value;
                foregroundImage.fillAmount = MaxValue > 0 ? CurrentValue / MaxValue : 0;
                UpdateText();
            }
        }

        private float fillEffectValue;
        public float FillEffectValue {
            get { return fillEffectValue; }
            set 
            {
                fillEffectValue = value;
                fillEffectImage.fillAmount = MaxValue > 0 ? fillEffectValue / MaxValue : 0;
            }
        }        

        public void SetName(string name)
        {
            nameText.text = name;
        }

        public void SetCanvasGroupAlpha(float alpha)
        {
            canvasGroup.alpha = alpha;
        }

        public void DoRemovedFillEffect(float amount)
        {
            // If a gain is still animating, the foreground first jumps to its target so the
            // earlier gain is not lost before this loss is applied.
            if (isFillEffectActive && !isFillEffectRemoving)
            {
                CurrentValue = FillEffectValue;
            }
            isFillEffectActive = true;
            // Both the timer and FixedUpdate use fixed time, so the wait is counted in physics
            // time.
            fillEffectTimer = Time.fixedTime + fillEffectWaitTime;
            isFillEffectRemoving = true;
            // With current 80 of 100 and amount 30, the red fill stays at 0.8 while the foreground
            // drops to 0.5 and never goes below zero.
            FillEffectValue = CurrentValue;
            CurrentValue -= amount;
            CurrentValue = Mathf.Max(CurrentValue, 0);
            fillEffectImage.color = Color.red;
        }

        public void DoAddedFillEffect(float amount)
        {
            if (isFillEffectActive && !isFillEffectRemoving)
            {
                CurrentValue = FillEffectValue;
            }
            isFillEffectActive = true;            
            fillEffectTimer = Time.fixedTime + fillEffectWaitTime;
            isFillEffectRemoving = false;
            // The cyan target is current plus amount and is not clamped here; the foreground moves
            // up to it after the wait.
            FillEffectValue = CurrentValue + amount;
            fillEffectImage.color = Color.cyan;
        }

        public void OverrideText(string text)
        {
            if (healthText == null) { return; }
            healthText.text = text;
        }

        private void UpdateText()
        {
            if (healthText == null) { return; }
            // The n0 format rounds each number to a whole value with the culture's group
            // separators, so 1234.6 shows as 1,235.
            healthText.text = string.Format("{0:n0}/{1:n0}", CurrentValue, MaxValue);
        }

        void FixedUpdate()
        {
            if (isFillEffectActive && fillEffectTimer < Time.fixedTime)
            {
                if (isFillEffectRemoving)
                {
                    // Each fixed step moves at most fillEffectMoveSpeed times the step length, so
                    // the speed is in value units per second.
                    FillEffectValue = Mathf.MoveTowards(FillEffectValue, CurrentValue, Time.fixedDeltaTime * fillEffectMoveSpeed);
                }
                else
                {
                    CurrentValue = Mathf.MoveTowards(CurrentValue, fillEffectValue, Time.fixedDeltaTime * fillEffectMoveSpeed);
                }

                // MoveTowards returns the target exactly once it is within one step, so this
                // equality check does end the effect.
                if (FillEffectValue == CurrentValue)
                {
                    isFillEffectActive = false;
                }
            }
        }
    }
}
