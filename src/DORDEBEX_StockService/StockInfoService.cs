/*
 * Chooses stock for the outbound of one material. GetUseableStocks loads stocks in status 可出库 that
 * still hold a free quantity of it, oldest InDate first. GetOutboundStocks then draws the need
 * from such a list in order, changing OutboundQuantity only on the loaded objects.
 */
using DORDEBEX_Core.BaseServices;
using DORDEBEX_Core.Enums;
using DORDEBEX_Core.Helper;
using DORDEBEX_IStockRepository;
using DORDEBEX_IStockService;
using DORDEBEX_Model.Models;

namespace DORDEBEX_StockService
{
    public class StockInfoService : ServiceBase<Dt_StockInfo, IStockInfoRepository>, IStockInfoService
    {
        public IStockInfoRepository Repository => BaseDal;

        public StockInfoService(IStockInfoRepository BaseDal) : base(BaseDal)
        {
        }

        /// <summary>
        /// 可出库且有该物料可用数量的库存，入库时间早的在前
        /// </summary>
        public List<Dt_StockInfo> GetUseableStocks(string materielCode)
        {
            // The sort runs in memory after ToList; OrderBy is stable, so equal InDate values keep
            // the order in which the query returned them.
            return BaseDal.Db.Queryable<Dt_StockInfo>().Includes(x => x.Details)
                .Where(x => x.StockStatus == StockStatusEmun.可出库.ObjToInt() && x.Details.Any(v => v.MaterielCode == materielCode && v.StockQuantity > v.OutboundQuantity))
                .ToList().OrderBy(x => x.InDate).ToList();
        }

        /// <summary>
        /// Draws on the material's free quantity of the stocks in list order until the need is met,
        /// raising OutboundQuantity; gives the stocks drawn on, and in residueQuantity what stays
        /// uncovered.
        /// </summary>
        public List<Dt_StockInfo> GetOutboundStocks(List<Dt_StockInfo> stockInfos, string materielCode, decimal needQuantity, out decimal residueQuantity)
        {
            var outStocks = new List<Dt_StockInfo>();
            foreach (var stockInfo in stockInfos)
            {
                foreach (var detail in stockInfo.Details.Where(x => x.MaterielCode == materielCode && x.StockQuantity > x.OutboundQuantity))
                {
                    if (needQuantity <= 0) break;
                    // With a need of 10 and free amounts of 4, 6 and 6 on three stocks in order,
                    // the first gives 4, the second 6 and the third nothing, leaving
                    // residueQuantity at 0.
                    var quantity = Math.Min(needQuantity, detail.StockQuantity - detail.OutboundQuantity);
                    detail.OutboundQuantity += quantity;
                    needQuantity -= quantity;
                    // A stock is added only once, even when several of its details are drawn.
                    if (!outStocks.Contains(stockInfo)) outStocks.Add(stockInfo);
                }
            }
            residueQuantity = needQuantity;
            return outStocks;
        }
    }
}
