/*
 * Gives the database client and begins, commits or rolls back a transaction on it.
 */
using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    public interface IUnitOfWorkManage
    {
        ISqlSugarClient GetDbClient();
        void BeginTran();
        void CommitTran();
        void RollbackTran();
    }
}
