using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A function written in T-SQL.
    /// </summary>
    public class SqlUserDefinedFunction : BaseDbObject
    {
        public string Schema { get; set; }
        public bool IsDeterministic { get; set; }
        public bool IsTableValued { get; set; }
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        /// <summary>
        /// The columns of a table-valued function's result.
        /// </summary>
        public List<Column> Columns { get; set; } = new List<Column>();
    }
}
