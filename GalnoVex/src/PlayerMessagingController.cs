/*
 * Messages and friends screen. On Start it hooks into the player data and message managers, shows
 * the player's short id and asks for messages and friends. Each player data callback rebuilds both
 * lists from PlayerData, and each message response sends a new request, so sending, accepting or
 * removing refreshes the lists through that round trip. Panel objects are named after the message
 * id or the friend's short id, and the button handlers read that name back from the clicked
 * button's parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GalnoVex
{
    public class PlayerMessagingController : MonoBehaviour
    {
        public InputField ShortId;
        public Transform MessagesContainer;
        public Transform FriendsContainer;
        public Dropdown MessageTypeSelect;
        public InputField MessageField;
        public InputField ToField;
        public GameObject MessageTemplate;
        public GameObject FriendTemplate;

        void Start()
        {
            // Subscribed with += and removed in OnDestroy, so the handler does not outlive this
            // component if the manager lives longer.
            ClientContext.Default().PlayerDataManager.OnPlayerData += OnPlayerData;
            // Plain assignment replaces any handler already set on the message manager.
            ClientContext.Default().PlayerMessageManager.OnPlayerMessageResponse = OnPlayerMessageResponse;
            ShortId.text = GameInstalls.Current.ShortId;
            GetUpdates();
        }

        void OnDestroy()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerData -= OnPlayerData;
        }

        void GetUpdates()
        {
            ClientContext.Default().PlayerDataManager.GetMessages();
            ClientContext.Default().PlayerDataManager.GetFriends();
        }

        void OnPlayerMessageResponse(MeldaRa.PlayerMessageResponse response)
        {
            GetUpdates();
        }

        void OnPlayerData(MeldaRa.PlayerData playerData)
        {
            UpdateMessages();
            UpdateFriends();
        }

        void UpdateMessages()
        {
            // Destroy is deferred to the end of the frame, so destroying children while iterating
            // the container works, and the old rows are gone before the next render.
            foreach (Transform item in MessagesContainer)
            {
                Destroy(item.gameObject);
            }

            foreach (MeldaRa.PlayerMessage message in ClientContext.Default().PlayerDataManager.PlayerData.PlayerMessages)
            {
                GameObject messageGo = Instantiate(MessageTemplate);
                messageGo.SetActive(true);
                // AcceptFriendInvite reads this message id back from the button's parent.
                messageGo.name = message.Id;
                messageGo.transform.SetParent(MessagesContainer);

                PlayerMessagePanel messagePanel = messageGo.GetComponent<PlayerMessagePanel>();
                messagePanel.From.text = message.From;
                messagePanel.Message.text = message.Message;

                // Only friend request messages show the accept button.
                if (message.PlayerMessageType == MeldaRa.PlayerMessageType.AcceptFriendRequest)
                {
                    messagePanel.AcceptInvite.gameObject.SetActive(true);
                }
            }
        }

        void UpdateFriends()
        {
            foreach (Transform item in FriendsContainer)
            {
                Destroy(item.gameObject);
            }

            foreach (MeldaRa.GameInstall friend in ClientContext.Default().PlayerDataManager.PlayerData.Friends)
            {
                GameObject friendGo = Instantiate(FriendTemplate);
                friendGo.SetActive(true);
                // RemoveFriend reads this short id back from the button's parent name.
                friendGo.name = friend.ShortId;
                friendGo.transform.SetParent(FriendsContainer);

                FriendPanel friendPanel = friendGo.GetComponent<FriendPanel>();
                friendPanel.FriendId.text = friend.ShortId;
            }
        }

        public void SendMessage()
        {
            // Dropdown option 0 sends a friend request; any other option sends a private message.
            if (MessageTypeSelect.value == 0)
            {
                ClientContext.Default().PlayerMessageManager.SendFriendRequest(ToField.text, MessageField.text);
            }
            else
            {
                ClientContext.Default().PlayerMessageManager.SendPrivateMessage(ToField.text, MessageField.text);
            }
        }

        /// <summary>
        /// Expects the button to be a direct child of a friend panel.
        /// </summary>
        public void RemoveFriend(Button button)
        {
            ClientContext.Default().PlayerMessageManager.RemoveFriend(button.transform.parent.name);
        }

        public void AcceptFriendInvite(Button button)
        {
            ClientContext.Default().PlayerMessageManager.AcceptFrendRequest(button.transform.parent.name);
        }
    }
}
