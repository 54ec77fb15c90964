/*
 * Shows a celebration popup under a given parent at most once per roughly 23 hours and for at most
 * 15 showings. The last showing time and a count are kept in PlayerPrefs. Show checks both limits
 * before instantiating the popup from Resources. It then records the current time as a round-trip
 * UTC string and bumps the count.
 */
using GalnoVex;
using MeldaRa;
using NodaTime;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex{
public class ReleaseCelebrationPopupController{
    public static ReleaseCelebrationPopupController Instance;
    private static FunTime funTime = new FunTime(null);
    private static string LastViewedTimeKey = "ReleaseCelebration-LastViewedTime";
    private static string TimesViewedKey = "ReleaseCelebration-TimesViewed";

    public static void Show(Transform parent) {
        if (ShouldStillShow() && !HasViewedForToday()) {
            GameObject popup = UnityEngine.Object.Instantiate(
                Resources.Load<GameObject>("Prefabs/News/ReleaseCelebrationPopup"),
                parent
            );
            popup.transform.localScale = Vector3.one;
            popup.transform.localPosition = Vector3.zero;
            popup.transform.SetAsLastSibling();
            SystemClock clock = SystemClock.Instance;
            // The instant is taken in the configured zone, then converted back to UTC, so the
            // stored value is a UTC instant.
            ZonedDateTime zdt = clock.GetCurrentInstant().InZone(funTime.CurrentTimeZone);
            DateTime dt = zdt.ToDateTimeUtc();
            string dtString = dt.ToString("O"); // ISO 8601
            PlayerPrefs.SetString(LastViewedTimeKey, dtString);

            // The first showing sets the count to 1.
            if (PlayerPrefs.HasKey(TimesViewedKey)) {
                PlayerPrefs.SetInt(TimesViewedKey, PlayerPrefs.GetInt(TimesViewedKey) + 1);
            } else {
                PlayerPrefs.SetInt(TimesViewedKey, 1);
            }
        }
    }
    private static bool ShouldStillShow() {
        if(PlayerPrefs.HasKey(TimesViewedKey)) {
            int timesViewed = PlayerPrefs.GetInt(TimesViewedKey);
            // E.g. after the 15th showing the count is 15, so no further showings.
            if(timesViewed > 14) {
                return false;                
            }
        }
        return true;
    }
    private static bool HasViewedForToday() {
        if (PlayerPrefs.HasKey(LastViewedTimeKey)) {
            string lastViewedTime = PlayerPrefs.GetString(LastViewedTimeKey);
            SystemClock clock = SystemClock.Instance;
            ZonedDateTime zdt = clock.GetCurrentInstant().InZone(funTime.CurrentTimeZone);
            // RoundtripKind keeps the parsed value as UTC, matching the UTC now it is subtracted
            // from.
            DateTime lastViewedDateTime = DateTime.ParseExact(lastViewedTime, "O", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind);
            double timespanHours = zdt.ToDateTimeUtc().Subtract(lastViewedDateTime).TotalHours;
            // E.g. shown at 20:00, then at 19:30 the next day the gap is 23.5 hours, so it shows
            // again.
            if (timespanHours <= 23) {
                return true;
            }
        }
        return false;
    }

    void Awake() { 
        Instance = this;
    }
}
}
