/*
 * Stock repository adding lookups of stock by Ids and by pallet codes.
 */
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IStockRepository
{
    public interface IStockInfoRepository : IRepository<Dt_StockInfo>
    {
        List<Dt_StockInfo> GetStockInfosByIds(List<int> ids);
        List<Dt_StockInfo> GetStockInfosByPalletCodes(List<string> palletCodes);
    }
}
