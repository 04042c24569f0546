/*
 * Service over Dt_OutboundOrder_Hty rows, exposing its repository.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundService
{
    public interface IOutboundOrderHtyService : IService<Dt_OutboundOrder_Hty>
    {
        IOutboundOrderHtyRepository Repository { get; }
    }
}
