using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    /// <summary>
    /// The News scene: shows one news item in full, as chosen from the home banner.
    /// </summary>
    public class NewsSceneController : MonoBehaviour
    {
        [SerializeField]
        private Text headerText;
        [SerializeField]
        private Text bodyText;
        [SerializeField]
        private Image bannerImage;

        /// <summary>
        /// An id that is not among the released news leaves the view as it is.
        /// </summary>
        public void ShowNewsItemDetail(int newsId)
        {
            NewsData news = NewsDataManager.Instance.SortedNewsItems().FirstOrDefault(n => n.Id == newsId);
            if (news == null)
            {
                return;
            }

            headerText.text = news.Header;
            bodyText.text = news.Body;
            bannerImage.sprite = news.BannerImage;
        }
    }
}
