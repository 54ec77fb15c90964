/*
 * Sends player-to-player messages (friend requests, friend removal, private and chat messages) and
 * chat history requests through the context's Client. One handler is subscribed to three incoming
 * message types and raises the matching callbacks. Chat history replies are also cached per topic
 * in a dictionary, which GetChatHistory reads without any server call.
 */
using System;
using System.Collections.Generic;
using MeldaRa;

namespace GalnoVex
{
  public class PlayerMessageManager
  {
    /// <summary>
    /// Static, so every instance of this manager shares one cache; a topic's entry is replaced
    /// whole by each history reply for it.
    /// </summary>
    private static Dictionary<string, List<ChatMessage>> ChatMessageHistory = new Dictionary<string, List<ChatMessage>>();

    public delegate void OnPlayerMessageResponseEvent(PlayerMessageResponse response);
    public OnPlayerMessageResponseEvent OnPlayerMessageResponse = (PlayerMessageResponse a) => { };
      
    public delegate void OnPlayerMessageEvent(PlayerMessage playerMessage);
    public OnPlayerMessageEvent OnPlayerMessage = (PlayerMessage a) => { };

    public delegate void OnChatHistoryEvent(string topic, List<ChatMessage> chatMessages);
    public OnChatHistoryEvent OnChatHistory = (string a, List<ChatMessage> b) => { };

    public PlayerMessageManager (ClientContext clientContext)
    {
      ClientContext = clientContext;
      Client = ClientContext.Client;
      Client.Subscribe(BmMessageType.PlayerMessage, OnBmMessage);
      Client.Subscribe(BmMessageType.PlayerMessageResponse, OnBmMessage);
      Client.Subscribe(BmMessageType.ChatHistory, OnBmMessage);
    }

    private Client Client { get; set; }
    private ClientContext ClientContext { get; set; }

    public List<ChatMessage> GetChatHistory(string topic)
    {
      // Returns the cached list itself, so changes made by a caller show up in the cache; for an
      // unknown topic a fresh empty list is returned and is not stored.
      return ChatMessageHistory.ContainsKey(topic) ? ChatMessageHistory[topic] : new List<ChatMessage>();
    }

    public void ChatHistoryRequest(string topic, int count) 
    {
      var request = new ChatHistoryRequest(topic, count);
      request.ChatHistoryRequestType = ChatHistoryRequestType.GetChatHistory;
      Client.SendGameMessage(request);
    }
    
    public void AcceptFrendRequest(string playerMessageId)
    {
      // Accepting a friend request needs only the id of the request message, so no sender or
      // recipient is set.
      var playerMessage = new PlayerMessage();
      playerMessage.PlayerMessageType = PlayerMessageType.AcceptFriendRequest;
      playerMessage.PlayerMessageId = playerMessageId;
      Client.SendGameMessage(playerMessage);
    }
    
    public void SendFriendRequest(string to, string message)
    {
      // Friend, private and chat messages all name the current install's short id as sender and
      // carry its portrait id.
      var playerMessage = new PlayerMessage(GameInstalls.Current.ShortId, to, PlayerMessageType.FriendRequest);
      playerMessage.Message = message;
      playerMessage.FromPortraitId = GameInstalls.Current.PortraitId;
      Client.SendGameMessage(playerMessage);
    }
    
    public void RemoveFriend(string friendId)
    {
      var playerMessage = new PlayerMessage();
      playerMessage.PlayerMessageType = PlayerMessageType.RemoveFriend;
      playerMessage.FriendId = friendId;
      Client.SendGameMessage(playerMessage);
    }
    
    public void SendPrivateMessage(string to, string message)
    {
      var playerMessage = new PlayerMessage(GameInstalls.Current.ShortId, to, PlayerMessageType.Private);
      playerMessage.Message = message;
      playerMessage.FromPortraitId = GameInstalls.Current.PortraitId;
      Client.SendGameMessage(playerMessage);
    }
    
    public void SendChatMessage(string to, string message)
    {
      var playerMessage = new PlayerMessage(GameInstalls.Current.ShortId, to, PlayerMessageType.Chat);
      playerMessage.Message = message;
      playerMessage.FromPortraitId = GameInstalls.Current.PortraitId;
      Client.SendGameMessage(playerMessage);
    }

    /// <summary>
    /// Each part is checked on its own, so a message carrying several parts raises several
    /// callbacks, in the order response, message, history.
    /// </summary>
    private void OnBmMessage (BmMessage bmMessage)
    {
      if (bmMessage.HasMessage(BmMessageType.PlayerMessageResponse)) {
        OnPlayerMessageResponse(bmMessage.PlayerMessageResponse);
      }

      if (bmMessage.HasMessage(BmMessageType.PlayerMessage)) {
        OnPlayerMessage(bmMessage.PlayerMessage);
      }
      
      if (bmMessage.HasMessage(BmMessageType.ChatHistory)) {
        UnityEngine.Debug.Log("Chat History " + bmMessage.ChatHistory.Topic + " " + bmMessage.ChatHistory.ChatMessages.Count);
        // The callback runs before the cache is updated, so a subscriber calling GetChatHistory
        // for this topic still gets the previous list.
        OnChatHistory(bmMessage.ChatHistory.Topic, bmMessage.ChatHistory.ChatMessages);
        ChatMessageHistory[bmMessage.ChatHistory.Topic] = bmMessage.ChatHistory.ChatMessages;
      }
    }
  }
}
