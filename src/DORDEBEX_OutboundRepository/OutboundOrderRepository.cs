/*
 * RepositoryBase access to Dt_OutboundOrder, plus one query that loads orders together with their
 * lines.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundRepository
{
    public class OutboundOrderRepository : RepositoryBase<Dt_OutboundOrder>, IOutboundOrderRepository
    {
        public OutboundOrderRepository(IUnitOfWorkManage unitOfWorkManage) : base(unitOfWorkManage)
        {
        }

        /// <summary>
        /// Ids that match no order are skipped, and an empty list gives an empty result.
        /// </summary>
        public List<Dt_OutboundOrder> GetStockInfos(List<int> orderIds)
        {
            return Db.Queryable<Dt_OutboundOrder>().Where(x => orderIds.Contains(x.Id)).Includes(x => x.Details).ToList();
        }
    }
}
