namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A parameter of a procedure, function or aggregate.
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }

        /// <summary>
        /// A built-in type name or the name of a user-defined type.
        /// </summary>
        public string DataType { get; set; }

        public int Precision { get; set; }
        public bool IsOutput { get; set; }
        public bool IsReadOnly { get; set; }
        public string DefaultValue { get; set; }
        public string Description { get; set; }
    }
}
