using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A user-defined table type.
    /// </summary>
    public class UserDefinedTableType : BaseDbObject
    {
        public string Schema { get; set; }
        public List<Column> Columns { get; set; } = new List<Column>();
    }
}
