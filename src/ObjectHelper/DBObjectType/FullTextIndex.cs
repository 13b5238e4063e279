using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// The full-text index of a table.
    /// </summary>
    public class FullTextIndex : BaseDbObject
    {
        public string ParentObjectName { get; set; }
        public string Schema { get; set; }
        public string KeyIndex { get; set; }

        /// <summary>
        /// The name of the catalog that holds the index.
        /// </summary>
        public string FullTextCatalog { get; set; }

        public string ChangeTrackingState { get; set; }
        public string StopList { get; set; }
        public List<FullTextIndexColumn> Columns { get; set; } = new List<FullTextIndexColumn>();
    }
}
