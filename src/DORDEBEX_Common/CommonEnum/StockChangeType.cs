/*
 * Kinds of stock change; only 新增 (0) is defined.
 */
namespace DORDEBEX_Common.CommonEnum
{
    public enum StockChangeType
    {
        新增 = 0
    }
}
