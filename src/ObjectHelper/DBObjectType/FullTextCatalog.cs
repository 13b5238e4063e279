/*
 * Holds a full-text catalog's filegroup, owner, default flag and accent-sensitivity flag for its
 * documentation page.
 */
namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A full-text catalog.
    /// </summary>
    public class FullTextCatalog : BaseDbObject
    {
        public string FileGroup { get; set; }
        public string Principal { get; set; }
        public bool IsDefault { get; set; }
        public bool IsAccentSensitive { get; set; }
    }
}
