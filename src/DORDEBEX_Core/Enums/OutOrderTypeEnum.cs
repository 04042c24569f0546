/*
 * Outbound order types kept as ints in OrderType: Issue 200, Sale 210.
 */
namespace DORDEBEX_Core.Enums
{
    public enum OutOrderTypeEnum
    {
        Issue = 200,
        Sale = 210
    }
}
