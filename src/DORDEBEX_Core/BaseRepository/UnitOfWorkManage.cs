using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    /// <summary>
    /// Holds the one database client of the program, so a transaction begun here covers the writes
    /// of every repository.
    /// </summary>
    public class UnitOfWorkManage : IUnitOfWorkManage
    {
        private readonly ISqlSugarClient _sqlSugarClient;

        public UnitOfWorkManage(ISqlSugarClient sqlSugarClient)
        {
            _sqlSugarClient = sqlSugarClient;
        }

        public ISqlSugarClient GetDbClient() => _sqlSugarClient;

        public void BeginTran() => _sqlSugarClient.BeginTran();

        public void CommitTran() => _sqlSugarClient.CommitTran();

        public void RollbackTran() => _sqlSugarClient.RollbackTran();
    }
}
