using System.Linq.Expressions;

namespace SqlSugar
{
    public class SugarQueryable<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<Func<T, bool>> _filters = new List<Func<T, bool>>();
        private readonly List<Action<List<T>>> _includes = new List<Action<List<T>>>();

        internal SugarQueryable(SqlSugarClient client)
        {
            _client = client;
        }

        public SugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            _filters.Add(expression.Compile());
            return this;
        }

        public SugarQueryable<T> Includes<TChild>(Expression<Func<T, List<TChild>>> expression) where TChild : class, new()
        {
            var (navigate, foreignKey) = SqlSugarClient.Navigation(expression);
            var key = SqlSugarClient.Column(typeof(T), x => x.IsPrimaryKey);
            _includes.Add(rows =>
            {
                var children = _client.Read(typeof(TChild)).Cast<TChild>().ToList();
                rows.ForEach(row => navigate.SetValue(row, children.Where(x => Equals(foreignKey.GetValue(x), key.GetValue(row))).ToList()));
            });
            return this;
        }

        /// <summary>
        /// Navigation lists are filled before the filters run, so a filter may look into them.
        /// </summary>
        public List<T> ToList()
        {
            // Reads every row and filters in memory, where SqlSugar turns Where into a SQL
            // condition.
            var rows = _client.Read(typeof(T)).Cast<T>().ToList();
            _includes.ForEach(x => x(rows));
            return rows.Where(x => _filters.All(filter => filter(x))).ToList();
        }

        public T First() => ToList().FirstOrDefault();
    }
}
