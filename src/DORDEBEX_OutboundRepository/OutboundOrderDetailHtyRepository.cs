/*
 * Gives Dt_OutboundOrderDetail_Hty rows the inherited RepositoryBase data access over the shared
 * unit-of-work manager, and adds no members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundRepository
{
    public class OutboundOrderDetailHtyRepository : RepositoryBase<Dt_OutboundOrderDetail_Hty>, IOutboundOrderDetailHtyRepository
    {
        public OutboundOrderDetailHtyRepository(IUnitOfWorkManage unitOfWorkManage) : base(unitOfWorkManage)
        {
        }
    }
}
