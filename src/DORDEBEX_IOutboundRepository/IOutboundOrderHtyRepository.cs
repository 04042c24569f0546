/*
 * Repository of Dt_OutboundOrder_Hty rows with only the generic members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IOutboundRepository
{
    public interface IOutboundOrderHtyRepository : IRepository<Dt_OutboundOrder_Hty>
    {
    }
}
