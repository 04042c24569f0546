/*
 * Two statuses stored as ints: 入库 0 and 收货 1.
 */
namespace DORDEBEX_Core.Enums
{
    public enum OutboundStatusEnum
    {
        入库 = 0,
        收货 = 1
    }
}
