namespace ObjectHelper
{
    /// <summary>
    /// One dependency row: the object ObjectId references the object ReferencedObjectId.
    /// Type and ReferencedType hold SQL Server type codes such as "U", "V", "P", "FN" or "TR".
    /// </summary>
    public class Dependency
    {
        public int ObjectId { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public int ReferencedObjectId { get; set; }
        public string ReferencedName { get; set; }
        public string ReferencedType { get; set; }
    }
}
