using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Nothing in the client reads fields of an Account; the message type alone is carried.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class Account
    {
    }
}
