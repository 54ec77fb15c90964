/*
 * Lists three entity action kinds as ordinals 0 to 2, with CollectItemReward as the default zero.
 */
namespace MeldaRa.Ecs {
    public enum EntityActionType {
        CollectItemReward,
        ClientAction,
        SelectDialogChoice
    }
}
