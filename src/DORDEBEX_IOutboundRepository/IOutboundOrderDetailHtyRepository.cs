/*
 * Repository of Dt_OutboundOrderDetail_Hty rows with only the generic members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundRepository
{
    public interface IOutboundOrderDetailHtyRepository : IRepository<Dt_OutboundOrderDetail_Hty>
    {
    }
}
