/*
 * Keeps an in-memory list of player message notifications, filtered against "seen" and "ignored"
 * markers stored as empty files under the persistent data path. Init subscribes to bulk message
 * lists and to single incoming messages, then requests the messages. A bulk list rebuilds the list
 * from scratch, while a single message is appended. Both raise onNotificationListUpdated.
 * FriendInvitesSeen marks friend requests as seen on disk and removes them from the list.
 */
namespace GalnoVex
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using MeldaRa;
    using UnityEngine;

    [Serializable]
    public class LocalNotification
    {
        public string Id;
        public PlayerMessageType PlayerMessageType;
    }

    public class LocalNotificationController
    {
        public delegate void OnNotificationListUpdated();

        /// <summary>
        /// Created eagerly, but nothing arrives until Init has subscribed to the client context,
        /// which GameLoader does after initialising it.
        /// </summary>
        private static readonly LocalNotificationController instance = new LocalNotificationController();

        public OnNotificationListUpdated onNotificationListUpdated;
        List<LocalNotification> notifications = new List<LocalNotification>();

        public static LocalNotificationController Instance
        {
            get { return instance; }
        }

        public void Init()
        {
            ClientContext.Default().PlayerDataManager.OnPlayerMessages += OnPlayerMessages;
            ClientContext.Default().PlayerMessageManager.OnPlayerMessage += OnPlayerMessage;
            ClientContext.Default().PlayerDataManager.GetMessages();
        }

        public static void DeleteSavedNotifications()
        {
            // Deletes both the Seen and Ignore markers recursively, so every message can show
            // again.
            string folderRoot = Application.persistentDataPath + "/LocalNotifications";
            if (Directory.Exists(folderRoot))
            {
                Directory.Delete(folderRoot, true);
            }
        }

        public List<LocalNotification> GetAllFriendNotifications()
        {
            return notifications.Where(x => x.PlayerMessageType == PlayerMessageType.FriendRequest).ToList();
        }

        public List<LocalNotification> GetFriendRequestNotifications()
        {
            return notifications.Where(x => x.PlayerMessageType == PlayerMessageType.FriendRequest).ToList();
        }

        public void AddNotification(PlayerMessage message)
        {
            // Skips messages already marked seen or ignored, and messages sent by this install's
            // own short id. A repeated Id that has not been marked seen is added again.
            if (HasSeenNotification(message.Id) ||
                ShouldIgnoreNotification(message.Id) ||
                message.From == GameInstalls.Current.ShortId)
            {
                return;
            }
            LocalNotification notification = new LocalNotification();
            notification.Id = message.Id;
            notification.PlayerMessageType = message.PlayerMessageType;
            notifications.Add(notification);
        }

        public void ClearNotifications()
        {
            notifications.Clear();
        }

        public List<LocalNotification> GetNotifications()
        {
            // Returns the live list rather than a copy, so changes a caller makes show up here.
            return notifications;
        }



        public void NotificationSeen(string id)
        {
            // Writes only a PlayerPrefs flag. AddNotification filters on the Seen marker files
            // written by SeeNotification instead.
            PlayerPrefs.SetInt(id, 1);
        }


        public void FriendInvitesSeen()
        {
            // Iterates backwards so that RemoveAt does not shift entries not yet visited.
            for (int i = notifications.Count - 1; i >= 0; i--)
            {
                if (notifications[i].PlayerMessageType == PlayerMessageType.FriendRequest)
                {
                    SeeNotification(notifications[i].Id);
                    notifications.RemoveAt(i);
                }
            }
            if (onNotificationListUpdated != null)
            {
                onNotificationListUpdated();
            }
        }

        public void IgnoreNotification(string id)
        {
            string folderRoot = Application.persistentDataPath + "/LocalNotifications/Ignore/";
            string filePath = folderRoot + id + ".bin";

            // CreateDirectory does nothing when the folder exists. FileMode.Create leaves an empty
            // file whose existence alone records the ignore.
            Directory.CreateDirectory(folderRoot);
            Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
            stream.Close();
        }

        public bool ShouldIgnoreNotification(string id)
        {
            string folderRoot = Application.persistentDataPath + "/LocalNotifications/Ignore/";
            // The id goes straight into the file name, so it must contain only characters valid in
            // a path.
            string filePath = folderRoot + id + ".bin";
            return File.Exists(filePath);
        }

        public void SeeNotification(string id)
        {
            string folderRoot = Application.persistentDataPath + "/LocalNotifications/Seen/";
            string filePath = folderRoot + id + ".bin";

            Directory.CreateDirectory(folderRoot);
            Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
            stream.Close();
        }

        private bool HasSeenNotification(string id)
        {
            string folderRoot = Application.persistentDataPath + "/LocalNotifications/Seen/";
            string filePath = folderRoot + id + ".bin";
            return File.Exists(filePath);
        }

        private void OnPlayerMessage(PlayerMessage playerMessage)
        {
            AddNotification(playerMessage);
            if (onNotificationListUpdated != null)
            {
                onNotificationListUpdated();
            }
        }

        private void OnPlayerMessages(IEnumerable<PlayerMessage> playerMessages, IEnumerable<MeldaRa.GameInstall> gameInstalls)
        {
            // A bulk delivery replaces the whole list, so notifications missing from the new list
            // disappear.
            ClearNotifications();

            foreach (var playerMessage in playerMessages)
            {
                AddNotification(playerMessage);
            }

            if (onNotificationListUpdated != null)
            {
                onNotificationListUpdated();
            }
        }


    }
}
