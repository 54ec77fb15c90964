/*
 * Lists pending applications to the player's guild as selectable rows. Activating the tab shows it
 * and calls Refresh. Refresh shows the loading indicator, destroys the old rows and asks the
 * server wrapper for the applications of the player's guild. The reply arrives in PopulateList as
 * the application messages together with the senders' installs. Each matched message becomes one
 * row in items, and OnItemSelected keeps at most one row selected.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GuildApplicationsTabController : TabController
	{
		[SerializeField]
		private Transform contentTransform;
		[SerializeField]
		private GuildApplicationsItemDisplay itemPrefab;
		[SerializeField]
		private GameObject loadingGo;
		[SerializeField]
		private Text countText;

		private List<GuildApplicationsItemDisplay> items = new List<GuildApplicationsItemDisplay>();

		protected override void OnActivated()
		{
			gameObject.SetActive(true);

			Refresh();
		}

		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
		}

		private void Refresh()
		{
			loadingGo.SetActive(true);
			ClearList();
			ServerWrapper.Instance.GuildManagerWrapper.GetGuildApplications(ClientContext.Default().GuildManager.GetPlayerGuild().Id, PopulateList);
		}

		private void ClearList()
		{
			foreach (GuildApplicationsItemDisplay item in items)
			{
				// Unity's overloaded null check skips rows whose objects were already destroyed
				// elsewhere, so only live rows are destroyed here.
				if (item != null)
				{
					Object.Destroy(item.gameObject);
				}
			}
			items.Clear();
		}

		private void PopulateList(IEnumerable<PlayerMessage> guildMessages, IEnumerable<GameInstall> gameInstalls)
		{
			loadingGo.SetActive(false);
			foreach (PlayerMessage message in guildMessages)
			{
				// The applicant is matched by ShortId against the message sender. An application
				// with no matching install gets no row, as a row cannot be set up without one.
				var gameInstall = gameInstalls.FirstOrDefault(gm => gm.ShortId == message.From);
				if (gameInstall == null)
				{
					continue;
				}

				var gameInstallsDisplay = Instantiate<GuildApplicationsItemDisplay>(itemPrefab);
				gameInstallsDisplay.transform.SetParent(contentTransform);
				// SetParent keeps the world transform by default, which can change the scale under
				// a scaled parent, so the local scale is reset to one.
				gameInstallsDisplay.transform.localScale = Vector3.one;

				gameInstallsDisplay.onSelected += OnItemSelected;
				gameInstallsDisplay.Setup(gameInstall, message.Id);
				items.Add(gameInstallsDisplay);
			}

			// The count reflects the rows actually built, so applications skipped above for lack
			// of an install are not counted.
			countText.text = string.Format("{0}/{1}", items.Count, 90);
		}

		private void OnItemSelected(GameInstallDisplay selectedItem, bool state)
		{
			foreach (GuildApplicationsItemDisplay item in items)
			{
				item.Select(false);
			}
			selectedItem.Select(state);
		}
	}
}
