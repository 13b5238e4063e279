namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A user-defined type implemented by a class of a CLR assembly.
    /// </summary>
    public class UserDefinedType : BaseDbObject
    {
        public string Schema { get; set; }
        public int AssemblyId { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyClass { get; set; }
    }
}
