/*
 * Drives the guild invites tab with the same layout as the applications tab: a row list, a loading
 * indicator and a count text. Activating the tab shows it, hides the loading indicator and
 * destroys any rows held in items.
 */
using MeldaRa;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GuildInvitesTabController : TabController
	{
		[SerializeField]
		private Transform contentTransform;
		[SerializeField] 
		private GuildInvitesItemDisplay itemPrefab;
		[SerializeField]
		private GameObject loadingGo;
		[SerializeField]
		private Text countText;

		private bool hasReceivedPlayerData;
		private bool hasReceivedPlayerMessages;

		private List<PlayerMessage> currentPlayerMessages;
		private List<GameInstall> currentGameInstalls;

		private List<GuildInvitesItemDisplay> items = new List<GuildInvitesItemDisplay>();

		protected override void OnActivated()
		{
			gameObject.SetActive(true);

			GetUpdates();
		}

		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
		}

		protected override void OnAwake()
		{
		}
		
		protected override void OnDestroy()
		{
		}

		private void GetUpdates()
		{
			loadingGo.SetActive(false);
			ClearList();
		}

		private void ClearList()
		{
			foreach (GuildInvitesItemDisplay item in items)
			{
				Object.Destroy(item.gameObject);
			}
			items.Clear();
		}

		private void PopulateList()
		{
			loadingGo.SetActive(false);

			countText.text = string.Format("{0}/{1}", items.Count, 90);
		}

		private void OnItemSelected(GameInstallDisplay selectedItem, bool state)
		{
			// Selection is exclusive: every row is cleared first, then only the chosen row takes
			// the requested state, so a false state leaves no row selected.
			foreach (GuildInvitesItemDisplay item in items)
			{
				item.Select(false);
			}
			selectedItem.Select(state);
		}
	}
}
