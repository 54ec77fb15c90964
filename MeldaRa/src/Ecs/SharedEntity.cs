/*
 * Holds one protobuf-serializable entity that carries at most one instance of each of eighteen
 * component types in dedicated fields, plus id, name, category and dirty flags. AddComponent
 * numbers each component from NextComponentId, stores it in the field for its exact runtime type
 * and then raises OnComponentAdded; RemoveComponent only nulls that field. HasComponent,
 * GetComponent and GetComponents count a field as present only when it is non-null with a
 * component id above zero, and the per-type wrappers route through those checks. Clone copies the
 * entity by writing it to protobuf bytes and reading them back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa.Ecs
{
	[Serializable]
	[ProtoContract]
	public class SharedEntity
	{
		/// <summary>
		/// Maps each component's name, spelled exactly as its class, to its Type for the same
		/// eighteen types that have fields below; it is static, so every entity shares the one
		/// dictionary, and as a public field any caller can replace or alter it.
		/// </summary>
		public static Dictionary<string, Type> ComponentTypes;

		/// <summary>
		/// Protobuf tags 1 to 6 carry the entity's own data and 7 to 24 its components; a tag
		/// number is what identifies a field in stored bytes, so renumbering or reusing one makes
		/// earlier serialized entities read into the wrong fields.
		/// </summary>
		[ProtoMember(1)] public int Id;
		[ProtoMember(2)] public string Name;
		[ProtoMember(3)] public FeatureCategory FeatureCategory = FeatureCategory.None;
		/// <summary>
		/// Set together with Modified by SetDirty, but UnsetDirty clears only this flag, so
		/// Modified stays true once SetDirty has been called.
		/// </summary>
		[ProtoMember(4)] public bool IsDirty;
		/// <summary>
		/// Last id handed out by AddComponent; it is bumped before use, so from the default of 0
		/// the first component gets id 1, which passes the above-zero test in HasComponent and
		/// GetComponent. RemoveComponent leaves it unchanged, so ids are not reused.
		/// </summary>
		[ProtoMember(5)] public int NextComponentId;
		[ProtoMember(6)] public bool Modified;

		/// <summary>
		/// Each component slot defaults to null, meaning absent; protobuf-net omits null members
		/// when writing, so an empty slot also comes back null after Clone.
		/// </summary>
		[ProtoMember(7)] public Group Group = null;
		[ProtoMember(8)] public Sequence Sequence = null;
		[ProtoMember(9)] public EncounterDef EncounterDef = null;
		[ProtoMember(10)] public NewPlayerObjective NewPlayerObjective = null;
		[ProtoMember(11)] public ObjectiveType ObjectiveType = null;
		[ProtoMember(12)] public ItemReward ItemReward = null;
		[ProtoMember(13)] public CompletionCount CompletionCount = null;
		[ProtoMember(14)] public DeckScoreComponent DeckScoreComponent = null;
		[ProtoMember(15)] public ClientActionComponent ClientActionComponent = null;
		[ProtoMember(16)] public TestFeature TestFeature = null;
		[ProtoMember(17)] public AttachedTo AttachedTo = null;
		[ProtoMember(18)] public TestA TestA = null;
		[ProtoMember(19)] public TestB TestB = null;
		[ProtoMember(20)] public Gacha Gacha = null;
		[ProtoMember(21)] public GachaStep GachaStep = null;
		[ProtoMember(22)] public TimePeriod TimePeriod = null;
		[ProtoMember(23)] public CurrencyPrice CurrencyPrice = null;
		[ProtoMember(24)] public GachaStepReward GachaStepReward = null;

		/// <summary>
		/// Fills ComponentTypes once before the class is first used; Dictionary.Add throws on a
		/// duplicate key, so listing a type twice here makes type initialization fail and the class
		/// unusable.
		/// </summary>
		static SharedEntity()
		{
			var types = new Dictionary<string, Type>();
			types.Add("Group", typeof(Group));
			types.Add("Sequence", typeof(Sequence));
			types.Add("EncounterDef", typeof(EncounterDef));
			types.Add("NewPlayerObjective", typeof(NewPlayerObjective));
			types.Add("ObjectiveType", typeof(ObjectiveType));
			types.Add("ItemReward", typeof(ItemReward));
			types.Add("CompletionCount", typeof(CompletionCount));
			types.Add("DeckScoreComponent", typeof(DeckScoreComponent));
			types.Add("ClientActionComponent", typeof(ClientActionComponent));
			types.Add("TestFeature", typeof(TestFeature));
			types.Add("AttachedTo", typeof(AttachedTo));
			types.Add("TestA", typeof(TestA));
			types.Add("TestB", typeof(TestB));
			types.Add("Gacha", typeof(Gacha));
			types.Add("GachaStep", typeof(GachaStep));
			types.Add("TimePeriod", typeof(TimePeriod));
			types.Add("CurrencyPrice", typeof(CurrencyPrice));
			types.Add("GachaStepReward", typeof(GachaStepReward));
			ComponentTypes = types;
		}

		/// <summary>
		/// Marks the entity as changed on both flags; AddComponent and RemoveComponent do not call
		/// it, so callers that change components must call it themselves.
		/// </summary>
		public void SetDirty()
		{
			this.IsDirty = true;
			this.Modified = true;
		}
		/// <summary>
		/// Clears only IsDirty and leaves Modified as it was.
		/// </summary>
		public void UnsetDirty()
		{
			this.IsDirty = false;
		}

		/// <summary>
		/// Deep-copies through a protobuf round trip: the entity is written to a memory stream and
		/// a new entity, with new component objects, is read back. Only ProtoMember fields travel,
		/// so the copy's OnComponentAdded is the no-op set at construction rather than this
		/// entity's handler.
		/// </summary>
		public SharedEntity Clone()
		{
			var stream = new MemoryStream();
			Serializer.Serialize(stream, this);
			// ToArray copies the written bytes into a fresh stream positioned at zero; reading the
			// first stream would start at its end, where Serialize left it.
			return Serializer.Deserialize<SharedEntity>(new MemoryStream(stream.ToArray()));
		}

		/// <summary>
		/// Every call consumes an id, even for a type with no matching field, in which case nothing
		/// is stored but OnComponentAdded still fires. Example: on a new entity, adding a Group
		/// gives it id 1 and then a Sequence gets id 2; adding a second Group overwrites the first
		/// in its field and gets id 3. Matching uses exact GetType equality, so a subclass of a
		/// listed type is not stored.
		/// </summary>
		public void AddComponent(IComponent component)
		{
			this.NextComponentId++;
			component.SetComponentId(this.NextComponentId);
			// The checks are separate ifs rather than else-if, so all eighteen comparisons run
			// each call; at most one matches because a runtime type equals only one of them.
			if (component.GetType() == typeof(Group))
			{
				this.Group = (Group)component;
			}
			if (component.GetType() == typeof(Sequence))
			{
				this.Sequence = (Sequence)component;
			}
			if (component.GetType() == typeof(EncounterDef))
			{
				this.EncounterDef = (EncounterDef)component;
			}
			if (component.GetType() == typeof(NewPlayerObjective))
			{
				this.NewPlayerObjective = (NewPlayerObjective)component;
			}
			if (component.GetType() == typeof(ObjectiveType))
			{
				this.ObjectiveType = (ObjectiveType)component;
			}
			if (component.GetType() == typeof(ItemReward))
			{
				this.ItemReward = (ItemReward)component;
			}
			if (component.GetType() == typeof(CompletionCount))
			{
				this.CompletionCount = (CompletionCount)component;
			}
			if (component.GetType() == typeof(DeckScoreComponent))
			{
				this.DeckScoreComponent = (DeckScoreComponent)component;
			}
			if (component.GetType() == typeof(ClientActionComponent))
			{
				this.ClientActionComponent = (ClientActionComponent)component;
			}
			if (component.GetType() == typeof(TestFeature))
			{
				this.TestFeature = (TestFeature)component;
			}
			if (component.GetType() == typeof(AttachedTo))
			{
				this.AttachedTo = (AttachedTo)component;
			}
			if (component.GetType() == typeof(TestA))
			{
				this.TestA = (TestA)component;
			}
			if (component.GetType() == typeof(TestB))
			{
				this.TestB = (TestB)component;
			}
			if (component.GetType() == typeof(Gacha))
			{
				this.Gacha = (Gacha)component;
			}
			if (component.GetType() == typeof(GachaStep))
			{
				this.GachaStep = (GachaStep)component;
			}
			if (component.GetType() == typeof(TimePeriod))
			{
				this.TimePeriod = (TimePeriod)component;
			}
			if (component.GetType() == typeof(CurrencyPrice))
			{
				this.CurrencyPrice = (CurrencyPrice)component;
			}
			if (component.GetType() == typeof(GachaStepReward))
			{
				this.GachaStepReward = (GachaStepReward)component;
			}
			// Raised after the field is set, so a handler reading the entity already sees the new
			// component; RemoveComponent raises nothing.
			this.OnComponentAdded(this, component);
		}

		/// <summary>
		/// Nulls the field for the given type without touching NextComponentId, the dirty flags or
		/// the event; a type with no field, or a slot already empty, is a silent no-op. The removed
		/// component object keeps its id.
		/// </summary>
		public void RemoveComponent(Type type)
		{
			if (type == typeof(Group))
			{
				this.Group = null;
			}
			if (type == typeof(Sequence))
			{
				this.Sequence = null;
			}
			if (type == typeof(EncounterDef))
			{
				this.EncounterDef = null;
			}
			if (type == typeof(NewPlayerObjective))
			{
				this.NewPlayerObjective = null;
			}
			if (type == typeof(ObjectiveType))
			{
				this.ObjectiveType = null;
			}
			if (type == typeof(ItemReward))
			{
				this.ItemReward = null;
			}
			if (type == typeof(CompletionCount))
			{
				this.CompletionCount = null;
			}
			if (type == typeof(DeckScoreComponent))
			{
				this.DeckScoreComponent = null;
			}
			if (type == typeof(ClientActionComponent))
			{
				this.ClientActionComponent = null;
			}
			if (type == typeof(TestFeature))
			{
				this.TestFeature = null;
			}
			if (type == typeof(AttachedTo))
			{
				this.AttachedTo = null;
			}
			if (type == typeof(TestA))
			{
				this.TestA = null;
			}
			if (type == typeof(TestB))
			{
				this.TestB = null;
			}
			if (type == typeof(Gacha))
			{
				this.Gacha = null;
			}
			if (type == typeof(GachaStep))
			{
				this.GachaStep = null;
			}
			if (type == typeof(TimePeriod))
			{
				this.TimePeriod = null;
			}
			if (type == typeof(CurrencyPrice))
			{
				this.CurrencyPrice = null;
			}
			if (type == typeof(GachaStepReward))
			{
				this.GachaStepReward = null;
			}
		}

		/// <summary>
		/// Removes by the instance's runtime type, so whatever component occupies that slot is
		/// cleared, even if it is a different instance from the one passed.
		/// </summary>
		public void RemoveComponent(IComponent component)
		{
			RemoveComponent(component.GetType());
		}

		/// <summary>
		/// T is unconstrained, so any type compiles here, and one without a field removes nothing.
		/// </summary>
		public void RemoveComponent<T>()
		{
			RemoveComponent(typeof(T));
		}

		/// <summary>
		/// True only when the type has a field, that field is non-null and the stored component's
		/// id is above zero; a component holding id 0 or below counts as absent though the field
		/// holds it. Unlisted types give false.
		/// </summary>
		public bool HasComponent(Type type)
		{
			if (type == typeof(Group) && this.Group != null && this.Group.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(Sequence) && this.Sequence != null && this.Sequence.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(EncounterDef) && this.EncounterDef != null && this.EncounterDef.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(NewPlayerObjective) && this.NewPlayerObjective != null && this.NewPlayerObjective.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(ObjectiveType) && this.ObjectiveType != null && this.ObjectiveType.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(ItemReward) && this.ItemReward != null && this.ItemReward.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(CompletionCount) && this.CompletionCount != null && this.CompletionCount.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(DeckScoreComponent) && this.DeckScoreComponent != null && this.DeckScoreComponent.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(ClientActionComponent) && this.ClientActionComponent != null && this.ClientActionComponent.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(TestFeature) && this.TestFeature != null && this.TestFeature.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(AttachedTo) && this.AttachedTo != null && this.AttachedTo.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(TestA) && this.TestA != null && this.TestA.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(TestB) && this.TestB != null && this.TestB.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(Gacha) && this.Gacha != null && this.Gacha.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(GachaStep) && this.GachaStep != null && this.GachaStep.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(TimePeriod) && this.TimePeriod != null && this.TimePeriod.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(CurrencyPrice) && this.CurrencyPrice != null && this.CurrencyPrice.GetComponentId() > 0)
			{
				return true;
			}
			if (type == typeof(GachaStepReward) && this.GachaStepReward != null && this.GachaStepReward.GetComponentId() > 0)
			{
				return true;
			}
			return false;
		}

		public bool HasComponent<T>()
		{
			return HasComponent(typeof(T));
		}

		/// <summary>
		/// Applies the same three conditions as HasComponent and returns the stored component, or
		/// null when they fail, rather than throwing as the typed GetX accessors do.
		/// </summary>
		public IComponent GetComponent(Type type)
		{
			if (type == typeof(Group) && this.Group != null && this.Group.GetComponentId() > 0)
			{
				return this.Group;
			}
			if (type == typeof(Sequence) && this.Sequence != null && this.Sequence.GetComponentId() > 0)
			{
				return this.Sequence;
			}
			if (type == typeof(EncounterDef) && this.EncounterDef != null && this.EncounterDef.GetComponentId() > 0)
			{
				return this.EncounterDef;
			}
			if (type == typeof(NewPlayerObjective) && this.NewPlayerObjective != null && this.NewPlayerObjective.GetComponentId() > 0)
			{
				return this.NewPlayerObjective;
			}
			if (type == typeof(ObjectiveType) && this.ObjectiveType != null && this.ObjectiveType.GetComponentId() > 0)
			{
				return this.ObjectiveType;
			}
			if (type == typeof(ItemReward) && this.ItemReward != null && this.ItemReward.GetComponentId() > 0)
			{
				return this.ItemReward;
			}
			if (type == typeof(CompletionCount) && this.CompletionCount != null && this.CompletionCount.GetComponentId() > 0)
			{
				return this.CompletionCount;
			}
			if (type == typeof(DeckScoreComponent) && this.DeckScoreComponent != null && this.DeckScoreComponent.GetComponentId() > 0)
			{
				return this.DeckScoreComponent;
			}
			if (type == typeof(ClientActionComponent) && this.ClientActionComponent != null && this.ClientActionComponent.GetComponentId() > 0)
			{
				return this.ClientActionComponent;
			}
			if (type == typeof(TestFeature) && this.TestFeature != null && this.TestFeature.GetComponentId() > 0)
			{
				return this.TestFeature;
			}
			if (type == typeof(AttachedTo) && this.AttachedTo != null && this.AttachedTo.GetComponentId() > 0)
			{
				return this.AttachedTo;
			}
			if (type == typeof(TestA) && this.TestA != null && this.TestA.GetComponentId() > 0)
			{
				return this.TestA;
			}
			if (type == typeof(TestB) && this.TestB != null && this.TestB.GetComponentId() > 0)
			{
				return this.TestB;
			}
			if (type == typeof(Gacha) && this.Gacha != null && this.Gacha.GetComponentId() > 0)
			{
				return this.Gacha;
			}
			if (type == typeof(GachaStep) && this.GachaStep != null && this.GachaStep.GetComponentId() > 0)
			{
				return this.GachaStep;
			}
			if (type == typeof(TimePeriod) && this.TimePeriod != null && this.TimePeriod.GetComponentId() > 0)
			{
				return this.TimePeriod;
			}
			if (type == typeof(CurrencyPrice) && this.CurrencyPrice != null && this.CurrencyPrice.GetComponentId() > 0)
			{
				return this.CurrencyPrice;
			}
			if (type == typeof(GachaStepReward) && this.GachaStepReward != null && this.GachaStepReward.GetComponentId() > 0)
			{
				return this.GachaStepReward;
			}
			return null;
		}

		/// <summary>
		/// Returns IComponent, not T, so callers still cast; typed accessors such as GetGroup do
		/// that cast for them.
		/// </summary>
		public IComponent GetComponent<T>()
		{
			return GetComponent(typeof(T));
		}

		/// <summary>
		/// Builds a new list on each call, in tag order from Group to GachaStepReward, keeping only
		/// slots that are non-null with an id above zero; an entity with no components yields an
		/// empty list, not null. Adding to or removing from the list does not change the entity's
		/// fields.
		/// </summary>
		public List<IComponent> GetComponents()
		{
			return new List<IComponent>{
this.Group,
this.Sequence,
this.EncounterDef,
this.NewPlayerObjective,
this.ObjectiveType,
this.ItemReward,
this.CompletionCount,
this.DeckScoreComponent,
this.ClientActionComponent,
this.TestFeature,
this.AttachedTo,
this.TestA,
this.TestB,
this.Gacha,
this.GachaStep,
this.TimePeriod,
this.CurrencyPrice,
this.GachaStepReward
}.Where(c => c != null && c.GetComponentId() > 0).ToList();
		}

		/// <summary>
		/// Starts as an empty lambda so AddComponent can invoke it without a null check; as a
		/// public field, assigning it with = discards every handler attached before, while += adds
		/// one. It has no ProtoMember tag and is not serialized.
		/// </summary>
		public OnComponentAddedEvent OnComponentAdded = (entity, c) => {};
		public delegate void OnComponentAddedEvent(SharedEntity entity, IComponent component);

		/// <summary>
		/// The typed Remove, Get and Has methods all follow one pattern: removal happens only when
		/// HasComponent is true, so a stored component with id zero or below stays in its field.
		/// </summary>
		public void RemoveGroup()
		{
			var type = typeof(Group);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		/// <summary>
		/// Throws ApplicationException naming the type when the slot counts as absent, so check
		/// HasGroup first where absence is expected; the cast cannot fail because GetComponent
		/// returns the Group field.
		/// </summary>
		public Group GetGroup()
		{
			var type = typeof(Group);
			if (HasComponent(type))
			{
				return (Group)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: Group");
			}
		}

		/// <summary>
		/// Same result as HasComponent(typeof(Group)); the if only turns it into a literal true or
		/// false.
		/// </summary>
		public bool HasGroup()
		{
			var type = typeof(Group);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveSequence()
		{
			var type = typeof(Sequence);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public Sequence GetSequence()
		{
			var type = typeof(Sequence);
			if (HasComponent(type))
			{
				return (Sequence)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: Sequence");
			}
		}

		public bool HasSequence()
		{
			var type = typeof(Sequence);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Leaves NextComponentId and both dirty flags unchanged; call SetDirty separately if the
		/// removal must be noticed.
		/// </summary>
		public void RemoveEncounterDef()
		{
			var type = typeof(EncounterDef);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public EncounterDef GetEncounterDef()
		{
			var type = typeof(EncounterDef);
			if (HasComponent(type))
			{
				return (EncounterDef)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: EncounterDef");
			}
		}

		public bool HasEncounterDef()
		{
			var type = typeof(EncounterDef);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveNewPlayerObjective()
		{
			var type = typeof(NewPlayerObjective);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		/// <summary>
		/// Returns the instance held in the field, not a copy, so edits through it change this
		/// entity's component.
		/// </summary>
		public NewPlayerObjective GetNewPlayerObjective()
		{
			var type = typeof(NewPlayerObjective);
			if (HasComponent(type))
			{
				return (NewPlayerObjective)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: NewPlayerObjective");
			}
		}

		public bool HasNewPlayerObjective()
		{
			var type = typeof(NewPlayerObjective);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveObjectiveType()
		{
			var type = typeof(ObjectiveType);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public ObjectiveType GetObjectiveType()
		{
			var type = typeof(ObjectiveType);
			if (HasComponent(type))
			{
				return (ObjectiveType)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: ObjectiveType");
			}
		}

		public bool HasObjectiveType()
		{
			var type = typeof(ObjectiveType);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// On an entity without an ItemReward this does nothing and raises no error.
		/// </summary>
		public void RemoveItemReward()
		{
			var type = typeof(ItemReward);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public ItemReward GetItemReward()
		{
			var type = typeof(ItemReward);
			if (HasComponent(type))
			{
				return (ItemReward)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: ItemReward");
			}
		}

		public bool HasItemReward()
		{
			var type = typeof(ItemReward);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveCompletionCount()
		{
			var type = typeof(CompletionCount);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public CompletionCount GetCompletionCount()
		{
			var type = typeof(CompletionCount);
			if (HasComponent(type))
			{
				return (CompletionCount)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: CompletionCount");
			}
		}

		public bool HasCompletionCount()
		{
			var type = typeof(CompletionCount);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveDeckScoreComponent()
		{
			var type = typeof(DeckScoreComponent);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public DeckScoreComponent GetDeckScoreComponent()
		{
			var type = typeof(DeckScoreComponent);
			if (HasComponent(type))
			{
				return (DeckScoreComponent)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: DeckScoreComponent");
			}
		}

		public bool HasDeckScoreComponent()
		{
			var type = typeof(DeckScoreComponent);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveClientActionComponent()
		{
			var type = typeof(ClientActionComponent);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public ClientActionComponent GetClientActionComponent()
		{
			var type = typeof(ClientActionComponent);
			if (HasComponent(type))
			{
				return (ClientActionComponent)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: ClientActionComponent");
			}
		}

		public bool HasClientActionComponent()
		{
			var type = typeof(ClientActionComponent);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveTestFeature()
		{
			var type = typeof(TestFeature);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public TestFeature GetTestFeature()
		{
			var type = typeof(TestFeature);
			if (HasComponent(type))
			{
				return (TestFeature)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: TestFeature");
			}
		}

		public bool HasTestFeature()
		{
			var type = typeof(TestFeature);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveAttachedTo()
		{
			var type = typeof(AttachedTo);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public AttachedTo GetAttachedTo()
		{
			var type = typeof(AttachedTo);
			if (HasComponent(type))
			{
				return (AttachedTo)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: AttachedTo");
			}
		}

		public bool HasAttachedTo()
		{
			var type = typeof(AttachedTo);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveTestA()
		{
			var type = typeof(TestA);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public TestA GetTestA()
		{
			var type = typeof(TestA);
			if (HasComponent(type))
			{
				return (TestA)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: TestA");
			}
		}

		public bool HasTestA()
		{
			var type = typeof(TestA);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveTestB()
		{
			var type = typeof(TestB);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public TestB GetTestB()
		{
			var type = typeof(TestB);
			if (HasComponent(type))
			{
				return (TestB)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: TestB");
			}
		}

		public bool HasTestB()
		{
			var type = typeof(TestB);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Only the Gacha slot is cleared; GachaStep, GachaStepReward and every other slot are
		/// independent fields and stay as they are.
		/// </summary>
		public void RemoveGacha()
		{
			var type = typeof(Gacha);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public Gacha GetGacha()
		{
			var type = typeof(Gacha);
			if (HasComponent(type))
			{
				return (Gacha)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: Gacha");
			}
		}

		public bool HasGacha()
		{
			var type = typeof(Gacha);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveGachaStep()
		{
			var type = typeof(GachaStep);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public GachaStep GetGachaStep()
		{
			var type = typeof(GachaStep);
			if (HasComponent(type))
			{
				return (GachaStep)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: GachaStep");
			}
		}

		public bool HasGachaStep()
		{
			var type = typeof(GachaStep);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveTimePeriod()
		{
			var type = typeof(TimePeriod);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public TimePeriod GetTimePeriod()
		{
			var type = typeof(TimePeriod);
			if (HasComponent(type))
			{
				return (TimePeriod)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: TimePeriod");
			}
		}

		public bool HasTimePeriod()
		{
			var type = typeof(TimePeriod);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		public void RemoveCurrencyPrice()
		{
			var type = typeof(CurrencyPrice);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public CurrencyPrice GetCurrencyPrice()
		{
			var type = typeof(CurrencyPrice);
			if (HasComponent(type))
			{
				return (CurrencyPrice)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: CurrencyPrice");
			}
		}

		public bool HasCurrencyPrice()
		{
			var type = typeof(CurrencyPrice);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// Last slot, tag 24; a new component type needs a field, a ComponentTypes entry, a branch
		/// in AddComponent, RemoveComponent, HasComponent and GetComponent, an entry in
		/// GetComponents, and a trio like these.
		/// </summary>
		public void RemoveGachaStepReward()
		{
			var type = typeof(GachaStepReward);
			if (HasComponent(type))
			{
				RemoveComponent(type);
			}
		}

		public GachaStepReward GetGachaStepReward()
		{
			var type = typeof(GachaStepReward);
			if (HasComponent(type))
			{
				return (GachaStepReward)GetComponent(type);
			}
			else
			{
				throw new ApplicationException("Component not found: GachaStepReward");
			}
		}

		public bool HasGachaStepReward()
		{
			var type = typeof(GachaStepReward);
			if (HasComponent(type))
			{
				return true;
			}
			return false;
		}
	}
}
