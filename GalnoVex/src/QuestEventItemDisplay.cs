/*
 * One active event tile: Setup shows the banner, the time left and a NEW icon, and stores the
 * callback that a click passes this event group to.
 */
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class QuestEventItemDisplay : MonoBehaviour
    {
        [SerializeField]
        Button Button;
        [SerializeField]
        Text TimerText;
        [SerializeField]
        Image BannerImage;
        [SerializeField]
        Image NewIconImage;

        public delegate void OnEventItemSelectedEvent(EventGroup eventGroup);
        /// <summary>
        /// The empty default means a click before Setup has no null delegate to call.
        /// </summary>
        public OnEventItemSelectedEvent onEventItemSelected = delegate { };

        EventGroup EventGroup;

        public void Setup(EventGroup eventGroup, OnEventItemSelectedEvent onClickedCallback)
        {
            EventGroup = eventGroup;

            var time = eventGroup.EndTime.TimeSpanUntil();
            BannerImage.sprite = eventGroup.Image;
            TimerText.text = string.Format("{0} <size=70>days</size> {1} <size=70>hours</size> {2} <size=70>minutes</size>", time.Days, time.Hours, time.Minutes);
            // The icon shows until the "EventSeen:<id>" key exists, and the tab controller writes
            // that key when the tile is selected.
            NewIconImage.gameObject.SetActive(!PlayerPrefs.HasKey(string.Format("EventSeen:{0}", eventGroup.Id)));
            
            onEventItemSelected = onClickedCallback;
        }

        void Awake()
        {
            Button.onClick.AddListener(() => { onEventItemSelected(EventGroup); });
        }
    }
}
