/*
 * Groups the stock and stock detail services.
 */
namespace DORDEBEX_IStockService
{
    public interface IStockService
    {
        IStockInfoService StockInfoService { get; }
        IStockInfoDetailService StockInfoDetailService { get; }
    }
}
