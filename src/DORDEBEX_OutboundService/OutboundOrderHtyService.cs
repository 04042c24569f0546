/*
 * Service for outbound order history records that adds no behaviour of its own and exposes the
 * injected repository through a typed Repository property.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_IOutboundService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundService
{
    public class OutboundOrderHtyService : ServiceBase<Dt_OutboundOrder_Hty, IOutboundOrderHtyRepository>, IOutboundOrderHtyService
    {
        public IOutboundOrderHtyRepository Repository => BaseDal;

        public OutboundOrderHtyService(IOutboundOrderHtyRepository BaseDal) : base(BaseDal)
        {

        }
    }
}
