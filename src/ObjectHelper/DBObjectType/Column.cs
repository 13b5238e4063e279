namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A column of a table, view, function result or table type.
    /// </summary>
    public class Column
    {
        public string Name { get; set; }

        /// <summary>
        /// A built-in type name or the name of a user-defined type.
        /// </summary>
        public string DataType { get; set; }

        public int Precision { get; set; }
        public int Length { get; set; }
        public bool IsNullable { get; set; }
        public bool IsComputed { get; set; }
        public string DefaultValue { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
    }
}
