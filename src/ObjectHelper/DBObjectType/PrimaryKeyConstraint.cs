using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// The primary key of a table.
    /// </summary>
    public class PrimaryKeyConstraint
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<IndexColumn> Columns { get; set; } = new List<IndexColumn>();
    }
}
