namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A column of a full-text index and the language it is indexed in.
    /// </summary>
    public class FullTextIndexColumn
    {
        public string ColumnName { get; set; }
        public int LanguageId { get; set; }
    }
}
