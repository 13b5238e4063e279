using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// An aggregate implemented by a class of a CLR assembly.
    /// </summary>
    public class Aggregate : BaseDbObject
    {
        public string Schema { get; set; }
        public int AssemblyId { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyClass { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
