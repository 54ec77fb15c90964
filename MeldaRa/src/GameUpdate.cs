using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Nothing in the client reads fields of a GameUpdate; the message type alone is carried.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameUpdate
    {
    }
}
