namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A trigger implemented by a method of a CLR assembly.
    /// </summary>
    public class ClrTrigger : Trigger
    {
        public int AssemblyId { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyClass { get; set; }
        public string AssemblyMethod { get; set; }
    }
}
