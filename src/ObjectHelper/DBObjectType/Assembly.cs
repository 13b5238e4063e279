namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A CLR assembly loaded into the database.
    /// </summary>
    public class Assembly : BaseDbObject
    {
        public string Filename { get; set; }
        public string PermissionSet { get; set; }
    }
}
