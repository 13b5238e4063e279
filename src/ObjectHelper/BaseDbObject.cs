namespace ObjectHelper
{
    /// <summary>
    /// A database object that gets its own documentation page.
    /// </summary>
    public class BaseDbObject
    {
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
