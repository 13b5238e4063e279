using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// An index of a table or view.
    /// </summary>
    public class Index : BaseDbObject
    {
        /// <summary>
        /// The index type, such as CLUSTERED or NONCLUSTERED.
        /// </summary>
        public string Type { get; set; }

        public bool IsUnique { get; set; }
        public bool IsPrimary { get; set; }
        public bool IgnoreDupKey { get; set; }
        public int FillFactor { get; set; }
        public bool IsPadded { get; set; }
        public bool IsDisabled { get; set; }
        public bool AllowRowLocks { get; set; }
        public bool AllowPageLocks { get; set; }
        public List<IndexColumn> Columns { get; set; } = new List<IndexColumn>();
    }
}
