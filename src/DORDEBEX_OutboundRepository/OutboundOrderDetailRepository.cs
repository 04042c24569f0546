/*
 * Gives Dt_OutboundOrderDetail rows the inherited RepositoryBase data access over the shared
 * unit-of-work manager, and adds no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundRepository
{
    public class OutboundOrderDetailRepository : RepositoryBase<Dt_OutboundOrderDetail>, IOutboundOrderDetailRepository
    {
        public OutboundOrderDetailRepository(IUnitOfWorkManage unitOfWorkManage) : base(unitOfWorkManage)
        {
        }
    }
}
