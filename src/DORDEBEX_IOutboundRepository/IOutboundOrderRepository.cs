/*
 * Outbound order repository; GetStockInfos takes order Ids and gives Dt_OutboundOrder objects,
 * whose Details Program reads after it.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundRepository
{
    public interface IOutboundOrderRepository : IRepository<Dt_OutboundOrder>
    {
        /// <summary>
        /// 出库单及其明细
        /// </summary>
        List<Dt_OutboundOrder> GetStockInfos(List<int> orderIds);
    }
}
