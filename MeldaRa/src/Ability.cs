using System;
using MeldaRa.Shared.Formulas;

namespace MeldaRa
{
    /// <summary>
    /// Static definition of a card, executive or monster ability, as loaded into StaticData. The
    /// stats are base values; ClientCard scales them by level.
    /// </summary>
    [Serializable]
    public abstract class Ability
    {
        public string id;
        public string name;
        /// <summary>
        /// May hold {0}, which EvaluateDescription fills with the level-scaled Budget.
        /// </summary>
        public string description;
        public BmType bmType;
        public StarRating StarRating;
        public CardImage CardImage;
        public CardSubType CardSubType;
        public CardCategory CardCategory;
        public TileImage TileImage;
        public float Budget;
        public float hp;
        public float redAttack;
        public float blueAttack;
        public float greenAttack;
        public float blackAttack;
        public float whiteAttack;

        /// <summary>
        /// Dark tiles use the black attack and Light tiles the white one; other types give 0.
        /// </summary>
        public float GetAttackValue(BmType bmType)
        {
            switch (bmType)
            {
                case BmType.Red:
                    return redAttack;
                case BmType.Blue:
                    return blueAttack;
                case BmType.Green:
                    return greenAttack;
                case BmType.Dark:
                    return blackAttack;
                case BmType.Light:
                    return whiteAttack;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The description with {0} replaced by Budget scaled to the level on the ability damage
        /// curve and rounded, e.g. Budget 10 at a level whose factor is 1.5 gives 15.
        /// </summary>
        public string EvaluateDescription(int level)
        {
            if (string.IsNullOrEmpty(description) || !description.Contains("{0}"))
                return description;
            return string.Format(description, Math.Round(CombatFormulas.ScaleDamage(Budget, level)));
        }

        public override string ToString()
        {
            return string.Format("{0} ({1})", name, id);
        }
    }

    [Serializable]
    public class CardAbility : Ability
    {
        /// <summary>
        /// Free-form grouping, e.g. "DefaultDeck" for the cards a guild deck starts with.
        /// </summary>
        public string Category;
    }

    [Serializable]
    public class ExecutiveAbility : Ability
    {
    }

    [Serializable]
    public class MonsterAbility : Ability
    {
    }
}
