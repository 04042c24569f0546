/*
 * Gives each entity service generic add, update and paging over its repository, finding the
 * entity's key by reflection as the property whose SugarColumn has IsPrimaryKey. UpdateData loads
 * the stored row by that key, overlays the posted fields, then writes the detail lines through the
 * navigation list. Paging and QueryTabs read whole tables into memory and sort, filter or join
 * there.
 */
using System.Linq.Expressions;
using System.Reflection;
using DORDEBEX_Core.BaseRepository;
using DORDEBEX_Core.Helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SqlSugar;

namespace DORDEBEX_Core.BaseServices
{
    public class ServiceBase<TEntity, TRepository> : IService<TEntity> where TEntity : class, new() where TRepository : IRepository<TEntity>
    {
        protected TRepository BaseDal { get; }

        public ServiceBase(TRepository BaseDal)
        {
            this.BaseDal = BaseDal;
        }

        public virtual WebResponseContent AddData(SaveModel saveModel)
        {
            // Only MainData is inserted; DetailData is ignored by this base version.
            BaseDal.AddData(saveModel.MainData.DicToModel<TEntity>());
            return WebResponseContent.Instance.OK();
        }

        /// <summary>
        /// The stored row takes the fields that MainData names; DetailData's lines go under the
        /// row's navigation list, Id 0 inserted and the others updated.
        /// </summary>
        public virtual WebResponseContent UpdateData(SaveModel saveModel)
        {
            var key = Key(typeof(TEntity));
            // The key comes from converting all of MainData to the entity, so a missing key field
            // leaves its default, such as 0 for an int Id, and the lookup searches for that.
            var keyValue = key.GetValue(saveModel.MainData.DicToModel<TEntity>());
            var parameter = Expression.Parameter(typeof(TEntity));
            // Builds x => x.Key == keyValue as an expression tree so SqlSugar can turn it into SQL
            // for any entity type.
            var entity = BaseDal.QueryFirst(Expression.Lambda<Func<TEntity, bool>>(Expression.Equal(Expression.Property(parameter, key), Expression.Constant(keyValue)), parameter));
            if (entity == null) return WebResponseContent.Instance.Error("未找到要修改的数据");
            // PopulateObject overwrites only the properties named in MainData; fields left out
            // keep their stored values.
            JsonConvert.PopulateObject(JsonConvert.SerializeObject(saveModel.MainData), entity);
            BaseDal.UpdateData(entity);

            // Only the first property carrying Navigate is handled; its Name is the foreign-key
            // property on the detail type, as OrderId for Dt_OutboundOrder.Details.
            var navigate = typeof(TEntity).GetProperties().FirstOrDefault(x => x.GetCustomAttribute<Navigate>() != null);
            if (navigate == null || saveModel.DetailData == null) return WebResponseContent.Instance.OK();
            var detailType = navigate.PropertyType.GetGenericArguments()[0];
            var foreignKey = detailType.GetProperty(navigate.GetCustomAttribute<Navigate>().Name);
            var detailKey = Key(detailType);
            foreach (var item in saveModel.DetailData)
            {
                var detail = JObject.FromObject(item).ToObject(detailType);
                // Each line is tied to the parent's key, overriding any foreign key the caller
                // sent.
                foreignKey.SetValue(detail, keyValue);
                // Equals with boxed int 0 matches only an int key of 0: {Id: 0} is inserted, {Id:
                // 5} updates row 5.
                if (Equals(detailKey.GetValue(detail), 0)) BaseDal.Db.Insertable(detail).ExecuteCommand();
                else BaseDal.Db.Updateable(detail).ExecuteCommand();
            }
            return WebResponseContent.Instance.OK();
        }

        public virtual PageGridData<TEntity> GetPageData(PageDataOptions options)
        {
            var key = Key(typeof(TEntity));
            // All rows are loaded and ordered by key in memory; Page 2 with Rows 10 skips 10 and
            // takes rows 11 to 20, while Total counts every row.
            var rows = BaseDal.QueryData(x => true);
            return new PageGridData<TEntity>
            {
                Total = rows.Count,
                Rows = rows.OrderBy(x => key.GetValue(x)).Skip((options.Page - 1) * options.Rows).Take(options.Rows).ToList()
            };
        }

        /// <summary>
        /// The inner join of the two filtered tables, projected and then filtered.
        /// </summary>
        public List<TResult> QueryTabs<T, T2, TResult>(Expression<Func<T, T2, bool>> joinExpression, Expression<Func<T, T2, TResult>> selectExpression, Expression<Func<T, bool>> whereExpressionT, Expression<Func<T2, bool>> whereExpressionT2, Expression<Func<TResult, bool>> whereExpression) where T : class, new() where T2 : class, new()
        {
            var join = joinExpression.Compile();
            var select = selectExpression.Compile();
            // Both tables are read in full after their own filters and joined in memory, testing
            // every pair of rows.
            var rights = BaseDal.Db.Queryable<T2>().Where(whereExpressionT2).ToList();
            return BaseDal.Db.Queryable<T>().Where(whereExpressionT).ToList()
                .SelectMany(a => rights.Where(b => join(a, b)).Select(b => select(a, b)))
                .Where(whereExpression.Compile()).ToList();
        }

        /// <summary>
        /// Throws when the type has no property marked IsPrimaryKey.
        /// </summary>
        private static PropertyInfo Key(Type type) => type.GetProperties().First(x => x.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true);
    }
}
