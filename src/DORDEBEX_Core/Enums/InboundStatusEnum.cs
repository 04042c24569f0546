/*
 * Inbound statuses; only ReceiveOrder (0) is defined.
 */
namespace DORDEBEX_Core.Enums
{
    public enum InboundStatusEnum
    {
        ReceiveOrder = 0
    }
}
