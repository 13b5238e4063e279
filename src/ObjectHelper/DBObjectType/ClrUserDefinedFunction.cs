using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A function implemented by a method of a CLR assembly.
    /// </summary>
    public class ClrUserDefinedFunction : BaseDbObject
    {
        public string Schema { get; set; }
        public int AssemblyId { get; set; }
        public string AssemblyName { get; set; }
        public string AssemblyClass { get; set; }
        public string AssemblyMethod { get; set; }

        /// <summary>
        /// 0 for EXECUTE AS CALLER, negative for OWNER, 1 for SELF, any other id for ExecuteAsPrincipal.
        /// </summary>
        public int ExecuteAsPrincipalId { get; set; }

        public string ExecuteAsPrincipal { get; set; }
        public bool IsTableValued { get; set; }
        public string TableVariableName { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        /// <summary>
        /// The columns of a table-valued function's result.
        /// </summary>
        public List<Column> Columns { get; set; } = new List<Column>();
    }
}
