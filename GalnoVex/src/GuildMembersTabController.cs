/*
 * Shows the guild's members as sortable, selectable rows. Activation shows the tab and calls
 * Refresh, which asks the shared GuildManager for the members. The reply comes back through the
 * OnGuildMembers event subscribed in OnAwake, and OnGuildMembers rebuilds every row sorted by
 * CurrentMemberSortType. The sort button steps to the next sort type and rebuilds from the
 * installs already on screen, with no server call. Join and leave replies trigger a full refetch,
 * while a rank change updates one row in place.
 */
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
	public class GuildMembersTabController : TabController
	{
		private enum MemberSortType
		{
			Name,
			Level,
			Rank,
			Online
		}

		[SerializeField] 
		private GuildMembersItemDisplay itemPrefab;
		[SerializeField]
		private GameObject loadingGo;
		[SerializeField]
		private Text friendsCountText;

		[SerializeField]
		private Button SortButton;

		[SerializeField]
		private Text SortText;

		private MemberSortType CurrentMemberSortType = MemberSortType.Name;

		private List<GuildMembersItemDisplay> items = new List<GuildMembersItemDisplay>();

		protected override void OnActivated()
		{
			gameObject.SetActive(true);

			Refresh();
		}


		protected override void OnDeactivated()
		{
			gameObject.SetActive(false);
		}

		protected override void OnAwake()
		{
			// These subscriptions pair with the removals in OnDestroy, since the shared manager's
			// events would otherwise still hold this tab's handlers.
			ClientContext.Default().GuildManager.OnGuildMembers += new GuildManager.OnGuildMembersResponse(this.OnGuildMembers);
			ClientContext.Default().GuildManager.OnJoin += new GuildManager.OnJoinResponse(this.OnJoin);
			ClientContext.Default().GuildManager.OnLeave += new GuildManager.OnLeaveResponse(this.OnLeave);
			ClientContext.Default().GuildManager.OnSetRank += new GuildManager.OnSetRankResponse(this.OnSetRank);


			UpdateSortMode();

			SortButton.onClick.AddListener(ChangeSortMode);
		}

		protected override void OnDestroy()
		{
			// A newly built delegate over the same target and method compares equal to the one
			// added, so each -= removes the handler added in OnAwake.
			ClientContext.Default().GuildManager.OnGuildMembers -= new GuildManager.OnGuildMembersResponse(this.OnGuildMembers);
			ClientContext.Default().GuildManager.OnJoin -= new GuildManager.OnJoinResponse(this.OnJoin);
			ClientContext.Default().GuildManager.OnLeave -= new GuildManager.OnLeaveResponse(this.OnLeave);
			ClientContext.Default().GuildManager.OnSetRank -= new GuildManager.OnSetRankResponse(this.OnSetRank);
		}



		private void UpdateSortMode()
		{
			SortText.text = string.Format("{0}", CurrentMemberSortType.ToString().ToUpper());
		}

		private void ChangeSortMode()
		{
			List<GameInstall> members = new List<GameInstall>();
			CurrentMemberSortType = CurrentMemberSortType.Next();
			UpdateSortMode();
			// The installs are collected from the rows before the rows are destroyed, because the
			// tab keeps no other list of the members.
			items.ForEach(item => members.Add(item.GameInstall));
			members = Sorter(members, CurrentMemberSortType);			
			items.ForEach(item => Destroy(item.gameObject));
			items.Clear();

			OnGuildMembers(members);
		}

		private List<GameInstall> Sorter(IEnumerable<GameInstall> gameInstalls, MemberSortType sortType)
		{
			switch (sortType)
			{
				case MemberSortType.Name:
					return gameInstalls.OrderBy(x => x.Nickname).ToList();

				case MemberSortType.Level:
					return gameInstalls.OrderBy(x => x.Level).ToList();

				case MemberSortType.Rank:
					// Rank sorts ascending and then reverses, putting the largest GuildRank value
					// first; members with equal rank come out in reverse of their incoming order.
					return gameInstalls.OrderBy(x => x.GuildRank).Reverse().ToList();

				case MemberSortType.Online:
					return gameInstalls.OrderBy(x => x.OnlineStatus).ToList();

				default:
					throw new UnityException("Sorting isn't handled for type: " + sortType.ToString());
			}
		}

		private void Refresh()
		{
			loadingGo.SetActive(true);
			ClearList();
			// The OnlineFirst order from the server is replaced when OnGuildMembers re-sorts by
			// the current sort type.
			ClientContext.Default().GuildManager.GetMembers(GameInstalls.Current.GuildId, GuildMemberQueryType.OnlineFirst);
		}

		private void ClearList()
		{
			foreach (GuildMembersItemDisplay item in items)
			{
				Object.Destroy(item.gameObject);
			}
			items.Clear();
		}

		private void OnJoin(bool success, string error)
		{
			// Refetches whether or not the join succeeded; success and error are not read.
			Refresh();
		}

		private void OnLeave(bool success, string error)
		{
			Refresh();
		}

		private void OnSetRank(string shortId, GuildRank rank, bool success, string error)
		{
			// Only successful changes are applied, and each is matched to a row by ShortId; a
			// member with no row is ignored.
			GuildMembersItemDisplay item = success ? items.FirstOrDefault(x => x.GameInstall.ShortId == shortId) : null;
			if (item != null)
			{
				item.UpdateRank(rank);
			}
		}

		private void OnGuildMembers(IEnumerable<GameInstall> guildMembers)
		{
			ClearList();
			loadingGo.SetActive(false);

			var members = Sorter(guildMembers, CurrentMemberSortType);

			friendsCountText.text = string.Format("{0}/{1}", members.Count, Defaults.MaxGuildMembers);
			foreach (GameInstall member in members)
			{
				// Each row is cloned under the prefab's own parent and then activated explicitly,
				// because a clone starts with the prefab's active state.
				GuildMembersItemDisplay memberItem = Instantiate<GuildMembersItemDisplay>(itemPrefab, itemPrefab.transform.parent);
				memberItem.gameObject.SetActive(true);
				memberItem.onSelected += OnItemSelected;
				memberItem.Setup(member);
				items.Add(memberItem);
			}
		}

		private void OnItemSelected(GameInstallDisplay selectedItem, bool state) 
		{
			foreach (GuildMembersItemDisplay item in items)
			{
				item.Select(false);
			}
			selectedItem.Select(state);
		}

		private void OnGetGuildMembersError(string error)
		{
			throw new UnityException(error);
		}
	}
}
