/*
 * Repository of stock detail rows with only the generic members.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IStockRepository
{
    public interface IStockInfoDetailRepository : IRepository<Dt_StockInfoDetail>
    {
    }
}
