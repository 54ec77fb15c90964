/*
 * Protobuf entity reply carrying a request type and either a shared entity pool or a single shared
 * entity, plus an owner id and an entity action, all set through public fields.
 */
using MeldaRa.Ecs;
using ProtoBuf;
using System;

namespace MeldaRa
{
    [Serializable, ProtoContract]
    public class EntityResponse
    {
        [ProtoMember(1)] public EntityRequestType EntityRequestType;
        [ProtoMember(2)] public SharedEntityPool SharedEntityPool;
        [ProtoMember(3)] public SharedEntity SharedEntity;
        [ProtoMember(4)] public string OwnerId;
        [ProtoMember(5)] public EntityActionRequest EntityAction;

        public EntityResponse()
        {
        }
    }
}
