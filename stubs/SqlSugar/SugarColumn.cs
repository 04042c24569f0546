namespace SqlSugar
{
    /// <summary>
    /// Only two of SqlSugar's column options exist here; SqlSugar also has ColumnName and IsIgnore.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
    }
}
