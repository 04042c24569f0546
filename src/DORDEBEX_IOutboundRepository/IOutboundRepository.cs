/*
 * Groups the outbound repositories, holding the order repository.
 */
namespace DORDEBEX_IOutboundRepository
{
    public interface IOutboundRepository
    {
        IOutboundOrderRepository OutboundOrderRepository { get; }
    }
}
