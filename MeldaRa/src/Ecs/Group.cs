/*
 * Serializable component naming a group; its ComponentId is hidden from display and read and
 * written through the IComponent get and set pair.
 */
using System;

using ProtoBuf;

namespace MeldaRa.Ecs
{
	[Serializable]
	[ProtoContract]
	public class Group : IComponent
	{
		[ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
		public Int32 ComponentId;
		[ProtoMember(2)]
		public string Name;

		public Int32 GetComponentId()
		{
			return this.ComponentId;
		}

		public void SetComponentId(Int32 id)
		{
			this.ComponentId = id;
		}
	}
}
