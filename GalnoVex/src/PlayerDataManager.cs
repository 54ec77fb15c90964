/*
 * Keeps the client's copy of player data in step with the server. Each request method builds a
 * PlayerDataRequest with one request type and sends it through the context's Client. The server's
 * PlayerDataResponse comes back later to OnBmMessage, which switches on that type. The handler
 * either stores the payload into PlayerData or passes it straight through, then raises the
 * matching callback field. The quest and event helpers only filter data already held in memory
 * against static event groups, so they make no server call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldaRa;
using MeldaRa.ClientModels;

namespace GalnoVex
{
  public class PlayerDataManager
  {
    /// <summary>
    /// Every callback field starts as an empty lambda, so OnBmMessage can invoke it without a null
    /// check; assigning with = instead of += replaces any earlier subscriber.
    /// </summary>
    public delegate void OnGameSearchEvent(List<GameMeta> games);
    public OnGameSearchEvent OnGameSearch = (List<GameMeta> a) => { };
      
    public delegate void OnPlayerSearchEvent(PlayerSearchResult result);
    public OnPlayerSearchEvent OnPlayerSearch = (PlayerSearchResult a) => { };
      
    public delegate void OnPlayerDataEvent(PlayerData playerData);
    public OnPlayerDataEvent OnPlayerData = (PlayerData a) => { };
      
    public delegate void OnGetFriendsEvent(IEnumerable<GameInstall> friends, IEnumerable<GameInstall> strangers);
    public OnGetFriendsEvent OnGetFriends = (IEnumerable<GameInstall> a, IEnumerable<GameInstall> b) => { };
      
    public delegate void OnPlayerMessagesEvent(IEnumerable<PlayerMessage> playerMessages, IEnumerable<GameInstall> gameInstalls);
    public OnPlayerMessagesEvent OnPlayerMessages = (IEnumerable<PlayerMessage> a, IEnumerable<GameInstall> b) => { };
      
    public delegate void OnMailboxDataEvent(IEnumerable<UnclaimedItem> unclaimedItems);
    public OnMailboxDataEvent OnMailboxData = (IEnumerable<UnclaimedItem> a) => { };
      
    public delegate void OnPlayerQuestDataEvent();
    public OnPlayerQuestDataEvent OnPlayerQuestData = () => { };
      
    public delegate void OnGuildMessagesEvent(IEnumerable<PlayerMessage> messages, IEnumerable<GameInstall> gameInstalls);
    public OnGuildMessagesEvent OnGuildMessages = (IEnumerable<PlayerMessage> a, IEnumerable<GameInstall> b) => { };
      
    public delegate void OnCurrencyAmountChangeEvent();
    public OnCurrencyAmountChangeEvent OnCurrencyAmountChanged = () => { };
      
    public delegate void OnSetPortraitEvent(bool success);
    public OnSetPortraitEvent OnSetPortrait = (bool a) => { };

    public delegate void OnPersistentBuffsEvent();
    public OnPersistentBuffsEvent OnPersistentBuffs = () => { };
    
    /// <summary>
    /// Null until the first GetPlayerData response arrives; that response replaces the whole
    /// object, while the other response types overwrite single fields on it.
    /// </summary>
    public PlayerData PlayerData { get; private set; }
    
    private Client Client { get; set; }
    private ServerGameEvents ServerGameEvents { get; set; }
    private ClientContext ClientContext { get; set; }

    public PlayerDataManager (ClientContext clientContext)
    {
      ClientContext = clientContext;
      ServerGameEvents = ClientContext.ServerGameEvents;
      Client = ClientContext.Client;
      // Subscribing before the two requests below makes sure replies to them reach OnBmMessage.
      Client.Subscribe(BmMessageType.PlayerDataResponse, OnBmMessage);
      GetPlayerData();
      GetMessages();
    }

    private void OnBmMessage (BmMessage bmMessage)
    {
      // Only this message type is subscribed, but the check keeps the switch from reading a
      // missing PlayerDataResponse.
      if (bmMessage.HasMessage(BmMessageType.PlayerDataResponse)) {
        var playerDataResponse = bmMessage.PlayerDataResponse;
        switch (playerDataResponse.PlayerDataRequestType) {
          case PlayerDataRequestType.GetPlayerData:
            PlayerData = playerDataResponse.PlayerData;
            // Each received item is converted and added to the shared PlayerItems singleton, which
            // GetItemQuantity and getUnavailableItems read from later.
            PlayerData.Items.ForEach(i => PlayerItems.Instance.Add(i.ToPlayerItem()));
            OnPlayerData(playerDataResponse.PlayerData);
            break;
          case PlayerDataRequestType.GetFriends:
            // This case and the later storing cases write into the existing PlayerData, so a
            // GetPlayerData response must already have set it.
            PlayerData.Friends = playerDataResponse.PlayerData.Friends;
            PlayerData.Strangers = playerDataResponse.PlayerData.Strangers;
            OnGetFriends(playerDataResponse.PlayerData.Friends, playerDataResponse.PlayerData.Strangers);
            break;
          case PlayerDataRequestType.PlayerSearch:
            // Search results are only forwarded to OnPlayerSearch and are never kept on this
            // manager.
            OnPlayerSearch(playerDataResponse.PlayerSearchResult);
            break;
          case PlayerDataRequestType.GetMessages:
            PlayerData.PlayerMessages = playerDataResponse.PlayerData.PlayerMessages;
            PlayerData.GameInstalls = playerDataResponse.PlayerData.GameInstalls;
            OnPlayerMessages(playerDataResponse.PlayerData.PlayerMessages, playerDataResponse.PlayerData.GameInstalls);
            break;
          case PlayerDataRequestType.GetGuildMessages:
            // Guild messages are forwarded but not stored, unlike personal messages in the case
            // above.
            OnGuildMessages(playerDataResponse.PlayerData.PlayerMessages, playerDataResponse.PlayerData.GameInstalls);
            break;
          case PlayerDataRequestType.GameSearch:
            OnGameSearch(playerDataResponse.Games);
            break;
          case PlayerDataRequestType.GetPlayerQuests:
            PlayerData.PlayerQuests = playerDataResponse.PlayerData.PlayerQuests;
            OnPlayerQuestData();
            break;
          case PlayerDataRequestType.SetPortrait:
            // The portrait id is copied both to the current game install and to PlayerData before
            // the result is checked; subscribers get true only for a result of OK.
            GameInstalls.Current.PortraitId = playerDataResponse.PlayerData.PortraitId;
            PlayerData.PortraitId = playerDataResponse.PlayerData.PortraitId;
            OnSetPortrait(playerDataResponse.PlayerDataResponseResult == PlayerDataResponseResult.OK);
            break;
          case PlayerDataRequestType.GetPersistentBuffs:
            PlayerData.PersistentBuffs = playerDataResponse.PlayerData.PersistentBuffs;
            OnPersistentBuffs();
            break;
        }
      }
      // Runs for every message this handler receives, whether or not a case matched.
      OnCurrencyAmountChanged();
    }
    
    public void PlayerSearch(string searchString)
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.PlayerSearch;
      playerDataRequest.SearchString = searchString;
      Client.SendGameMessage(playerDataRequest);
    }
    
    public void GetPersistentBuffs()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetPersistentBuffs;
      Client.SendGameMessage(playerDataRequest);
    }

    /// <summary>
    /// Asks for games whose spec has only GameType set to Pvp; the list arrives later through
    /// OnGameSearch.
    /// </summary>
    public void PvpGameSearch()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GameSearch;
      playerDataRequest.GameSearchSpec = new GameSearchSpec{ GameType = GameType.Pvp };
      Client.SendGameMessage(playerDataRequest);
    }
    
    public void PvpGameSearch(GameSearchSpec gameSearchSpec)
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GameSearch;
      playerDataRequest.GameSearchSpec = new GameSearchSpec{ GameType = GameType.Pvp };
      playerDataRequest.GameSearchSpec = gameSearchSpec;
      Client.SendGameMessage(playerDataRequest);
    }

    public void GameSearch(GameSearchSpec gameSearchSpec)
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GameSearch;
      playerDataRequest.GameSearchSpec = gameSearchSpec;
      Client.SendGameMessage(playerDataRequest);
    }

    public void GetPlayerData()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetPlayerData;
      Client.SendGameMessage(playerDataRequest);
    }

    public void GetFriends()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetFriends;
      Client.SendGameMessage(playerDataRequest);
    }

    /// <summary>
    /// Builds the list locally from PlayerItems with no server request and raises OnMailboxData
    /// synchronously, before this method returns.
    /// </summary>
    public void getUnavailableItems()
    {
      var unavailableItems = PlayerItems.Instance.GetUnavailableCurrencyItems()
        .Select(ui => new UnclaimedItem(ui)).ToList();
      OnMailboxData(unavailableItems);
    }
    
    public void GetMessages()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetMessages;
      Client.SendGameMessage(playerDataRequest);
    }

    public void GetGuildMessages()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetGuildMessages;
      Client.SendGameMessage(playerDataRequest);
    }

    public void GetPlayerQuests()
    {
      var playerDataRequest = new PlayerDataRequest();
      playerDataRequest.PlayerDataRequestType = PlayerDataRequestType.GetPlayerQuests;
      Client.SendGameMessage(playerDataRequest);
    }

    /// <summary>
    /// Guild coins are counted under the current install's guild as owner; every other item type
    /// comes from the player's own items.
    /// </summary>
    public int GetItemQuantity(ItemType itemType)
    {
      if (itemType == ItemType.GuildCoin) {
        return PlayerItems.Instance.AsOwner(GameInstalls.Current.GuildId).GetCurrencyItemQuantity(itemType);
      }

      return PlayerItems.Instance.GetCurrencyItemQuantity(itemType);
    }

    /// <summary>
    /// Looks up the event group by id, collects its quest ids, and keeps the player's non-test
    /// quests whose id is among them; it reads PlayerData.PlayerQuests, so player data must already
    /// be loaded.
    /// </summary>
    public List<MeldaRa.Quests.Quest> GetQuestsForEventGroup(string eventId) 
    {
      var eventGroup = StaticData.EventGroups.FirstOrDefault(eg => eg.Id == eventId);
      var activeEventQuestIds = eventGroup.EventGroupEventDatas.Select(d => d.QuestId).ToList();
      return PlayerData.PlayerQuests.Quests.Where(quest => activeEventQuestIds.Contains(quest.Id) && !quest.IsTest).ToList();
    }

    public List<MeldaRa.Quests.Quest> GetActiveEventQuests()
    {
      // Same filter as above, but over the quest ids of every currently active event group
      // combined.
      var activeEventQuestIds = StaticData.ActiveEventGroups().SelectMany(eg => eg.EventGroupEventDatas).Select(d => d.QuestId).ToList();
      return PlayerData.PlayerQuests.Quests.Where(quest => activeEventQuestIds.Contains(quest.Id) && !quest.IsTest).ToList();
    }

    public List<MeldaRa.Quests.Quest> GetDailyTaskQuests()
    {
      // Returns an empty list until the first GetPlayerData response has set PlayerData.
      if (PlayerData == null)
        return new List<MeldaRa.Quests.Quest>();
      return PlayerData.PlayerQuests.Quests.Where(quest => quest.Category == QuestCategory.Task && quest.IsDaily && !quest.IsTest).ToList();
    }

    public List<MeldaRa.Quests.Quest> GetNonDailyTaskQuests()
    {
      if (PlayerData == null)
        return new List<MeldaRa.Quests.Quest>();
      // A quest is dropped only when it is both completed and collected; for example, a completed
      // quest whose rewards are still uncollected stays in the list.
      return PlayerData.PlayerQuests.Quests.Where(quest => quest.Category == QuestCategory.Task && 
                                                           !quest.IsDaily && 
                                                           !quest.IsTest && 
                                                           quest.QualificationsComplete() &&
                                                           !(quest.IsCompleted && quest.RewardsCollected)).ToList();
  
    }

    /// <summary>
    /// Get list of current global events
    /// 
    /// </summary>

    public List<MeldaRa.Quests.Quest> Events()
    {
      // Keeps quests in the Event category that report themselves active.
      return PlayerData.PlayerQuests.Quests.Where(q => q.IsActive() && q.Category == QuestCategory.Event).ToList();
    }
    
    public List<EventGroup> EventGroups()
    {
      // Start and end are parsed from strings on each call and compared with local time using
      // strict comparisons, so a group is excluded at its exact start or end instant;
      // DateTime.Parse throws FormatException on a string it cannot read.
      return StaticData.EventGroups.Where(g => DateTime.Now > DateTime.Parse(g.StartTime) && DateTime.Now < DateTime.Parse(g.EndTime)).ToList();
    }

    /// <summary>
    /// The server's reply is handled in the SetPortrait case of OnBmMessage.
    /// </summary>
    public void SendChangePortraitIdRequest(string portraitId)
    {
      var request = new PlayerDataRequest();
      request.PlayerDataRequestType = PlayerDataRequestType.SetPortrait;
      request.PortraitId = portraitId;
      Client.SendGameMessage(request);
    }
  }
}
