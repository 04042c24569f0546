/*
 * Location statuses kept as ints in LocationStatus: Outbound 0, Locking 1.
 */
namespace DORDEBEX_Core.Enums
{
    public enum LocationStatusEnum
    {
        Outbound = 0,
        Locking = 1
    }
}
