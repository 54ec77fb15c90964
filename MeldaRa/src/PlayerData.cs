/*
 * Holds the player's items, quests, messages, social lists, portrait and buffs for protobuf-net,
 * which matches fields by tag number rather than name, so changing a tag breaks reading stored
 * data.
 */
using System;
using System.Collections.Generic;
using MeldaRa.ClientModels;
using MeldaRa.Ecs;
using MeldaRa.Quests;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Everything the server holds for the logged-in player. Tags 2, 3, 5 and 7 are not used.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class PlayerData
    {
        [ProtoMember(1)]
        public List<Item> Items = new List<Item>();

        /// <summary>
        /// Has no initializer, unlike the lists, so it stays null unless assigned or present in the
        /// data.
        /// </summary>
        [ProtoMember(4)]
        public PlayerQuests PlayerQuests;

        [ProtoMember(6)]
        public List<PlayerMessage> PlayerMessages = new List<PlayerMessage>();

        /// <summary>
        /// Friends, Strangers and GameInstalls share one element type; only their tags keep them
        /// apart.
        /// </summary>
        [ProtoMember(8)]
        public List<GameInstall> Friends = new List<GameInstall>();

        [ProtoMember(9)]
        public List<GameInstall> Strangers = new List<GameInstall>();

        [ProtoMember(10)]
        public List<GameInstall> GameInstalls = new List<GameInstall>();

        [ProtoMember(11)]
        public string PortraitId;

        [ProtoMember(12)]
        public List<ClientBuff> PersistentBuffs = new List<ClientBuff>();

        [ProtoMember(13)]
        public SharedEntityPool SharedEntityPool;
    }
}
