/*
 * One tutorial entry with id, title, message, enabled flag and section, given protobuf field
 * numbers 1 to 5.
 */
using System;
using ProtoBuf;
using Newtonsoft.Json;

namespace MeldaRa
{
    [Serializable, ProtoContract]
    public class TutorialItem
    {
		[ProtoMember(1)]
		public string Id;

		[ProtoMember(2)]
		public string DisplayMessage;

		[ProtoMember(3)]
		public bool Enabled;

		[ProtoMember(4)]
		public TutorialSection TutorialSection;

		[ProtoMember(5)]
		public string TitleMessage;
    }
}
