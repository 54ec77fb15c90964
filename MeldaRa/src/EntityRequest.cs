/*
 * Protobuf message for an entity request, carrying a request type, entity id, owner id and an
 * optional entity action, all set by the caller through public fields.
 */
using ProtoBuf;
using System;

namespace MeldaRa
{
    [Serializable, ProtoContract]
    public class EntityRequest
    {
        [ProtoMember(1)] public EntityRequestType EntityRequestType;
        [ProtoMember(2)] public int EntityId;
        [ProtoMember(3)] public string OwnerId;
        [ProtoMember(4)] public Ecs.EntityActionRequest EntityAction;

        public EntityRequest()
        {
        }
    }
}
