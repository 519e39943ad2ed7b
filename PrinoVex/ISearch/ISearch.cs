using System.Collections.Generic;

namespace PrinoVex.ISearch
{
    public class ISearch
    {
        /// <summary>
        /// The kinds of item a search is made for; mail results and attachment results are merged.
        /// </summary>
        public enum MessagingItemType
        {
            mail,
            pstattachment
        }

        /// <summary>
        /// One hit: the fields read from its document, or a query with its hit count.
        /// </summary>
        public class Result
        {
            public object ItemID { get; set; }
            public string FilePath { get; set; }
            public string EMLHashCode { get; set; }
            public string MD5 { get; set; }
            public string Query { get; set; }
            public string HitCount { get; set; }
        }
    }

    public class SearchReturnTypeParams
    {
        public List<ISearch.Result> Results { get; set; }
        public int TotalHits { get; set; }
    }

    /// <summary>
    /// Which page of the saved results to read: StartCount is the first hit, counted from 1.
    /// </summary>
    public class GetResultsParams
    {
        public int StartCount { get; set; }
        public ISearch.MessagingItemType itemType { get; set; }
        public bool ConsiderPaging { get; set; }
    }
}
