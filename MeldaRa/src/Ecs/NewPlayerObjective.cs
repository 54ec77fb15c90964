/*
 * Serializable component describing a new-player objective: title, plus description and help text
 * shown as text areas, with completion and reward flags shown only with player data. Through
 * SharedEntityPool's add callback, it also brings sequence, objective type, completion count and
 * item reward components.
 */
using System;

using ProtoBuf;

namespace MeldaRa.Ecs
{
	[Serializable]
	[ProtoContract]
	public class NewPlayerObjective : IComponent
	{
		[ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
		public Int32 ComponentId;
		[ProtoMember(2), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.PlayerDataOnly)]
		public bool IsCompleted;
		[ProtoMember(3), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.PlayerDataOnly)]
		public bool RewardGiven;
		[ProtoMember(4)]
		public string Title;
		[ProtoMember(5), ComponentInfo(TextArea = true)]
		public string Description;
		[ProtoMember(6), ComponentInfo(TextArea = true)]
		public string HelpText;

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
