namespace DORDEBEX_Core.Enums
{
    /// <summary>
    /// WaitInbound is the name under which editing keeps unprocessed lines: one state with 未处理.
    /// </summary>
    public enum OrderDetailStatusEnum
    {
        未处理 = 0,
        WaitInbound = 0,
        分配中 = 1,
        已分配 = 2,
        锁定中 = 3
    }
}
