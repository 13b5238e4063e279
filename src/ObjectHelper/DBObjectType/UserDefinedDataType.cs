namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// An alias type based on a system type.
    /// </summary>
    public class UserDefinedDataType : BaseDbObject
    {
        public string Schema { get; set; }
        public string SystemType { get; set; }
        public int Length { get; set; }
        public bool IsNullable { get; set; }
    }
}
