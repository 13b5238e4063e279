namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A default constraint of a table column.
    /// </summary>
    public class DefaultConstraint
    {
        public string Name { get; set; }
        public string Column { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
    }
}
