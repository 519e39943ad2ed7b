/*
 * Writes two small Lucene.Net indexes and an empty folder, opens all three with one DocsSearcher
 * and checks what its searches return: the search types, block joins, per-query hit counts, stored
 * fields read back, paging through GetResults, and the results for a searcher with no index and
 * for queries that do not parse. The documents are written in blocks of attachment children
 * followed by their mail parent, so the join tests can go from one side to the other. Each
 * expected list is sorted, so no assertion depends on hit order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Analysis.Util;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Util;
using LuceneJavaDllsTest;
using PrinoVex.ISearch;
using Xunit;

namespace Tests.LuceneJavaDllsTest
{
    /// Two small indexes written with Lucene.Net, and a folder that holds no index.
    public class IndexFolders : IDisposable
    {
        /// <summary>
        /// A fresh folder name under the temp folder, so separate runs never share indexes; Dispose
        /// deletes the whole tree.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public string First => Path.Combine(Root, "first");
        public string Second => Path.Combine(Root, "second");
        public string NoIndex => Path.Combine(Root, "empty");

        public IndexFolders()
        {
            // Created empty and never written, so it is a folder with no index in it.
            System.IO.Directory.CreateDirectory(NoIndex);
            // Two blocks, each an attachment (string DocId) followed by its mail (int DocId):
            // budget spreadsheet under budget meeting, and holiday photos under the fox mail.
            Write(First,
                new[] { Item("pstattachment", "quarterly budget spreadsheet", "a1.xls", "att-1"), Item("mail", "budget meeting tomorrow", "m1.eml", 101) },
                new[] { Item("pstattachment", "holiday photos", "a2.jpg", "att-2"), Item("mail", "holiday plans with the quick brown fox", "m2.eml", 102) });
            // A single fox mail; a mail whose DocId is a Version rather than a string or int; and
            // 150 one-document filler blocks with DocIds 1 to 150 for the paging test.
            Write(Second,
                new[] { Item("mail", "quick brown foxes jumping", "m3.eml", 103) },
                new[] { Item("mail", "stored version number", "v.eml", new Version(1, 2)) },
                Enumerable.Range(1, 150).Select(i => Item("mail", "filler number " + i, "f" + i + ".eml", i)).ToArray());
        }

        /// <summary>
        /// Content is analysed but not stored, so it can be searched but not read back; the other
        /// fields are stored as they are, and DocId holds the BinaryFormatter bytes of docId.
        /// EMLHashCode and MD5 are derived from the path, so m1.eml gives "E-m1.eml" and "M-m1.eml"
        /// and a test can check that they came from the same document.
        /// </summary>
        private static Document Item(string itemType, string content, string filePath, object docId)
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, docId);
            return new Document
            {
                new StringField("ItemType", itemType, Field.Store.YES),
                new TextField("Content", content, Field.Store.NO),
                new StoredField("DocId", stream.ToArray()),
                new StringField("FilePath", filePath, Field.Store.YES),
                new StringField("EMLHashCode", "E-" + filePath, Field.Store.YES),
                new StringField("MD5", "M-" + filePath, Field.Store.YES),
            };
        }

        /// Each block is written together, its children before its parent.
        private static void Write(string folder, params Document[][] blocks)
        {
            // No stop words are removed, so every word of Content, such as "with" or "the",
            // becomes a term.
            var config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new StandardAnalyzer(LuceneVersion.LUCENE_48, CharArraySet.Empty));
            using (var directory = FSDirectory.Open(folder))
            using (var writer = new IndexWriter(directory, config))
            {
                // AddDocuments keeps a block contiguous, which the block joins need to find each
                // child's parent.
                foreach (Document[] block in blocks)
                    writer.AddDocuments(block);
                writer.Commit();
            }
        }

        public void Dispose()
        {
            System.IO.Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// xUnit shares one IndexFolders across this class but builds a new instance, and so a new
    /// DocsSearcher, for each test, so results saved by one test's searches never reach another
    /// test's GetResults.
    /// </summary>
    public class DocsSearcherTests : IClassFixture<IndexFolders>
    {
        /// <summary>
        /// The stored fields asked for in each result; DocId is the binary field that becomes
        /// ItemID.
        /// </summary>
        private static readonly string[] Fields = { "DocId", "FilePath", "EMLHashCode", "MD5" };
        private readonly DocsSearcher searcher = new DocsSearcher();

        public DocsSearcherTests(IndexFolders folders)
        {
            // The empty folder sits between the two indexes, so the first test shows it is passed
            // over while both indexes are still searched.
            searcher.CreateIndexSearcherObject(new[] { folders.First, folders.NoIndex, folders.Second });
        }

        /// <summary>
        /// An empty ParentQuery means a search with no join.
        /// </summary>
        private static JavaLuceneSearchParams Params(JavaLuceneSearchType type, string childQuery, string parentQuery = "") => new JavaLuceneSearchParams
        {
            SearchType = type,
            ChildQuery = childQuery,
            ParentQuery = parentQuery,
            FieldList = Fields,
            Itemtype = ItemType.mail,
        };

        private static string[] Paths(SearchReturnTypeParams result) => result.Results.Select(r => r.FilePath).OrderBy(p => p).ToArray();

        [Fact]
        public void CreateIndexSearcherObject_SearchesEveryIndexAndSkipsTheOtherFolders()
        {
            // "quick" occurs only in m2.eml (first index) and m3.eml (second), so two hits prove
            // both indexes were searched together.
            var result = searcher.Search(Params(JavaLuceneSearchType.GENERALSEARCH, "Content:quick"));
            Assert.Equal(2, result.TotalHits);
            Assert.Equal(new[] { "m2.eml", "m3.eml" }, Paths(result));
        }

        [Fact]
        public void KeywordAndProximitySearch()
        {
            // a1.xls is an attachment yet is returned, so a keyword search is not narrowed to the
            // Itemtype of mail.
            Assert.Equal(new[] { "a1.xls", "m1.eml" }, Paths(searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "Content:budget"))));
            // With a slop of 1, "quick brown fox" matches but "quick brown foxes" does not; the
            // trailing wildcard in the second phrase lets fox* take in foxes, so m3.eml joins.
            Assert.Equal(new[] { "m2.eml" }, Paths(searcher.Search(Params(JavaLuceneSearchType.PROXIMITYSEARCH, "Content:\"quick fox\"~1"))));
            Assert.Equal(new[] { "m2.eml", "m3.eml" }, Paths(searcher.Search(Params(JavaLuceneSearchType.PROXIMITYSEARCH, "Content:\"quick fox*\"~1"))));
        }

        [Fact]
        public void KeywordSearch_ParentQueryJoinsToTheChildren()
        {
            // m1.eml is the only mail containing "meeting", and its child a1.xls is an attachment,
            // so only that child comes back; a2.jpg's parent lacks the word.
            var result = searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "ItemType:pstattachment", "Content:meeting"));
            Assert.Equal(new[] { "a1.xls" }, Paths(result));
        }

        [Fact]
        public void RegularExpressionSearch_MatchesWholeTerms()
        {
            // Patterns must match a whole term: fox.* takes fox and foxes, fox[a-z]+ needs at
            // least one more letter so only foxes, and ox matches no term in full, not even as
            // part of fox.
            Assert.Equal(new[] { "m2.eml", "m3.eml" }, Paths(searcher.Search(Params(JavaLuceneSearchType.REGULAREXPRESSIONSEARCH, "+(Content:fox.*)"))));
            Assert.Equal(new[] { "m3.eml" }, Paths(searcher.Search(Params(JavaLuceneSearchType.REGULAREXPRESSIONSEARCH, "+(Content:fox[a-z]+)"))));
            Assert.Equal(0, searcher.Search(Params(JavaLuceneSearchType.REGULAREXPRESSIONSEARCH, "+(Content:ox)")).TotalHits);
        }

        /// <summary>
        /// Each row leaves one document: the ItemType clause drops a2.jpg; the leading wildcard
        /// matches spreadsheet; meting is one edit from meeting; jump* reaches jumping.
        /// </summary>
        [Theory]
        [InlineData(JavaLuceneSearchType.GENERALSEARCH, "Content:holiday AND ItemType:mail", "m2.eml")]
        [InlineData(JavaLuceneSearchType.WILDCARDSEARCH, "Content:*readsh?et", "a1.xls")]
        [InlineData(JavaLuceneSearchType.FUZZYSEARCH, "Content:meting~", "m1.eml")]
        [InlineData(JavaLuceneSearchType.STEMSEARCH, "Content:jump*", "m3.eml")]
        public void GeneralWildcardFuzzyAndStemSearch(JavaLuceneSearchType type, string query, string expected)
        {
            Assert.Equal(new[] { expected }, Paths(searcher.Search(Params(type, query))));
        }

        [Fact]
        public void GeneralSearch_JoinsByJoinqueryType()
        {
            // The child query finds a1.xls and the to-parent join returns its parent m1.eml, which
            // also holds "budget".
            var toParent = Params(JavaLuceneSearchType.GENERALSEARCH, "Content:spreadsheet", "Content:budget");
            toParent.JoinqueryType = JoinQueryType.ToParentBlockJoinQuery;
            Assert.Equal(new[] { "m1.eml" }, Paths(searcher.Search(toParent)));

            // The parent query finds m2.eml and the to-child join returns its child a2.jpg, which
            // also holds "photos".
            var toChild = Params(JavaLuceneSearchType.GENERALSEARCH, "Content:photos", "Content:plans");
            toChild.JoinqueryType = JoinQueryType.ToChildBlockJoinQuery;
            Assert.Equal(new[] { "a2.jpg" }, Paths(searcher.Search(toChild)));
        }

        [Fact]
        public void GeneralSearch_CountsTheHitsOfEachQuery()
        {
            string separator = "SEPERATOR_MUlTIQUERYTOKEN";
            // The child query holds three queries joined by the separator, spelt exactly as given;
            // the third does not parse.
            var result = searcher.Search(Params(JavaLuceneSearchType.GENERALSEARCH, "Content:budget" + separator + "Content:filler" + separator + "Content:("));

            // TotalHits is 3, one per query, not the 152 documents matched.
            Assert.Equal(3, result.TotalHits);
            // The unparseable query gets its own entry with 0 hits instead of making the whole
            // search fail, unlike the single bad query in the last test.
            Assert.Equal(new[] { "Content:budget=2", "Content:filler=150", "Content:(=0" }, result.Results.Select(r => r.Query + "=" + r.HitCount));
        }

        [Fact]
        public void DocIdAndStoredFieldsAreReadBack()
        {
            // Only m1.eml contains "meeting"; its DocId comes back as the int 101, and both
            // derived fields come from the same document.
            var result = searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "Content:meeting")).Results.Single();
            Assert.Equal(101, result.ItemID);
            Assert.Equal("E-m1.eml", result.EMLHashCode);
            Assert.Equal("M-m1.eml", result.MD5);

            // An attachment's string DocId comes back as a string.
            var attachment = searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "Content:photos")).Results.Single();
            Assert.Equal("att-2", attachment.ItemID);

            // Only the Version-DocId mail contains "version"; its ItemID is null while FilePath is
            // still read.
            var otherType = searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "Content:version")).Results.Single();
            Assert.Null(otherType.ItemID);
            Assert.Equal("v.eml", otherType.FilePath);
        }

        [Fact]
        public void GetResults_PagesThroughTheSavedResults()
        {
            // Search reports all 150 hits but returns only the first 100; GetResults reads the
            // full set that the search saved.
            var search = searcher.Search(Params(JavaLuceneSearchType.GENERALSEARCH, "Content:filler"));
            Assert.Equal(150, search.TotalHits);
            Assert.Equal(100, search.Results.Count);

            // Without paging StartCount 1 gives all 150; with paging StartCount 101 gives entries
            // 101 to 150 and StartCount 1 gives the first 100.
            var all = searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.mail, StartCount = 1 });
            var secondPage = searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.mail, StartCount = 101, ConsiderPaging = true });
            var firstPage = searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.mail, StartCount = 1, ConsiderPaging = true });

            Assert.Equal(150, all.Count);
            Assert.Equal(50, secondPage.Count);
            Assert.Equal(100, firstPage.Count);
            Assert.Equal(all.Skip(100).Select(r => r.FilePath), secondPage.Select(r => r.FilePath));
            // No search of attachment results was saved, so this item type gives null.
            Assert.Null(searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.pstattachment }));
        }

        [Fact]
        public void GetResults_MergesMailAndAttachmentResults()
        {
            var mails = Params(JavaLuceneSearchType.GENERALSEARCH, "Content:holiday AND ItemType:mail");
            var attachments = Params(JavaLuceneSearchType.GENERALSEARCH, "Content:holiday AND ItemType:pstattachment");
            // ItemSubType makes this search save its results as attachment results.
            attachments.ItemSubType = ISearch.MessagingItemType.pstattachment;
            searcher.Search(mails);
            searcher.Search(attachments);

            // Asking for mail merges the saved mail results and then the attachment results,
            // m2.eml before a2.jpg.
            var merged = searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.mail, StartCount = 0 });
            Assert.Equal(new[] { "m2.eml", "a2.jpg" }, merged.Select(r => r.FilePath));
            // StartCount 2 starts at the second merged entry, so only a2.jpg remains; StartCount 0
            // above gave both.
            Assert.Equal(new[] { "a2.jpg" }, searcher.GetResults(new GetResultsParams { itemType = ISearch.MessagingItemType.mail, StartCount = 2 }).Select(r => r.FilePath));
        }

        [Fact]
        public void ErrorPaths_NoIndexOpenAndAQueryThatDoesNotParse()
        {
            // A searcher that never opened an index still returns a result object, with no hits
            // and null Results.
            var notOpened = new DocsSearcher().Search(Params(JavaLuceneSearchType.GENERALSEARCH, "Content:budget"));
            Assert.Equal(0, notOpened.TotalHits);
            Assert.Null(notOpened.Results);

            // A single query that fails to parse gives null instead of a result, for keyword and
            // general search alike.
            Assert.Null(searcher.Search(Params(JavaLuceneSearchType.KEYWORDSEARCH, "Content:(")));
            Assert.Null(searcher.Search(Params(JavaLuceneSearchType.GENERALSEARCH, "Content:\"open")));
        }
    }
}
