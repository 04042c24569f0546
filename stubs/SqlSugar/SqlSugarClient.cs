// Stand-in for the SqlSugar ORM, whose package SqlSugarCore no registry here serves: only the
// members this project calls. Each entity type is a table of a SQLite file (Microsoft.Data.Sqlite),
// made on first use from its scalar properties; queries read the table and filter in memory.
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.Data.Sqlite;

namespace SqlSugar
{
    public class SqlSugarClient : ISqlSugarClient
    {
        private readonly SqliteConnection _connection;
        private SqliteTransaction _transaction;

        public SqlSugarClient(ConnectionConfig config)
        {
            _connection = new SqliteConnection(config.ConnectionString);
            _connection.Open();
        }

        public SugarQueryable<T> Queryable<T>() where T : class, new() => new SugarQueryable<T>(this);

        public SugarCommand Insertable<T>(T entity) where T : class, new() => Insertable(new List<T> { entity });

        public SugarCommand Insertable<T>(List<T> entities) where T : class, new() => new SugarCommand(() => entities.Sum(Insert));

        public SugarCommand Updateable<T>(T entity) where T : class, new() => Updateable(new List<T> { entity });

        public SugarCommand Updateable<T>(List<T> entities) where T : class, new() => new SugarCommand(() => entities.Sum(Update));

        public InsertNavProvider<T> InsertNav<T>(T root) where T : class, new() => new InsertNavProvider<T>(this, root);

        public void BeginTran() => _transaction = _connection.BeginTransaction();

        public void CommitTran()
        {
            _transaction?.Commit();
            _transaction = null;
        }

        public void RollbackTran()
        {
            _transaction?.Rollback();
            _transaction = null;
        }

        internal int Insert(object entity)
        {
            var type = entity.GetType();
            var identity = Column(type, x => x.IsIdentity);
            var columns = Columns(type).Where(x => x != identity).ToList();
            using var command = Command(type, $"INSERT INTO [{Table(type)}] ({string.Join(",", columns.Select(x => $"[{x.Name}]"))}) VALUES ({string.Join(",", columns.Select(x => "@" + x.Name))}); SELECT last_insert_rowid();", entity);
            var id = command.ExecuteScalar();
            // The new key is written back into the entity on every insert, including through
            // Insertable, whose ExecuteCommand in SqlSugar leaves the entity's identity unset.
            identity?.SetValue(entity, Convert.ChangeType(id, identity.PropertyType));
            return 1;
        }

        internal int Update(object entity)
        {
            var type = entity.GetType();
            var key = Column(type, x => x.IsPrimaryKey);
            using var command = Command(type, $"UPDATE [{Table(type)}] SET {string.Join(",", Columns(type).Where(x => x != key).Select(x => $"[{x.Name}]=@{x.Name}"))} WHERE [{key.Name}]=@{key.Name}", entity);
            return command.ExecuteNonQuery();
        }

        internal List<object> Read(Type type)
        {
            using var command = Command(type, $"SELECT * FROM [{Table(type)}] ORDER BY rowid");
            using var reader = command.ExecuteReader();
            var rows = new List<object>();
            while (reader.Read())
            {
                var row = Activator.CreateInstance(type);
                foreach (var column in Columns(type))
                {
                    var value = reader[column.Name];
                    if (value is not DBNull) column.SetValue(row, Convert.ChangeType(value, Nullable.GetUnderlyingType(column.PropertyType) ?? column.PropertyType, CultureInfo.InvariantCulture));
                }
                rows.Add(row);
            }
            return rows;
        }

        internal static PropertyInfo Column(Type type, Func<SugarColumn, bool> predicate) => type.GetProperties().FirstOrDefault(x => x.GetCustomAttribute<SugarColumn>() is SugarColumn column && predicate(column));

        /// <summary>
        /// The navigation list that the expression names, and the property of its items that holds
        /// the owner's key.
        /// </summary>
        internal static (PropertyInfo navigate, PropertyInfo foreignKey) Navigation(LambdaExpression expression)
        {
            var navigate = (PropertyInfo)((MemberExpression)expression.Body).Member;
            return (navigate, navigate.PropertyType.GetGenericArguments()[0].GetProperty(navigate.GetCustomAttribute<Navigate>().Name));
        }

        private static List<PropertyInfo> Columns(Type type) => type.GetProperties().Where(x => x.PropertyType.IsValueType || x.PropertyType == typeof(string)).ToList();

        private static string Table(Type type) => type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name;

        private SqliteCommand Command(Type type, string sql, object entity = null)
        {
            var identity = Column(type, x => x.IsIdentity);
            using (var create = _connection.CreateCommand())
            {
                create.Transaction = _transaction;
                // SqlSugar does not create a table when a query runs; its tables must already
                // exist or be made through CodeFirst.
                create.CommandText = $"CREATE TABLE IF NOT EXISTS [{Table(type)}] ({string.Join(",", Columns(type).Select(x => x == identity ? $"[{x.Name}] INTEGER PRIMARY KEY" : $"[{x.Name}]"))})";
                create.ExecuteNonQuery();
            }
            var command = _connection.CreateCommand();
            command.Transaction = _transaction;
            command.CommandText = sql;
            if (entity != null)
            {
                foreach (var column in Columns(type))
                {
                    command.Parameters.AddWithValue("@" + column.Name, column.GetValue(entity) ?? DBNull.Value);
                }
            }
            return command;
        }
    }
}
