using System.Linq.Expressions;

namespace SqlSugar
{
    public class InsertNavProvider<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly T _root;
        private readonly List<Action> _children = new List<Action>();

        internal InsertNavProvider(SqlSugarClient client, T root)
        {
            _client = client;
            _root = root;
        }

        /// <summary>
        /// Only list navigations can be included here; SqlSugar's Include also accepts a single
        /// child object.
        /// </summary>
        public InsertNavProvider<T> Include<TChild>(Expression<Func<T, List<TChild>>> expression) where TChild : class, new()
        {
            var (navigate, foreignKey) = SqlSugarClient.Navigation(expression);
            var key = SqlSugarClient.Column(typeof(T), x => x.IsPrimaryKey);
            _children.Add(() => (navigate.GetValue(_root) as List<TChild>)?.ForEach(x =>
            {
                foreignKey.SetValue(x, key.GetValue(_root));
                _client.Insert(x);
            }));
            return this;
        }

        public bool ExecuteCommand()
        {
            _client.Insert(_root);
            _children.ForEach(x => x());
            return true;
        }
    }
}
