/*
 * Holds a user table's schema, dates, SET option flags, columns and constraint lists, which its
 * documentation page prints as property rows and as one table per list.
 */
using System;
using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A user table.
    /// </summary>
    public class Table : BaseDbObject
    {
        public string Schema { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        public bool QuotedIdentifierStatus { get; set; }
        public bool AnsiNullsStatus { get; set; }
        public List<Column> Columns { get; set; } = new List<Column>();
        /// <summary>
        /// Each constraint list starts empty, so a table without that kind of constraint can be
        /// documented without setting it.
        /// </summary>
        public List<CheckConstraint> CheckConstraints { get; set; } = new List<CheckConstraint>();
        public List<DefaultConstraint> DefaultConstraints { get; set; } = new List<DefaultConstraint>();
        public List<ForeignKeyConstraint> ForeignKeys { get; set; } = new List<ForeignKeyConstraint>();
        public List<UniqueConstraint> UniqueConstraints { get; set; } = new List<UniqueConstraint>();
        /// <summary>
        /// A list even though the example adds a single key; each entry prints as one row listing
        /// its column names, each followed by a comma.
        /// </summary>
        public List<PrimaryKeyConstraint> PrimaryKeyConstraint { get; set; } = new List<PrimaryKeyConstraint>();
    }
}
