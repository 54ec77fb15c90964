/*
 * Holds a player card's serialized identity, level, ability and owner, and derives its combat
 * stats from static game data. The constructor builds damage, health and budget progressions from
 * StaticData curve lists, so that data must be loaded before any card is created. Each stat is the
 * ability's base value looked up by AbilityId, multiplied by its progression curve evaluated at
 * Level.
 */
using System;
using MeldaRa;
using ProtoBuf;
using UnityEngine;

namespace MeldaRa {
    [Serializable]
    [ProtoContract]
    public class ClientCard {
        [ProtoMember( 1 )]
        public string Id;

        [ProtoMember( 3 )]
        public int Level;

        [ProtoMember( 4 )]
        public string AbilityId;

        [ProtoMember( 5 )]
        public string AcquiredAt;

        [ProtoMember( 6 )]
        public string OwnerId;

        /// <summary>
        /// These progressions are not protobuf members; every instance builds its own in the
        /// constructor.
        /// </summary>
        private HealthProgression HealthProgression;
        private DamageProgression DamageProgression;
        private BudgetProgression BudgetProgression;

        public ClientCard() {
            // DamageProgression's constructor iterates the list it is given, so a null curve list
            // throws here.
            DamageProgression = new DamageProgression( StaticData.CardMatchDamageCurves );
            HealthProgression = new HealthProgression( StaticData.PlayerCardHealthCurves );
            BudgetProgression = new BudgetProgression( StaticData.AbilityDamageCurves );
        }

        public bool IsStaffCard() {
            return GetAbility() is CardAbility;
        }

        public bool IsExecutiveCard() {
            return GetAbility() is ExecutiveAbility;
        }

        public Ability GetAbility() {
            return StaticData.GetPlayerAbilityById( AbilityId );
        }

        public DateTimeOffset AcquiredAtDateTime() {
            // Throws if AcquiredAt is null or not a parseable date string.
            return DateTimeOffset.Parse( AcquiredAt );
        }

        public float GetDamageValue( BmType bmType ) {
            // For example, an attack value of 10 and a curve value of 1.5 at this Level give 15.
            return GetAbility().GetAttackValue( bmType ) * (float)DamageProgression.DamageForLevel( Level );
        }

        public float GetHealth() {
            return GetAbility().hp * (float)HealthProgression.HealthForLevel( Level );
        }

        public float GetBudget() {
            return GetAbility().Budget * (float)BudgetProgression.BudgetForLevel( Level );
        }

        public PlayerItem ToPlayerItem() {
            return new PlayerItem( this );
        }

        public override string ToString() {
            return string.Format( "Id:{0} AbilityId:{1} Level:{2}", Id, AbilityId, Level );
        }

        public ClientCard Clone() {
            // Only the five serialized fields are copied; the new card gets fresh progressions
            // from its own constructor.
            var card = new ClientCard();
            card.Id = Id;
            card.AbilityId = AbilityId;
            card.Level = Level;
            card.AcquiredAt = AcquiredAt;
            card.OwnerId = OwnerId;
            return card;
        }
    }
}
