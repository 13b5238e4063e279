using System;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A default object, bound to columns or alias types.
    /// </summary>
    public class Default : BaseDbObject
    {
        public string Schema { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifyDate { get; set; }
        public string Definition { get; set; }
    }
}
