/*
 * Stock service: lists usable stock of a material, and picks stock from a list for a needed
 * quantity, giving back a residueQuantity through an out parameter.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_IStockRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IStockService
{
    public interface IStockInfoService : IService<Dt_StockInfo>
    {
        IStockInfoRepository Repository { get; }
        List<Dt_StockInfo> GetUseableStocks(string materielCode);
        List<Dt_StockInfo> GetOutboundStocks(List<Dt_StockInfo> stockInfos, string materielCode, decimal needQuantity, out decimal residueQuantity);
    }
}
