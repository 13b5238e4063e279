using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A foreign key of a table.
    /// </summary>
    public class ForeignKeyConstraint
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<ForeignKeyColumn> Columns { get; set; } = new List<ForeignKeyColumn>();
    }
}
