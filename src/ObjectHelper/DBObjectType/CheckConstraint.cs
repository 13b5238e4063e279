namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A check constraint of a table.
    /// </summary>
    public class CheckConstraint
    {
        public string Name { get; set; }
        public string Column { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
    }
}
