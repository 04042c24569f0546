/*
 * Bundles the injected order repository behind IOutboundRepository so callers reach it through one
 * object; it stores only that reference.
 */
using DORDEBEX_IOutboundRepository;

namespace DORDEBEX_OutboundRepository
{
    public class OutboundRepository : IOutboundRepository
    {
        public IOutboundOrderRepository OutboundOrderRepository { get; }

        public OutboundRepository(IOutboundOrderRepository outboundOrderRepository)
        {
            OutboundOrderRepository = outboundOrderRepository;
        }
    }
}
