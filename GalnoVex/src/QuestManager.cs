/*
 * Sends quest requests (objective confirms and increments, reward collection, quest completion,
 * quest list) and handles the server's QuestResponse messages. The latest PlayerQuests from any
 * response is kept on the public field. Callbacks are raised by response type, and a reward
 * collection also triggers a fresh player data request.
 */
using MeldaRa;
using MeldaRa.GameMessages;
using MeldaRa.Quests;

namespace GalnoVex
{
  public class QuestManager
  {
    private Client Client;
    
    private ClientContext ClientContext;

    public delegate void OnClientConfirm();
    public OnClientConfirm onClientConfirm = () => {};

    public delegate void OnQuestsLoaded(PlayerQuests playerQuests);
    /// <summary>
    /// Unlike the other callbacks this one has no default, so it stays null until assigned and is
    /// checked before use.
    /// </summary>
    public OnQuestsLoaded onQuestsLoaded;

    public PlayerQuests PlayerQuests;

    public delegate void OnCollectTaskRewardEvent(QuestResponse response);
    public OnCollectTaskRewardEvent onRewardCollected = (QuestResponse a) => { };

    public QuestManager(ClientContext clientContext)
    {
      ClientContext = clientContext;
      Client = ClientContext.Client;
      Client.Subscribe(BmMessageType.QuestResponse, OnBmMessage);
    }

    public void CompleteClientConfirmObjective(string objectiveId)
    {
      var request = new QuestRequest();
      request.QuestMessageType = QuestMessageType.ClientConfirmObjective;
      request.ObjectiveId = objectiveId;
      Client.SendGameMessage(request);
    }
    
    public void IncrementObjective(string questId)
    {
      var request = new QuestRequest();
      request.QuestMessageType = QuestMessageType.IncrementObjective;
      request.QuestId = questId;
      Client.SendGameMessage(request);
    }
    
    public void CollectTaskReward(string questId)
    {
      var request = new QuestRequest();
      request.QuestMessageType = QuestMessageType.CollectTaskReward;
      request.QuestId = questId;
      Client.SendGameMessage(request);
    }
    
    public void CompleteQuest(string objectiveId)
    {
      var request = new QuestRequest();
      request.QuestMessageType = QuestMessageType.CompleteQuest;
      request.ObjectiveId = objectiveId;
      Client.SendGameMessage(request);
    }

    public void RequestQuestList()
    {
      var request = new QuestRequest();
      request.QuestMessageType = QuestMessageType.GetPlayerQuests;
      Client.SendGameMessage(request);
    }
    
    private void OnBmMessage (BmMessage bmMessage)
    {
      if (bmMessage.HasMessage(BmMessageType.QuestResponse)) {
        var questResponse = bmMessage.QuestResponse;
        
        if (bmMessage.QuestResponse.PlayerQuests != null) {
          // Any response type that carries PlayerQuests replaces the stored list, not only replies
          // to RequestQuestList.
          PlayerQuests = bmMessage.QuestResponse.PlayerQuests;
          if (onQuestsLoaded != null) {
            onQuestsLoaded(questResponse.PlayerQuests);
          }
        } 
        
        if (bmMessage.QuestResponse.QuestMessageType == QuestMessageType.ClientConfirmObjective) {
          onClientConfirm();
        }
        
        if (bmMessage.QuestResponse.QuestMessageType == QuestMessageType.QuestCompleted) {
          UnityEngine.Debug.Log("quest completed" + bmMessage.QuestResponse.Quest.Name);
        }

        if (bmMessage.QuestResponse.QuestMessageType == QuestMessageType.CollectTaskReward) {
          onRewardCollected(bmMessage.QuestResponse);
          // After a reward is collected, player data is requested again through the default
          // context's PlayerDataManager rather than through this instance's own context, so the
          // new items and currency reach PlayerItems.
          ClientContext.Default().PlayerDataManager.GetPlayerData();
        }
      }
    }
  }
}
