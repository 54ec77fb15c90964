/*
 * Checks that the game's message serializer writes and reads BmMessage without loss.
 * MessageComesBackAsSent fills every payload type BmMessage has a field for with non-default
 * values through reflection, sends it through RoundTrip, and compares both sides as JSON limited
 * to protobuf members. The three facts check the wire rules directly: default values write no
 * bytes, a repeated field keeps its order, and an unknown leading field is skipped. Serialize and
 * RoundTrip share one path: write into a MemoryStream, then deserialize a fresh stream of those
 * bytes as BmMessage. Filled draws every value from the static counter next, so the values depend
 * on how many calls came before.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using MeldaRa;
using MeldaRa.GameMessages;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using ProtoBuf;
using Xunit;

namespace GalnoVex.Tests
{
    public class SerializerTests
    {
        /// <summary>
        /// Every message type BmMessage carries: those the client sends and those it receives.
        /// </summary>
        public static IEnumerable<object[]> MessageTypes()
        {
            // Enum values with no public field of the same name on BmMessage are dropped, because
            // MessageComesBackAsSent looks up the payload field by that name and would get null
            // for them.
            return Enum.GetValues(typeof(BmMessageType)).Cast<BmMessageType>()
                .Where(t => typeof(BmMessage).GetField(t.ToString()) != null)
                .Select(t => new object[] { t });
        }

        [Theory]
        [MemberData(nameof(MessageTypes))]
        public void MessageComesBackAsSent(BmMessageType messageType)
        {
            // Depth 0 lets nested messages be filled down to the depth limit in Filled.
            var message = Filled(typeof(BmMessage).GetField(messageType.ToString()).FieldType, 0);
            var sent = BmMessage.ToBmMessage(message);
            sent.ServerTime = 1234.5;

            var received = RoundTrip(sent);

            Assert.Equal(messageType, received.BmMessageType);
            // Comparing JSON text avoids needing Equals on every message type; a member lost or
            // changed on the wire shows up as a difference in the text.
            Assert.Equal(JsonConvert.SerializeObject(sent, WireMembers), JsonConvert.SerializeObject(received, WireMembers));
        }

        // The serializer's own rules.

        [Fact]
        public void DefaultsStayOffTheWire()
        {
            // Only the type is set, and to None, so the test expects that no member left at its
            // default produces any output at all.
            Assert.Empty(Serialize(new BmMessage { BmMessageType = BmMessageType.None }));
        }

        [Fact]
        public void RepeatedFieldKeepsItsOrder()
        {
            var history = new ChatHistory { Topic = "guild" };
            // The order c, a, b is neither sorted nor reversed, so a round trip that reordered the
            // elements in either way would fail the check below.
            history.ChatMessages.AddRange(new[] { "c", "a", "b" }.Select(n => new ChatMessage { ChannelName = n }));

            var received = RoundTrip(BmMessage.ToBmMessage(history)).ChatHistory;

            Assert.Equal(new[] { "c", "a", "b" }, received.ChatMessages.Select(m => m.ChannelName));
        }

        [Fact]
        public void UnknownFieldIsSkipped()
        {
            // Field 99 as a varint: tag (99 << 3) | 0 = 792, then the value 5.
            var unknown = new byte[] { 0x98, 0x06, 0x05 };
            // The unknown field is placed before the real message bytes, so the reader must skip
            // it and still read every field that follows.
            var bytes = unknown.Concat(Serialize(BmMessage.ToBmMessage(new ChainBonusUpdate { MatchCount = 3 }))).ToArray();

            var received = (BmMessage)new GameDataSerializer().Deserialize(new MemoryStream(bytes), null, typeof(BmMessage));

            Assert.Equal(3, received.ChainBonusUpdate.MatchCount);
        }

        private static byte[] Serialize(BmMessage bmMessage)
        {
            var stream = new MemoryStream();
            new GameDataSerializer().Serialize(stream, bmMessage);
            return stream.ToArray();
        }

        private static BmMessage RoundTrip(BmMessage bmMessage)
        {
            // A new serializer is used for the write and another for the read, so no state is
            // carried from one to the other.
            return (BmMessage)new GameDataSerializer().Deserialize(new MemoryStream(Serialize(bmMessage)), null, typeof(BmMessage));
        }

        /// <summary>
        /// Compares what travels: the protobuf members, not delegates or local state.
        /// </summary>
        private static readonly JsonSerializerSettings WireMembers = new JsonSerializerSettings { ContractResolver = new ProtoMembersOnly() };

        /// <summary>
        /// Every property is still created, but ShouldSerialize hides any member without
        /// ProtoMemberAttribute, so delegates and local state never reach the comparison.
        /// </summary>
        private class ProtoMembersOnly : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization serialization)
            {
                var property = base.CreateProperty(member, serialization);
                property.ShouldSerialize = _ => member.IsDefined(typeof(ProtoMemberAttribute));
                return property;
            }
        }

        /// <summary>
        /// The counter is shared by all calls and never reset, so neighbouring members get
        /// different values and swapped fields show up as a difference.
        /// </summary>
        private static int next;

        /// <summary>
        /// A value that is not the type's default; for a message, every protobuf member filled,
        /// lists with two entries.
        /// </summary>
        private static object Filled(Type type, int depth)
        {
            next++;
            if (type == typeof(string)) return "s" + next;
            if (type == typeof(bool)) return true;
            // Index 0 is never chosen: 1 + next % (n - 1) runs from 1 to n - 1, so with next = 4
            // and five values the index is 1 + 4 % 4 = 1.
            if (type.IsEnum) return Enum.GetValues(type).GetValue(1 + next % (Enum.GetValues(type).Length - 1));
            if (type.IsPrimitive) return Convert.ChangeType(next, type);
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
                return new Dictionary<string, int> { { "s" + next, next } };
            if (type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                // Other generic types are treated as lists and get two elements each, but none at
                // depth 5 or more, which keeps a self-containing message finite.
                for (int i = 0; i < 2 && depth < 5; i++) list.Add(Filled(type.GetGenericArguments()[0], depth + 1));
                return list;
            }
            var message = Activator.CreateInstance(type);
            // Past depth 5 a message is left as constructed, which ends the recursion for message
            // types that contain themselves.
            if (depth < 5)
                foreach (var field in type.GetFields().Where(f => f.IsDefined(typeof(ProtoMemberAttribute))))
                    field.SetValue(message, Filled(field.FieldType, depth + 1));
            return message;
        }
    }
}
