// Stands in for the game's server: trade requests (gacha, cards, shops, invoices), each trade type
// handled in the file of its area.
using System;
using System.Collections.Generic;
using System.Reflection;
using MeldaRa;

namespace GameServer
{
    /// <summary>
    /// Marks a Server method, void (Session, TradeRequest), as the handler of one trade type, so
    /// each area's file adds its trades without touching the others. One handler a type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class HandlesTradeAttribute : Attribute
    {
        public HandlesTradeAttribute(TradeType type)
        {
            Type = type;
        }

        public TradeType Type { get; }
    }

    public partial class Server
    {
        private Dictionary<TradeType, Action<Session, TradeRequest>> TradeHandlers;

        /// <summary>
        /// Hands the trade to the handler of its type; a type no area handles is logged, no reply.
        /// </summary>
        [Handles(BmMessageType.TradeRequest)]
        private void OnTradeRequest(Session session, BmMessage message)
        {
            if (TradeHandlers == null)
            {
                TradeHandlers = new Dictionary<TradeType, Action<Session, TradeRequest>>();
                foreach (MethodInfo method in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
                {
                    var handles = method.GetCustomAttribute<HandlesTradeAttribute>();
                    if (handles != null)
                    {
                        TradeHandlers.Add(handles.Type, method.CreateDelegate<Action<Session, TradeRequest>>(this));
                    }
                }
            }

            var request = message.TradeRequest;
            if (TradeHandlers.TryGetValue(request.Trade.TradeType, out var handle))
            {
                handle(session, request);
            }
            else
            {
                Ignored(message, request.Trade.TradeType);
            }
        }
    }
}
