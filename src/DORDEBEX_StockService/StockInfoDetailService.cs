/*
 * A stock detail service over the detail repository; it exposes that repository as Repository and
 * adds a lookup by batch and material pair.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_DTO.Stock;
using DORDEBEX_IStockRepository;
using DORDEBEX_IStockService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_StockService
{
    public class StockInfoDetailService : ServiceBase<Dt_StockInfoDetail, IStockInfoDetailRepository>, IStockInfoDetailService
    {
        public IStockInfoDetailRepository Repository => BaseDal;

        public StockInfoDetailService(IStockInfoDetailRepository BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// 批次号与物料编号都与某条选择数据相同的库存明细
        /// </summary>
        public List<Dt_StockInfoDetail> GetStockInfosByBatchNoCodes(List<StockSelectViewDTO> stockSelectViews)
        {
            // A detail is returned once if any one selection matches it on both BatchNo and
            // MaterielCode; an empty selection list returns nothing.
            return BaseDal.QueryData(x => stockSelectViews.Any(v => v.BatchNo == x.BatchNo && v.MaterielCode == x.MaterielCode));
        }
    }
}
