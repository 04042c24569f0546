/*
 * Stock detail service exposing its repository and a lookup of details matching a list of
 * StockSelectViewDTO rows.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_DTO.Stock;
using DORDEBEX_IStockRepository;
using DORDEBEX_Model.Models;

namespace DORDEBEX_IStockService
{
    public interface IStockInfoDetailService : IService<Dt_StockInfoDetail>
    {
        IStockInfoDetailRepository Repository { get; }
        List<Dt_StockInfoDetail> GetStockInfosByBatchNoCodes(List<StockSelectViewDTO> stockSelectViews);
    }
}
