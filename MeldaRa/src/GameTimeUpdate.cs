using System;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// Has no fields: the time travels in BmMessage.ServerTime, which resets the client's
    /// GameTimer.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class GameTimeUpdate
    {
    }
}
