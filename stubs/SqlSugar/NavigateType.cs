namespace SqlSugar
{
    public enum NavigateType
    {
        /// <summary>
        /// Only OneToMany here; SqlSugar also has OneToOne and ManyToMany.
        /// </summary>
        OneToMany
    }
}
