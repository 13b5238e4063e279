/*
 * Holds a full-text stop list's owner and its words, each printed as a row of word and language.
 */
using System.Collections.Generic;

namespace ObjectHelper.DBObjectType
{
    /// <summary>
    /// A full-text stop list.
    /// </summary>
    public class FullTextStopList : BaseDbObject
    {
        public string Principal { get; set; }
        public List<FullTextStopWord> StopWords { get; set; } = new List<FullTextStopWord>();
    }
}
