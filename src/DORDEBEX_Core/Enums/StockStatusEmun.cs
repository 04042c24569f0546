/*
 * Stock statuses stored as ints on stock and its details: 可出库 0, 出库锁定 1, 预警 2.
 */
namespace DORDEBEX_Core.Enums
{
    public enum StockStatusEmun
    {
        可出库 = 0,
        出库锁定 = 1,
        预警 = 2
    }
}
