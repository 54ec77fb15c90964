using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	/// <summary>
	/// Pages a horizontal ScrollRect: each active child of Content is a page, and the view glides
	/// to a page over frames (LerpSpeed is the share of the way covered per second). The next and
	/// previous buttons turn one page.
	/// </summary>
	public class ScrollSnapController : MonoBehaviour
	{
		[SerializeField]
		private ScrollRect ScrollRect;
		[SerializeField]
		private Transform Content;
		[SerializeField]
		private Button NextButton;
		[SerializeField]
		private Button PreviousButton;
		[SerializeField]
		private float LerpSpeed = 10f;

		/// <summary>
		/// Page that Setup shows; set it before calling Setup.
		/// </summary>
		public int startingPage;

		/// <summary>
		/// The page shown, or being moved to.
		/// </summary>
		public int currentPage { get; private set; }

		private bool isLerping;

		private int PageCount
		{
			get { return Content.Cast<Transform>().Count(page => page.gameObject.activeSelf); }
		}

		/// <summary>
		/// Jumps to startingPage at once, kept within the pages there are (so -1 shows the first).
		/// </summary>
		public void Setup()
		{
			currentPage = ClampPage(startingPage);
			ScrollRect.horizontalNormalizedPosition = PagePosition(currentPage);
			isLerping = false;
		}

		public void LerpToPage(int page)
		{
			currentPage = ClampPage(page);
			isLerping = true;
		}

		private int ClampPage(int page)
		{
			return Mathf.Clamp(page, 0, Mathf.Max(0, PageCount - 1));
		}

		/// <summary>
		/// 0 is the first page and 1 the last; a single page sits at 0.
		/// </summary>
		private float PagePosition(int page)
		{
			return PageCount > 1 ? (float)page / (PageCount - 1) : 0f;
		}

		private void Awake()
		{
			NextButton.onClick.AddListener(() => LerpToPage(currentPage + 1));
			PreviousButton.onClick.AddListener(() => LerpToPage(currentPage - 1));
		}

		private void Update()
		{
			if (!isLerping)
			{
				return;
			}

			float target = PagePosition(currentPage);
			float position = Mathf.Lerp(ScrollRect.horizontalNormalizedPosition, target, Time.deltaTime * LerpSpeed);
			// Lerp never quite arrives, so the last small step snaps onto the page.
			if (Mathf.Abs(position - target) < 0.001f)
			{
				position = target;
				isLerping = false;
			}
			ScrollRect.horizontalNormalizedPosition = position;
		}
	}
}
