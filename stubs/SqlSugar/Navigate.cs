namespace SqlSugar
{
    [AttributeUsage(AttributeTargets.Property)]
    public class Navigate : Attribute
    {
        public Navigate(NavigateType navigateType, string name)
        {
            NavigateType = navigateType;
            Name = name;
        }

        public NavigateType NavigateType { get; }

        /// <summary>
        /// The property of the child that holds the owner's key.
        /// </summary>
        public string Name { get; }
    }
}
