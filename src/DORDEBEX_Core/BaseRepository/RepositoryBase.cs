/*
 * Implements IRepository over SqlSugar: every member goes through Db, which asks the unit of work
 * for its client on each access, so repositories built on the same unit of work share one client
 * and its transaction.
 */
using System.Linq.Expressions;
using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    public class RepositoryBase<TEntity> : IRepository<TEntity> where TEntity : class, new()
    {
        private readonly IUnitOfWorkManage _unitOfWorkManage;

        public RepositoryBase(IUnitOfWorkManage unitOfWorkManage)
        {
            _unitOfWorkManage = unitOfWorkManage;
        }

        public ISqlSugarClient Db => _unitOfWorkManage.GetDbClient();

        /// <summary>
        /// No ordering is applied, so the row taken is the first the database returns.
        /// </summary>
        public TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression) => Db.Queryable<TEntity>().Where(whereExpression).First();

        public List<TEntity> QueryData(Expression<Func<TEntity, bool>> whereExpression) => Db.Queryable<TEntity>().Where(whereExpression).ToList();

        public int AddData(TEntity entity) => Db.Insertable(entity).ExecuteCommand();

        public int AddData(List<TEntity> entities) => Db.Insertable(entities).ExecuteCommand();

        public int UpdateData(TEntity entity) => Db.Updateable(entity).ExecuteCommand();

        public int UpdateData(List<TEntity> entities) => Db.Updateable(entities).ExecuteCommand();
    }
}
