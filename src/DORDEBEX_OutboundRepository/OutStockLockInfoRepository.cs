/*
 * Gives Dt_OutStockLockInfo rows the inherited RepositoryBase data access over the shared
 * unit-of-work manager, and adds no members of its own.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_IOutboundRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_OutboundRepository
{
    public class OutStockLockInfoRepository : RepositoryBase<Dt_OutStockLockInfo>, IOutStockLockInfoRepository
    {
        public OutStockLockInfoRepository(IUnitOfWorkManage unitOfWorkManage) : base(unitOfWorkManage)
        {
        }
    }
}
