/*
 * Service for outbound order detail history records. It inherits its operations from ServiceBase
 * and exposes the injected repository as Repository.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Model.Models;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_IOutboundService;

namespace DORDEBEX_OutboundService
{
    public class OutboundOrderDetailHtyService : ServiceBase<Dt_OutboundOrderDetail_Hty, IOutboundOrderDetailHtyRepository>, IOutboundOrderDetailHtyService
    {
        public OutboundOrderDetailHtyService(IOutboundOrderDetailHtyRepository BaseDal) : base(BaseDal) { }
        public IOutboundOrderDetailHtyRepository Repository => BaseDal;
    }
}
