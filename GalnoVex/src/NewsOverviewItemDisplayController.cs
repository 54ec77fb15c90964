using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// The home screen's news banner: shows one news item and reports its id when clicked.
	/// </summary>
	public class NewsOverviewItemDisplayController : MonoBehaviour
	{
		public delegate void OnClickedEvent(int newsId);

		[SerializeField]
		private Button Button;
		[SerializeField]
		private Image BannerImage;
		[SerializeField]
		private Text HeaderText;

		private NewsData NewsData;
		private OnClickedEvent onClicked = newsId => { };

		public void Setup(NewsData newsData, OnClickedEvent onClickedCallback)
		{
			NewsData = newsData;
			BannerImage.sprite = newsData.BannerImage;
			HeaderText.text = newsData.Header;
			onClicked = onClickedCallback;
		}

		private void Awake()
		{
			// Reads the item at click time, so a click before Setup does nothing.
			Button.onClick.AddListener(() =>
			{
				if (NewsData != null)
				{
					onClicked(NewsData.Id);
				}
			});
		}
	}
}
