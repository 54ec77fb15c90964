using System;
using MeldaRa.GameMessages;
using ProtoBuf;

namespace MeldaRa
{
    /// <summary>
    /// The envelope of every message between client and server. BmMessageType names the message
    /// and the field of the same name carries it; each such field's number is its BmMessageType
    /// value.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public class BmMessage
    {
        [ProtoMember(100)]
        public BmMessageType BmMessageType;

        /// <summary>
        /// The server's clock in seconds when it sent the message, 0 when unset. Field 101, a
        /// number no BmMessageType uses.
        /// </summary>
        [ProtoMember(101)]
        public double ServerTime;

        [ProtoMember(1)]
        public AuthenticationRequest AuthenticationRequest;

        [ProtoMember(2)]
        public AuthenticationResponse AuthenticationResponse;

        [ProtoMember(6)]
        public GameInstallRequest GameInstallRequest;

        [ProtoMember(7)]
        public GameInstallResponse GameInstallResponse;

        [ProtoMember(8)]
        public Account Account;

        [ProtoMember(9)]
        public GameRequest GameRequest;

        [ProtoMember(10)]
        public GameResponse GameResponse;

        [ProtoMember(14)]
        public BuffUpdate BuffUpdate;

        [ProtoMember(15)]
        public StatsUpdate StatsUpdate;

        [ProtoMember(16)]
        public WaveUpdate WaveUpdate;

        [ProtoMember(17)]
        public GameUpdate GameUpdate;

        [ProtoMember(19)]
        public TileUpdates TileUpdates;

        [ProtoMember(22)]
        public TurnUpdates TurnUpdates;

        [ProtoMember(24)]
        public PlayerStateChange PlayerStateChange;

        [ProtoMember(25)]
        public GameTimeUpdate GameTimeUpdate;

        [ProtoMember(26)]
        public QuestResponse QuestResponse;

        [ProtoMember(27)]
        public QuestRequest QuestRequest;

        [ProtoMember(28)]
        public GameEndResponse GameEndResponse;

        [ProtoMember(30)]
        public GameActionContext GameActionContext;

        [ProtoMember(31)]
        public ErrorResponse ErrorResponse;

        [ProtoMember(32)]
        public PlayerDataRequest PlayerDataRequest;

        [ProtoMember(33)]
        public PlayerDataResponse PlayerDataResponse;

        [ProtoMember(34)]
        public PlayerMessage PlayerMessage;

        [ProtoMember(35)]
        public PlayerMessageResponse PlayerMessageResponse;

        [ProtoMember(36)]
        public GuildRequest GuildRequest;

        [ProtoMember(37)]
        public GuildResponse GuildResponse;

        [ProtoMember(38)]
        public TradeRequest TradeRequest;

        [ProtoMember(39)]
        public TradeResponse TradeResponse;

        [ProtoMember(40)]
        public GameEvent GameEvent;

        [ProtoMember(41)]
        public CreateGameRequest CreateGameRequest;

        [ProtoMember(42)]
        public CreateGameResponse CreateGameResponse;

        [ProtoMember(43)]
        public JoinGameRequest JoinGameRequest;

        [ProtoMember(44)]
        public JoinGameResponse JoinGameResponse;

        [ProtoMember(49)]
        public CardRequest CardRequest;

        [ProtoMember(50)]
        public CardResponse CardResponse;

        [ProtoMember(54)]
        public LobbyRequest LobbyRequest;

        [ProtoMember(55)]
        public LobbyResponse LobbyResponse;

        [ProtoMember(56)]
        public ChainBonusUpdate ChainBonusUpdate;

        [ProtoMember(57)]
        public CheatRequest CheatRequest;

        [ProtoMember(58)]
        public MonsterAbilityUsed MonsterAbilityUsed;

        [ProtoMember(59)]
        public PlayerItemUpdate PlayerItemUpdate;

        [ProtoMember(60)]
        public ChatHistory ChatHistory;

        [ProtoMember(61)]
        public ChatHistoryRequest ChatHistoryRequest;

        [ProtoMember(62)]
        public EntityRequest EntityRequest;

        [ProtoMember(63)]
        public EntityResponse EntityResponse;

        /// <summary>
        /// True when the message is of this type or carries a message of it. ActionContextEnd and
        /// BoardUpdate have no field and match by type alone.
        /// </summary>
        public bool HasMessage(BmMessageType messageType)
        {
            return BmMessageType == messageType || typeof(BmMessage).GetField(messageType.ToString())?.GetValue(this) != null;
        }

        /// <summary>
        /// Puts the message in the field named after its class and sets BmMessageType to match.
        /// </summary>
        public static BmMessage ToBmMessage(object message)
        {
            string name = message.GetType().Name;
            var bmMessage = new BmMessage();
            bmMessage.BmMessageType = (BmMessageType)Enum.Parse(typeof(BmMessageType), name);
            typeof(BmMessage).GetField(name).SetValue(bmMessage, message);
            return bmMessage;
        }
    }
}
