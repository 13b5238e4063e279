/*
 * Holds a view's schema, its binding and SET option flags, and its columns for one documentation
 * page.
 */
using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A view.
    /// </summary>
    public class View : BaseDbObject
    {
        public string Schema { get; set; }
        public bool IsSchemaBound { get; set; }
        public bool WithCheckOption { get; set; }
        public bool UsesAnsiNull { get; set; }
        public bool UsesQuotedIdentifier { get; set; }
        /// <summary>
        /// Starts empty; its rows use the same cell layout as a table's columns.
        /// </summary>
        public List<Column> Columns { get; set; } = new List<Column>();
    }
}
