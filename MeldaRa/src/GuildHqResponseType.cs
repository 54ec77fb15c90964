/*
 * Names results of guild headquarters requests, numbered implicitly from Success at 0 up to
 * SuccessGetGuildHqFurniture at 14.
 */
using System;

namespace MeldaRa
{
    /// <summary>
    /// Success is 0; all other values are rejections.
    /// </summary>
    [Serializable]
    public enum GuildHqResponseType
    {
        Success,
        NotCorrectRank,
        NotEnoughFunds,
        NotHighEnoughLevel,
        MaxLevel,
        DuplicateAction,
        NonExistentAction,
        InsufficientFunds,
        InsufficientLevel,
        NotAuthorized,
        NotAdvancedEnough,
        NotEnoughGold,
        NotEnoughGuildFunds,
        /// <summary>
        /// Default is 13 here, not 0, so an unset value reads as Success rather than Default.
        /// </summary>
        Default,
        SuccessGetGuildHqFurniture
    }
}
