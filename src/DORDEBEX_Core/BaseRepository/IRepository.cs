/*
 * Data access contract of every repository: the client Db, a single-row and a list query by
 * predicate, and insert and update of one entity or a list, each returning an int.
 */
using System.Linq.Expressions;
using SqlSugar;

namespace DORDEBEX_Core.BaseRepository
{
    public interface IRepository<TEntity> where TEntity : class, new()
    {
        ISqlSugarClient Db { get; }
        TEntity QueryFirst(Expression<Func<TEntity, bool>> whereExpression);
        List<TEntity> QueryData(Expression<Func<TEntity, bool>> whereExpression);
        int AddData(TEntity entity);
        int AddData(List<TEntity> entities);
        int UpdateData(TEntity entity);
        int UpdateData(List<TEntity> entities);
    }
}
