/*
 * Serializable component tagging an entity with one objective kind from the nested Type enum,
 * stored under protobuf tag 2. SharedEntityPool adds a default one beside new-player objectives
 * and test features; its value is then the enum's first member, JoinStoryBattle.
 */
using System;

using ProtoBuf;

namespace MeldaRa.Ecs
{
	[Serializable]
	[ProtoContract]
	public class ObjectiveType : IComponent
	{
		[ProtoMember(1), ComponentInfo(DisplayOptions = ComponentInfo.DisplayOptionsType.Never)]
		public Int32 ComponentId;
		[ProtoMember(2)]
		public Type type;

		public Int32 GetComponentId()
		{
			return this.ComponentId;
		}

		public void SetComponentId(Int32 id)
		{
			this.ComponentId = id;
		}

		public enum Type
		{
			JoinStoryBattle,
			JoinEventBattle,
			JoinGuildBattle,
			JoinStoryOrEventBattle,
			WinStoryBattle,
			BuyGacha,
			LevelUpCard,
			UseGroupFinder,
			ClientAction,
			BuyFromGuildShop,
			EvolveCard,
			AttainDeckScore,
			BuyGold,
			ConsumeXpPotion,
			FIGHT,
			USE_ITEM,
			SCAVANGE,
			DEFEND,
			GACHA,
			EXPLORE,
			USE_ABILITY,
			EQUIP_ITEM,
			UPGRADE_ITEM,
			UPGRADE_ABILITY,
			FIND_ITEM,
			BUY,
			ADMIRAL_LOUNGE_SAIL_INTERSECT,
			ACCEPT_TRADE,
			ControlHubGuilds,
		}
	}
}
