using System.Collections.Specialized;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A DML trigger on a table, or a DDL trigger on the database.
    /// </summary>
    public class Trigger : BaseDbObject
    {
        public string Schema { get; set; }

        /// <summary>
        /// The table's object id, or 0 for a database trigger.
        /// </summary>
        public int ParentObjectId { get; set; }

        public string ParentObjectSchema { get; set; }
        public string ParentObjectName { get; set; }
        public bool IsDatabaseTrigger { get; set; }
        public bool IsInsteadOf { get; set; }
        public bool IsNotForReplication { get; set; }
        public bool IsDisabled { get; set; }

        /// <summary>
        /// The events that fire the trigger, such as INSERT or CREATE_TABLE.
        /// </summary>
        public StringCollection Events { get; set; } = new StringCollection();
    }
}
