/*
 * Classifies timing information by its reason, a user period or a time change event, and by
 * whether a user period starts or stops.
 */
using BriraRa.Project.General;
using BriraRa.Project.Sensors;

namespace BriraRa.Project.Installation
{
    public enum TimingInfoReason
    {
        None = 0,
        UserPeriod = 1,
        TimeChangeEvent = 2
    }

    public enum TimingInfoAction
    {
        None,
        UserPeriodStart,
        UserPeriodStop
    }
}
