namespace SqlSugar
{
    public enum DbType
    {
        /// <summary>
        /// Only Sqlite here; SqlSugar's DbType also lists MySql, SqlServer and others.
        /// </summary>
        Sqlite
    }
}
