namespace DORDEBEX_Core.Enums
{
    /// <summary>
    /// 已分配 and 未下发 are one state: the lock builders write 未下发 and revoking reads 已分配.
    /// </summary>
    public enum OutStockStatus
    {
        已分配 = 0,
        未下发 = 0,
        待出库 = 1,
        撤销 = 99
    }
}
