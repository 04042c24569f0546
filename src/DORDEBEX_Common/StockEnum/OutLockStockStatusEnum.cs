namespace DORDEBEX_Common.StockEnum
{
    /// <summary>
    /// The same states as OutStockStatus.未下发 and 待出库.
    /// </summary>
    public enum OutLockStockStatusEnum
    {
        Not_Assigned = 0,
        Unexecuted = 1
    }
}
