/*
 * Shows the splash and hides it again on the next left mouse press or once defaultShowTime seconds
 * of real time have passed, whichever comes first.
 */
using UnityEngine;
using UnityEngine.UI;
using MeldaRa;

namespace GalnoVex
{
    public class EncounterInfoSplashController : MonoBehaviour
    {
        [SerializeField]
        private float defaultShowTime;

        [SerializeField]
        private Text text_name;

        private float showTimer;

        public void ShowInfo(EncounterData encounterData)
        {
            gameObject.SetActive(true);

            // Real time is used, so the splash still times out when Time.timeScale is zero.
            showTimer = Time.realtimeSinceStartup + defaultShowTime;
        }

        void HideInfo()
        {
            gameObject.SetActive(false);
        }

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                HideInfo();
            }

            if (showTimer < Time.realtimeSinceStartup)
            {
                HideInfo();
            }
        }
    }
}
