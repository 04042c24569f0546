/*
 * Service over Dt_OutboundOrderDetail_Hty rows, exposing its repository besides the generic
 * members.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundService
{
    public interface IOutboundOrderDetailHtyService : IService<Dt_OutboundOrderDetail_Hty>
    {
        IOutboundOrderDetailHtyRepository Repository { get; }
    }
}
