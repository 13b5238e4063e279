using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A unique constraint of a table.
    /// </summary>
    public class UniqueConstraint
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<IndexColumn> Columns { get; set; } = new List<IndexColumn>();
    }
}
