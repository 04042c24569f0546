/*
 * Groups the three outbound services so callers such as Program reach them from one object.
 */
namespace DORDEBEX_IOutboundService
{
    public interface IOutboundService
    {
        IOutboundOrderDetailService OutboundOrderDetailService { get; }
        IOutboundOrderService OutboundOrderService { get; }
        IOutStockLockInfoService OutboundStockLockInfoService { get; }
    }
}
