namespace SqlSugar
{
    /// <summary>
    /// Declares only a small subset of SqlSugar's client members.
    /// </summary>
    public interface ISqlSugarClient
    {
        SugarQueryable<T> Queryable<T>() where T : class, new();
        SugarCommand Insertable<T>(T entity) where T : class, new();
        SugarCommand Insertable<T>(List<T> entities) where T : class, new();
        SugarCommand Updateable<T>(T entity) where T : class, new();
        SugarCommand Updateable<T>(List<T> entities) where T : class, new();
        InsertNavProvider<T> InsertNav<T>(T root) where T : class, new();
        void BeginTran();
        void CommitTran();
        void RollbackTran();
    }
}
