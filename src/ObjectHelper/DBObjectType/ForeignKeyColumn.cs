namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// One column pair of a foreign key: the table's column and the column it references.
    /// </summary>
    public class ForeignKeyColumn
    {
        public string ParentColumnName { get; set; }
        public int ReferencedObjectId { get; set; }
        public string ReferencedObjectSchema { get; set; }
        public string ReferencedObjectName { get; set; }
        public string ReferenceColumnName { get; set; }
    }
}
