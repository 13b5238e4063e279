namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A column of an index or of a key constraint.
    /// </summary>
    public class IndexColumn
    {
        public string Name { get; set; }
        public int IndexColumnId { get; set; }
        public bool IsIncluded { get; set; }
        public bool IsDescendingKey { get; set; }
    }
}
