/*
 * Events tab. Activating it shows the tab, hides the loading object and rebuilds one tile per
 * active event group; deactivating hides it. Selecting a tile marks the event as seen, hands the
 * group to the event page through its static fields and opens that page on top of the current
 * scene.
 */
using System.Collections.Generic;
using MeldaRa;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace GalnoVex
{
    public class QuestEventTabController : TabController
    {
        [SerializeField]
        GameObject LoadingGo;
        [SerializeField]
        QuestEventItemDisplay QuestEventItemDisplayPrefab;

        List<QuestEventItemDisplay> Events = new List<QuestEventItemDisplay>();

        protected override void OnActivated()
        {
            gameObject.SetActive(true);

            LoadingGo.SetActive(false);
            PopulateEvents();
        }

        protected override void OnDeactivated()
        {
            gameObject.SetActive(false);
        }

        void PopulateEvents()
        {
            // Old tiles are destroyed first, so each activation does not add duplicates.
            RemoveEvents();

            var activeEvents = StaticData.ActiveEventGroups();
            foreach (var eventGroup in activeEvents)
            {
                var eventItem = Instantiate(QuestEventItemDisplayPrefab, QuestEventItemDisplayPrefab.transform.parent);
                eventItem.gameObject.SetActive(true);
                eventItem.Setup(eventGroup, OnEventGroupItemSelected);

                Events.Add(eventItem);
            }
        }

        void OnEventGroupItemSelected(EventGroup eventGroup)
        {
            // With this key set, the tile shows no NEW icon the next time the tab is filled.
            PlayerPrefs.SetInt(string.Format("EventSeen:{0}", eventGroup.Id), 1);

            QuestEventPageController.MyEventGroup = eventGroup;
            // Set to false so the page's back button unloads it instead of loading the quest
            // scene.
            QuestEventPageController.DidComeFromBattle = false;
            SceneLoader.Instance.LoadScene(SceneName.EventPage, LoadSceneMode.Additive);
        }

        void RemoveEvents()
        {
            foreach (var ev in Events)
            {
                Destroy(ev.gameObject);
            }

            Events.Clear();
        }

    }
}
