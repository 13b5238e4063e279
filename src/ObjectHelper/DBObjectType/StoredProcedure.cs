/*
 * Holds a stored procedure's schema, its execution and SET option flags, and its parameters for
 * one documentation page.
 */
using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A stored procedure.
    /// </summary>
    public class StoredProcedure : BaseDbObject
    {
        public string Schema { get; set; }
        public bool IsAutoExecuted { get; set; }
        public bool IsExecutionReplicated { get; set; }
        public bool IsReplicationSerializableOnly { get; set; }
        public bool UsesAnsiNull { get; set; }
        public bool UsesQuotedIdentifier { get; set; }
        /// <summary>
        /// Starts empty; each entry becomes one parameter row on the page.
        /// </summary>
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();
    }
}
