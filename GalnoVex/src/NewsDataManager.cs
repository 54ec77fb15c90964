/*
 * Fetches the news file once when the persistent object starts, and keeps the parsed entries in
 * NewsItems, which stays an empty list if the download fails. SortedNewsItems filters and orders
 * that list on each call. It returns nothing until the download has finished, and an item with a
 * future release date appears on its own once that time has passed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using MeldaRa;
using UnityEngine;

namespace GalnoVex
{
    /// <summary>
    /// Downloads this client version's news (AssetBundleHelper.NewsUrl) on Start: an XML file of
    /// &lt;Item Id="" Priority="" Header="" ReleaseDate="" Banner=""&gt;body&lt;/Item&gt; elements
    /// under one root; the banner is a sprite from Resources/NewsImages/.
    /// </summary>
    public class NewsDataManager : MonoBehaviour
    {
        public static NewsDataManager Instance { get; private set; }

        private List<NewsData> NewsItems = new List<NewsData>();

        private void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        private IEnumerator Start()
        {
            using (var www = new WWW(AssetBundleHelper.NewsUrl()))
            {
                yield return www;
                if (www.error != null)
                {
                    Debug.LogWarning("News not loaded: " + www.error);
                    yield break;
                }

                // A missing Id or Priority attribute makes the int cast throw, while a missing
                // string attribute becomes null. A release date carrying an offset is converted to
                // UTC. A banner not found under Resources gets a placeholder sprite named after
                // it. Body is the element's whole text content.
                NewsItems = XDocument.Parse(www.text).Root.Elements("Item").Select(item => new NewsData
                {
                    Id = (int)item.Attribute("Id"),
                    Priority = (int)item.Attribute("Priority"),
                    Header = (string)item.Attribute("Header"),
                    NewsReleaseDateTime = DateTime.Parse((string)item.Attribute("ReleaseDate"), CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal),
                    BannerImage = Resources.Load<Sprite>("NewsImages/" + (string)item.Attribute("Banner")) ?? CatalogImages.Placeholder((string)item.Attribute("Banner")),
                    Body = item.Value
                }).ToList();
            }
        }

        /// <summary>
        /// The news released by now, highest priority first, then newest first.
        /// </summary>
        public List<NewsData> SortedNewsItems()
        {
            DateTime now = TimeProvider.Current.UtcNow.UtcDateTime;
            // For example, a priority-2 item dated last week comes before a priority-1 item dated
            // today. Of two priority-1 items, the later one is listed first.
            return NewsItems.Where(n => n.NewsReleaseDateTime <= now)
                .OrderByDescending(n => n.Priority)
                .ThenByDescending(n => n.NewsReleaseDateTime)
                .ToList();
        }
    }
}
