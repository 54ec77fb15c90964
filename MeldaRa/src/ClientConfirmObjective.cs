/*
 * Quest objective that carries a single Id, serialized as protobuf field 5.
 */
using System;
using MeldaRa.Quests;
using ProtoBuf;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ClientConfirmObjective : QuestObjective {
        [ProtoMember(5)]
		public string Id;

		public ClientConfirmObjective() {}
		public ClientConfirmObjective( string id ) {
			Id = id;
		}
	}
}
