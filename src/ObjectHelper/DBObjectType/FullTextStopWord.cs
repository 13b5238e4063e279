namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A word of a full-text stop list, in one language.
    /// </summary>
    public class FullTextStopWord
    {
        public string StopWord { get; set; }
        public string Language { get; set; }
    }
}
