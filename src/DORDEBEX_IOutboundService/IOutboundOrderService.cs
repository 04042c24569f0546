/*
 * Outbound order service: adds an order from the add DTO, acts on one order by Id through
 * ReleaseOutOrder, and exposes its repository.
 */
using DORDEBEX_Core;
using DORDEBEX_Core.BaseServices;
using DORDEBEX_DTO.Outbound;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundService
{
    public interface IOutboundOrderService : IService<Dt_OutboundOrder>
    {
        IOutboundOrderRepository Repository { get; }
        WebResponseContent AddOutboundOrder(OutboundOrderAddDTO orderAddDTO);
        WebResponseContent ReleaseOutOrder(int orderId);
    }
}
