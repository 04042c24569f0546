namespace SqlSugar
{
    /// <summary>
    /// Only two settings exist here; SqlSugar's ConnectionConfig has more, such as
    /// IsAutoCloseConnection.
    /// </summary>
    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
    }
}
