/*
 * A home-screen news carousel. Start loads the sorted news list, creates one blip per item and
 * shows the first item. The arrow buttons step the index with wrap-around, and the blips jump to
 * an item directly. Every path ends in UpdateNewsIndex, which lights the matching blip and redraws
 * the display. Clicking the displayed item loads the News scene additively and opens that item's
 * detail.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class HomeNewsController : MonoBehaviour
    {
        [SerializeField]
        private Button leftArrowButton;
        [SerializeField]
        private Button rightArrowButton;
        [SerializeField]
        private Transform newsBlipsTransform;
        [SerializeField]
        private HomeNewsBlipController newsBlipItemPrefab;
        [SerializeField]
        private Button mainNewsButton;
        [SerializeField]
        private NewsOverviewItemDisplayController NewsItemDisplayController;

        /// <summary>
        /// Index into NewsItems of the item on display. The blip with the same index is the lit
        /// one.
        /// </summary>
        private int importantNewsBlipIndex;

        private List<HomeNewsBlipController> blipControllers = new List<HomeNewsBlipController>();

        private List<NewsData> NewsItems;
        // Use this for initialization
        void Start()
        {
            ClientUtils.AddButtonListener(rightArrowButton, OnRightArrowClicked);
            ClientUtils.AddButtonListener(leftArrowButton, OnLeftArrowClicked);
            // The list must be loaded before CreateNewsBlips, which reads its Count.
            NewsItems = NewsDataManager.Instance.SortedNewsItems();
            CreateNewsBlips();
        }

        private void OnRightArrowClicked()
        {
            importantNewsBlipIndex += 1;
            // Example with four items: index 3 becomes 4, which wraps to 0.
            if (importantNewsBlipIndex >= NewsItems.Count)
            {
                importantNewsBlipIndex = 0;
            }

            UpdateNewsIndex();
        }

        private void OnLeftArrowClicked()
        {
            importantNewsBlipIndex -= 1;
            if (importantNewsBlipIndex < 0)
            {
                // Going left from 0 moves to the last item, for example 3 when there are four
                // items.
                importantNewsBlipIndex = NewsItems.Count - 1;
            }

            UpdateNewsIndex();
        }

        private void CreateNewsBlips()
        {
            importantNewsBlipIndex = 0;

            for (int i = 0; i < NewsItems.Count; i++)
            {
                var newsBlip = Instantiate(newsBlipItemPrefab);
                newsBlip.transform.SetParent(newsBlipsTransform);
                newsBlip.transform.localScale = Vector3.one;
                // Only blip 0 starts lit, because the index was reset to 0 above.
                newsBlip.Setup(i, importantNewsBlipIndex == i);
                newsBlip.gameObject.SetActive(true);
                newsBlip.onClicked += OnBlipClicked;
                blipControllers.Add(newsBlip);
            }

            UpdateNewsIndex();
        }

        private void OnBlipClicked(int index)
        {
            importantNewsBlipIndex = index;
            UpdateNewsIndex();
        }

        private void UpdateNewsIndex()
        {
            // With no news items, no blip changes and the display controller is never set up.
            if (NewsItems.Count > 0)
            {
                for (int i = 0; i < blipControllers.Count; i++)
                {
                    blipControllers[i].SetState(importantNewsBlipIndex == i);
                }

                NewsItemDisplayController.Setup(NewsItems[importantNewsBlipIndex], OnNewsOverviewItemClicked);
            }
        }

        private void OnNewsOverviewItemClicked(int newsId)
        {
            AnalyticsClient.OnScreenTransition("Home", "News via Banner");

            SceneLoader.Instance.LoadScene(SceneName.News, UnityEngine.SceneManagement.LoadSceneMode.Additive, (sn) =>
            {
                // This runs after the scene has loaded. It takes the first root object in the
                // active scene that carries a NewsSceneController. LINQ First throws
                // InvalidOperationException if none matches.
                var newsSceneController = UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects().First(go => go.GetComponent<NewsSceneController>() != null).GetComponent<NewsSceneController>();
                newsSceneController.ShowNewsItemDetail(newsId);
            });
        }
    }
}
