/*
 * Bundles the stock info service and the stock detail service behind IStockService, so callers get
 * both from one injected object.
 */
using DORDEBEX_IStockService;

namespace DORDEBEX_StockService
{
    public class StockService : IStockService
    {
        public IStockInfoService StockInfoService { get; }
        public IStockInfoDetailService StockInfoDetailService { get; }

        public StockService(IStockInfoService stockInfoService, IStockInfoDetailService stockInfoDetailService)
        {
            StockInfoService = stockInfoService;
            StockInfoDetailService = stockInfoDetailService;
        }
    }
}
