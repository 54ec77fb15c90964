/*
 * Tells a tap from a long press on a UI element. Pointer down starts a timer that Update advances,
 * and reaching timeForLongPress fires the long-press actions. Releasing earlier fires the tap
 * actions, and leaving the element cancels both.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System;

namespace GalnoVex
{
	public class LongPressDetector : UnityEngine.EventSystems.UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
	{
        [Header("Actions for long press")]
		[SerializeField]
		private UnityEvent longPressActions;
        [Header("Actions for tap")]
        [SerializeField]
        private UnityEvent tapActions;
        bool pressing = false;
		[SerializeField]
		private float timeForLongPress = 1.25f;
		float timePressed = 0;

		public void OnPointerDown(PointerEventData eventData)
		{
			pressing = true;
			timePressed = 0;
		}

		public void OnPointerUp(PointerEventData eventData)
		{
            if(pressing && tapActions != null)
            {
                tapActions.Invoke();
            }

			pressing = false;
		}

        public void OnPointerExit(PointerEventData eventData)
		{
			pressing = false;
		}

		void Update()
		{
			if(pressing)
			{
				timePressed += Time.deltaTime;
				if(timePressed >= timeForLongPress)
				{
					// Cleared before the actions run, so the long press fires once per press and
					// the later release does not count as a tap.
					pressing = false;
                    if (longPressActions != null)
                    {
                        longPressActions.Invoke();
                    }
				}
			}
		}

        /// <summary>
        /// By default clears previously added runtime listeners first; pass false to add this
        /// action alongside them.
        /// </summary>
        public void AddTapAction(Action action, bool RemoveOtherListenersFirst = true)
        {
            if(RemoveOtherListenersFirst)
            {
                tapActions.RemoveAllListeners();
            }
            tapActions.AddListener(() => action());
        }

        public void AddLongPressAction(Action action, bool RemoveOtherListenersFirst = true)
        {
            if (RemoveOtherListenersFirst)
            {
                longPressActions.RemoveAllListeners();
            }
            longPressActions.AddListener(() => action());
        }
	}
}
