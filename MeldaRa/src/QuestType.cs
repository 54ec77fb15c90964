/*
 * Quest types numbered 0 to 5, with Scheduled as zero and the default.
 */
using MeldaRa;

namespace MeldaRa {
    public enum QuestType {
        Scheduled,
        ScheduledDayOfWeek,
        Other,
        PVC,
        PVCAI,
        PVCFriendly
    }
}
