/*
 * Runs Lucene searches over one or more on-disk indexes and turns matching documents into Result
 * objects that carry a DocId, file path, EML hash and MD5. CreateIndexSearcherObject must run
 * first: it merges the readable index paths into one MultiReader and sets the shared indexSearcher
 * that every search method reads. Search routes each JavaLuceneSearchParams by SearchType to a
 * keyword, regular-expression or general search. These parse the query text, optionally as a join
 * across parent and child document blocks, and hand it to doPagingSearch. doPagingSearch returns
 * the first page and stores the full hit list in a dictionary keyed by MainItemType and
 * ItemSubType, from which GetResults serves later pages, merging mail and attachment hits when
 * more than one sub type was stored. Failures are logged through SearcherEngineConstant.ObjLogger
 * and swallowed, so callers see null, an empty list or a zero count instead of an exception.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.IO;
using log4net;
using org.apache.lucene.analysis;
using org.apache.lucene.analysis.standard;
using org.apache.lucene.analysis.util;
using org.apache.lucene.document;
using org.apache.lucene.index;
using org.apache.lucene.queryparser.classic;
using org.apache.lucene.queryparser.complexPhrase;
using org.apache.lucene.sandbox.queries.regex;
using org.apache.lucene.search;
using org.apache.lucene.search.join;
using org.apache.lucene.store;

using PrinoVex.ISearch;

using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
#endregion Namespaces

namespace LuceneJavaDllsTest
{
    #region Class_DocsSearcher

    public class DocsSearcher
    {
        #region variables

        private static string Class_Name = "DocsSearcher";
        public string Case_Filepath = "";
        /// <summary>
        /// Prefixed, with no separator, to the method name and exception text in every log message
        /// written by this class.
        /// </summary>
        private string m_ClassName = "DocsSearcher";
        /// <summary>
        /// Page size: doPagingSearch, GetResults and GetAttachmentResults stop after this many hits
        /// when paging is on, so one page holds at most 100 results.
        /// </summary>
        private int m_hitsPerPage = 100;
        /// <summary>
        /// Saved hit lists for paging, keyed first by MainItemType and then by ItemSubType, and a
        /// newer search with the same pair replaces the older entry. GetResults treats an outer
        /// entry that holds more than one inner entry as a combined mail-plus-attachment result
        /// set.
        /// </summary>
        private Dictionary<ISearch.MessagingItemType, Dictionary<ISearch.MessagingItemType, SearchPageingDataStructure>> m_SearchDataStructures_JavaLucene = new Dictionary<ISearch.MessagingItemType, Dictionary<ISearch.MessagingItemType, SearchPageingDataStructure>>();

        /// <summary>
        /// Set only by CreateIndexSearcherObject and read by every search method; until it is set,
        /// searches end in a logged exception rather than in results.
        /// </summary>
        private IndexSearcher indexSearcher;
        /// <summary>
        /// This field and parser are rewritten by GeneralSearch on each call; the other search
        /// methods build their own local analyzer and parser instead.
        /// </summary>
        private Analyzer analyzer;
        private QueryParser parser;

        #endregion variables

        #region SearchFunctions

        #region Search_Types

        /// <summary>
        /// To Search any Keyword list in the given index
        /// </summary>
        /// <param name="p_JLuceneSearchParams">Search parameters</param>
        /// <returns>returns the search results</returns>
        public SearchReturnTypeParams Search(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            string sMethodName = "Search";
            SearchReturnTypeParams sSearchReturnTypeParams = null;
            try
            {
                // Keyword and proximity searches go to the complex-phrase parser, and general,
                // wildcard, fuzzy and stem searches share the classic parser, whose syntax handles
                // wildcard and fuzzy operators. A SearchType that is not listed leaves the result
                // null.
                switch (p_JLuceneSearchParams.SearchType)
                {
                    case JavaLuceneSearchType.KEYWORDSEARCH:
                    case JavaLuceneSearchType.PROXIMITYSEARCH:
                        sSearchReturnTypeParams = SearchKeyword(p_JLuceneSearchParams);
                        break;
                    case JavaLuceneSearchType.REGULAREXPRESSIONSEARCH:
                        sSearchReturnTypeParams = RegularExpressionSearch(p_JLuceneSearchParams);
                        break;
                    case JavaLuceneSearchType.GENERALSEARCH:
                    case JavaLuceneSearchType.WILDCARDSEARCH:
                    case JavaLuceneSearchType.FUZZYSEARCH:
                    case JavaLuceneSearchType.STEMSEARCH:
                        sSearchReturnTypeParams = GeneralSearch(p_JLuceneSearchParams);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception that escapes the chosen search is logged here and the method
                // returns null.
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {
            }
            return sSearchReturnTypeParams;
        }

        /// <summary>
        /// To Search the given Keyword in the given index
        /// </summary>
        /// <param name="p_JLuceneSearchParams">Search parameters</param>
        /// <returns></returns>
        public SearchReturnTypeParams SearchKeyword(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            Analyzer sStandardAnalyzer = null;
            ComplexPhraseQueryParser queryParser = null;
            Query sQuery = null;

            SearchReturnTypeParams sSearchReturnTypeParams = null;
            string sLuceneResults = "";
            string sMethodName = "SearchKeyword";
            try
            {
                // An empty stop-word set means no words are dropped during analysis, so short
                // common words stay searchable. ComplexPhraseQueryParser also accepts wildcard and
                // fuzzy terms inside quoted phrases.
                sStandardAnalyzer = new StandardAnalyzer(CharArraySet.EMPTY_SET);
                queryParser = new ComplexPhraseQueryParser("", sStandardAnalyzer);
                // Allows a wildcard at the start of a term, such as *report, which the parser
                // otherwise rejects.
                queryParser.setAllowLeadingWildcard(true);

                // With a parent query the search becomes a block join that returns child documents
                // whose parent matches, whatever JoinqueryType says; only GeneralSearch honours
                // that setting.
                if (!string.IsNullOrEmpty(p_JLuceneSearchParams.ParentQuery))
                {
                    sQuery = GetFinalQuery(p_JLuceneSearchParams);
                }
                else
                {
                    sQuery = queryParser.parse(p_JLuceneSearchParams.ChildQuery);
                }

                // The query's text form serves only as a guard: a query that prints as blank after
                // trimming returns null before any search runs.
                sLuceneResults = sQuery.toString() != null ? sQuery.toString() : "lucene";

                if (sLuceneResults == null || sLuceneResults.Length == -1)
                {
                    return null;
                }
                else
                {
                    sLuceneResults = sLuceneResults.Trim();
                    if (sLuceneResults.Length == 0)
                    {
                        return null;
                    }
                }
                //doing search
                sSearchReturnTypeParams = doPagingSearch(indexSearcher, sQuery, p_JLuceneSearchParams);
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {
            }
            return sSearchReturnTypeParams;
        }

        #region CreateIndexSearcher

        /// <summary>
        /// Builds the shared indexSearcher over all given index directories in two passes. The
        /// first opens and closes each path only to count the ones that hold a readable index, so
        /// the reader array can be sized exactly, and the second opens them again and keeps those
        /// readers open for the searcher. Paths that fail are logged and skipped, and a null array
        /// gives an empty reader array.
        /// </summary>
        public void CreateIndexSearcherObject(string[] indexPaths)
        {
            int iValidPath = 0;
            MultiReader sMultiReader = null;
            string sMethodName = "GetIndexSearcherObject";

            try
            {
                if (indexPaths != null)
                {
                    foreach (string sCurrentIndexPath in indexPaths)
                    {
                        FSDirectory sDirectory = null;
                        try
                        {
                            // Directory and reader are closed straight away, because this pass
                            // only tests that the path holds an index that DirectoryReader can
                            // open.
                            sDirectory = FSDirectory.open(java.nio.file.Paths.get(sCurrentIndexPath, new string[0]));
                            IndexReader sIndexReader = DirectoryReader.open(sDirectory);
                            iValidPath++;
                            sIndexReader.close();
                        }
                        catch (Exception ex)
                        {
                            SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + sCurrentIndexPath + ex.Message + ex.StackTrace);
                        }
                        finally
                        {
                            if (sDirectory != null)
                            {
                                sDirectory.close();
                            }
                        }
                    }
                }

                // Sized from the first pass; the counter is then reset so that it becomes the
                // write index for the second pass.
                IndexReader[] IndexReaders = new IndexReader[iValidPath];
                iValidPath = 0;

                if (indexPaths != null)
                {
                    foreach (string sCurrentIndexPath in indexPaths)
                    {
                        try
                        {
                            // These readers are not closed here, because the MultiReader and the
                            // searcher built from it read through them in later searches.
                            IndexReaders[iValidPath] = DirectoryReader.open
                                                       (FSDirectory.open
                                                       (java.nio.file.Paths.get
                                                       (sCurrentIndexPath, new string[0])));
                            iValidPath++;
                        }
                        catch (Exception ex)
                        {
                            SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + sCurrentIndexPath + ex.Message + ex.StackTrace);
                        }
                    }
                }

                if (IndexReaders != null)
                {
                    // MultiReader presents the separate indexes as one, so a single search covers
                    // all of them and document numbers span every index.
                    sMultiReader = new MultiReader(IndexReaders);
                }

                if (sMultiReader != null)
                {
                    indexSearcher = new IndexSearcher(sMultiReader);
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
        }

        #endregion CreateIndexSearcher

        #region QueryCreation

        /// <summary>
        /// To get Query for Child to Parent Search
        /// </summary>
        /// <returns></returns>
        private Query GetFinalQuery_Parent(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            Query sChildQuery = null;
            Query sParentQuery = null;
            Analyzer sStandardAnalyzer = null;
            QueryParser parser = null;
            BooleanQuery sFinalQuery = null;
            string sMethodName = "GetFinalQuery_Parent";

            try
            {
                sStandardAnalyzer = new StandardAnalyzer(CharArraySet.EMPTY_SET);
                parser = new QueryParser("", sStandardAnalyzer);
                parser.setAllowLeadingWildcard(true);

                // Parent documents are told apart from children by an ItemType term that holds the
                // enum name of Itemtype, for example mail for ItemType.mail. The block join needs
                // this filter to find each child's parent within its block.
                TermQuery typeQuery = new TermQuery(new Term("ItemType", p_JLuceneSearchParams.Itemtype.ToString()));
                // Wrapped in a caching bit-set filter, which is the form the block-join queries
                // take as their parent marker.
                BitDocIdSetFilter parentsFilter = new BitDocIdSetCachingWrapperFilter(new QueryWrapperFilter(typeQuery));

                sChildQuery = parser.parse(p_JLuceneSearchParams.ChildQuery.ToString());
                sParentQuery = parser.parse(p_JLuceneSearchParams.ParentQuery.ToString());


                // Maps each child that matches ChildQuery to its parent document, and
                // ScoreMode.None means parents get no score from their children. This relies on
                // each parent and its children being indexed together as one block with the parent
                // last, as Lucene block joins require.
                ToParentBlockJoinQuery toParentBlockJoinQuery = new ToParentBlockJoinQuery(sChildQuery, parentsFilter, ScoreMode.None);

                // Both clauses are required, so the results are parent documents that match
                // ParentQuery themselves and have at least one child matching ChildQuery. On any
                // failure the method returns null.
                sFinalQuery = new BooleanQuery();
                sFinalQuery.add(sParentQuery, BooleanClause.Occur.MUST);
                sFinalQuery.add(toParentBlockJoinQuery, BooleanClause.Occur.MUST);
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }
            return sFinalQuery;
        }

        /// <summary>
        /// To get Query for Parent Child Search
        /// </summary>
        /// <returns></returns>
        private Query GetFinalQuery(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            Query sChildQuery = null;
            Query sParentQuery = null;
            Analyzer sStandardAnalyzer = null;
            QueryParser parser = null;
            BooleanQuery sFinalQuery = null;
            string sMethodName = "GetFinalQuery";

            try
            {
                sStandardAnalyzer = new StandardAnalyzer(CharArraySet.EMPTY_SET);
                parser = new QueryParser("", sStandardAnalyzer);
                parser.setAllowLeadingWildcard(true);

                TermQuery typeQuery = new TermQuery(new Term("ItemType", p_JLuceneSearchParams.Itemtype.ToString()));
                BitDocIdSetFilter parentsFilter = new BitDocIdSetCachingWrapperFilter(new QueryWrapperFilter(typeQuery));

                sChildQuery = parser.parse(p_JLuceneSearchParams.ChildQuery.ToString());
                sParentQuery = parser.parse(p_JLuceneSearchParams.ParentQuery.ToString());

                // Maps each parent that matches ParentQuery down to the child documents in its
                // block.
                ToChildBlockJoinQuery toChildBlockJoinQuery = new ToChildBlockJoinQuery(sParentQuery, parentsFilter);

                // Requiring both clauses yields child documents that match ChildQuery and whose
                // parent matches ParentQuery; if parsing fails the method returns null.
                sFinalQuery = new BooleanQuery();
                sFinalQuery.add(sChildQuery, BooleanClause.Occur.MUST);
                sFinalQuery.add(toChildBlockJoinQuery, BooleanClause.Occur.MUST);
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }
            return sFinalQuery;
        }

        #endregion QueryCreation

        /// <summary>
        /// To Search the given regular expression in the given index
        /// </summary>
        /// <param name="p_JLuceneSearchParams">Search parameters</param>
        /// <returns></returns>
        public SearchReturnTypeParams RegularExpressionSearch(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            string sMethodName = "RegularExpressionSearch";
            string[] sRegularExp = null;
            SearchReturnTypeParams sSearchReturnTypeParams = null;

            try
            {
                // ChildQuery is expected as a field and a pattern joined by the first colon,
                // wrapped in two leading characters and one trailing one. For example
                // (+Body:inv.*) splits into (+Body and inv.*), and trimming gives the field Body
                // and the pattern inv.*. Colons after the first stay in the pattern, and input
                // with no colon throws, is logged and returns null.
                sRegularExp = p_JLuceneSearchParams.ChildQuery.Split(new[] { ':' }, 2);
                sRegularExp[0] = sRegularExp[0].Substring(2, sRegularExp[0].Length - 2);
                sRegularExp[1] = sRegularExp[1].Substring(0, sRegularExp[1].Length - 1);

                // The pattern is matched against the indexed terms of that field rather than the
                // raw text, so it sees tokens as the analyzer produced them.
                RegexQuery sRegexQuery =
                new RegexQuery(new Term(sRegularExp[0], sRegularExp[1]));
                // Pattern syntax is that of java.util.regex.
                sRegexQuery.setRegexImplementation(new JavaUtilRegexCapabilities());

                string sLuceneResults = sRegexQuery.toString() != null ? sRegexQuery.toString() : "lucene";

                if (sLuceneResults == null || sLuceneResults.Length == -1)
                {
                    return null;
                }
                else
                {
                    sLuceneResults = sLuceneResults.Trim();
                    if (sLuceneResults.Length == 0)
                    {
                        return null;
                    }
                }

                sSearchReturnTypeParams = doPagingSearch(indexSearcher, sRegexQuery, p_JLuceneSearchParams);
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }
            return sSearchReturnTypeParams;

        }

        /// <summary>
        /// To Search the given Keyword in the given index
        /// </summary>
        /// <param name="p_JLuceneSearchParams">Search parameters</param>
        /// <returns></returns>
        public SearchReturnTypeParams GeneralSearch(JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            Query sLuceneQuery = null;
            string sMethodName = "GeneralSearch";
            bool bIsMultiQuery = false;
            SearchReturnTypeParams sSearchReturnTypeParams = null;

            try
            {
                // Stored in the shared analyzer and parser fields, replacing whatever an earlier
                // call left there.
                analyzer = new StandardAnalyzer(CharArraySet.EMPTY_SET);
                parser = new QueryParser("", analyzer);
                parser.setAllowLeadingWildcard(true);

                // The separator constant is used as a regular-expression pattern, and it contains
                // no special characters, so it splits on its literal text. For example, text A,
                // the separator, then text B gives two subqueries, A and B.
                String[] ChildQuerySplittedArray = Regex.Split(p_JLuceneSearchParams.ChildQuery, SearcherEngineConstant.SEPERATOR_MUlTIQUERYTOKEN);
                if (ChildQuerySplittedArray.Length > 1)
                {
                    bIsMultiQuery = true;
                }

                // With several subqueries, the hits are only counted and not fetched: each
                // subquery gets one Result holding its text and hit count. TotalHits is then the
                // number of subqueries rather than of hits, and nothing is saved for GetResults.
                if (bIsMultiQuery)
                {
                    int iHits = 0;
                    List<PrinoVex.ISearch.ISearch.Result> sResults = new List<PrinoVex.ISearch.ISearch.Result>();
                    PrinoVex.ISearch.ISearch.Result sResult = null;

                    foreach (string sCurrChildQuery in ChildQuerySplittedArray)
                    {
                        try
                        {
                            // Reset before parsing, so a subquery that fails to parse or search is
                            // reported with a count of 0 instead of the previous subquery's count.
                            iHits = 0;
                            sLuceneQuery = parser.parse(sCurrChildQuery);
                            iHits = doPagingSearch_CountOnly(indexSearcher, sLuceneQuery);
                        }
                        catch (Exception ex)
                        {
                            SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
                        }
                        sResult = new PrinoVex.ISearch.ISearch.Result();
                        sResult.Query = sCurrChildQuery;
                        sResult.HitCount = iHits.ToString();
                        sResults.Add(sResult);

                    }

                    sSearchReturnTypeParams = new SearchReturnTypeParams();
                    sSearchReturnTypeParams.Results = sResults;
                    sSearchReturnTypeParams.TotalHits = sResults.Count;
                }
                else
                {

                    // A parent query turns the search into a block join: ToParentBlockJoinQuery
                    // returns parent documents and ToChildBlockJoinQuery returns child documents.
                    if (!string.IsNullOrEmpty(p_JLuceneSearchParams.ParentQuery))
                    {
                        switch (p_JLuceneSearchParams.JoinqueryType)
                        {
                            case JoinQueryType.ToParentBlockJoinQuery:
                                sLuceneQuery = GetFinalQuery_Parent(p_JLuceneSearchParams);
                                break;
                            case JoinQueryType.ToChildBlockJoinQuery:
                                sLuceneQuery = GetFinalQuery(p_JLuceneSearchParams);
                                break;
                        }
                    }
                    else
                    {
                        sLuceneQuery = parser.parse(p_JLuceneSearchParams.ChildQuery);
                    }

                    // Same blank-query guard as in SearchKeyword.
                    string sLuceneResults = sLuceneQuery.toString() != null ? sLuceneQuery.toString() : "lucene";

                    if (sLuceneResults == null || sLuceneResults.Length == -1)
                    {
                        return null;
                    }
                    else
                    {
                        sLuceneResults = sLuceneResults.Trim();
                        if (sLuceneResults.Length == 0)
                        {
                            return null;
                        }
                    }

                    sSearchReturnTypeParams = doPagingSearch(indexSearcher, sLuceneQuery, p_JLuceneSearchParams);
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }
            return sSearchReturnTypeParams;
        }

        #endregion Search_Types

        #region SearchHelper

        /// <summary>
        /// To run the search, save the results for paging and get the first page
        /// </summary>
        /// <param name="searcher"></param>
        /// <param name="query"></param>
        /// <param name="p_JLuceneSearchParams"></param>
        public SearchReturnTypeParams doPagingSearch
        (IndexSearcher searcher, Query query, JavaLuceneSearchParams p_JLuceneSearchParams)
        {
            TopDocs results = null;
            int iCollectionLimit = 1000000000;
            ScoreDoc[] hits = null;
            string sMethodName = "doPagingSearch";
            List<PrinoVex.ISearch.ISearch.Result> sSearchResults = null;
            PrinoVex.ISearch.ISearch.Result sSearchResult = null;
            SearchReturnTypeParams sSearchReturnTypeParams = null;
            int iHitCount = 0;

            try
            {
                // The hits returned here are stored whole by SaveSearchDataStructure, so later
                // pages are read from this TopDocs without searching again.
                results = searcher.search(query, (5 * iCollectionLimit));

                hits = results.scoreDocs;
                // totalHits counts every match, so TotalHits can exceed the number of Results when
                // paging cuts the list to one page.
                iHitCount = results.totalHits;

                // Saved before any Results are built, so even a search with no hits replaces the
                // stored entry for its item types.
                SaveSearchDataStructure(p_JLuceneSearchParams, results, searcher);

                // With no hits, Results stays null rather than becoming an empty list.
                if (iHitCount > 0)
                {
                    sSearchResults = new List<PrinoVex.ISearch.ISearch.Result>();

                    int iResultCount = 0;
                    foreach (ScoreDoc hit in hits)
                    {
                        try
                        {
                            // With paging on, only the first m_hitsPerPage hits become Results;
                            // with paging off, every returned hit does.
                            if (p_JLuceneSearchParams.IsPaging && iResultCount >= m_hitsPerPage)
                            {
                                break;
                            }
                            // Fields are read from the stored document, looked up by its internal
                            // document number.
                            Document doc = searcher.doc(hit.doc);
                            sSearchResult = new PrinoVex.ISearch.ISearch.Result();

                            // Only the four names checked below are copied, compared
                            // case-insensitively. Other names in FieldList are ignored, and a null
                            // or empty FieldList gives Results with no fields set.
                            if (p_JLuceneSearchParams.FieldList != null && p_JLuceneSearchParams.FieldList.Length > 0)
                            {
                                for (int iFieldList = 0; iFieldList < p_JLuceneSearchParams.FieldList.Length; iFieldList++)
                                {
                                    if (p_JLuceneSearchParams.FieldList[iFieldList].Equals("DocId", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // DocId is stored as a binary field that holds a
                                        // serialized .NET object, which ByteArrayToObject
                                        // restores; if that fails, ItemID stays null.
                                        sSearchResult.ItemID = ByteArrayToObject(doc.getBinaryValue(p_JLuceneSearchParams.FieldList[iFieldList]).bytes);
                                    }
                                    else if (p_JLuceneSearchParams.FieldList[iFieldList].Equals("FilePath", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.FilePath = doc.get(p_JLuceneSearchParams.FieldList[iFieldList]);
                                    }
                                    else if (p_JLuceneSearchParams.FieldList[iFieldList].Equals("EMLHashCode", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.EMLHashCode = doc.get(p_JLuceneSearchParams.FieldList[iFieldList]);
                                    }
                                    else if (p_JLuceneSearchParams.FieldList[iFieldList].Equals("MD5", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.MD5 = doc.get(p_JLuceneSearchParams.FieldList[iFieldList]);
                                    }
                                }
                            }

                            sSearchResults.Add(sSearchResult);
                        }
                        catch (Exception ex)
                        {
                            SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
                        }
                        // Counted even when the hit failed, so a failed hit still uses up one slot
                        // of the page.
                        iResultCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {
                // Built in finally so the caller always gets an object, with Results null and
                // TotalHits 0 when the search itself failed.
                sSearchReturnTypeParams = new SearchReturnTypeParams();
                sSearchReturnTypeParams.Results = sSearchResults;
                sSearchReturnTypeParams.TotalHits = iHitCount;
            }

            return sSearchReturnTypeParams;
        }

        /// <summary>
        /// Runs the query only for its total hit count, without reading documents or saving paging
        /// data. GeneralSearch uses it for multi-query counts, and it returns 0 when the search
        /// throws.
        /// </summary>
        public int doPagingSearch_CountOnly
        (IndexSearcher searcher, Query query)
        {
            TopDocs results = null;
            int iCollectionLimit = 1000000000;
            string sMethodName = "doPagingSearch_CountOnly";
            int iHitCount = 0;

            try
            {
                results = searcher.search(query, (5 * iCollectionLimit));
                iHitCount = results.totalHits;
            }
            catch (Exception ex)
            {
                iHitCount = 0;
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {
            }

            return iHitCount;
        }

        /// <summary>
        /// Restores the DocId object from the bytes of a binary stored field, using DocIdBinder to
        /// limit which types may be created. Returns null when the bytes cannot be deserialized or
        /// name a type the binder refuses.
        /// </summary>
        private object ByteArrayToObject(byte[] arrBytes)
        {
            object sBinObject = null;
            string sMethodName = "ByteArrayToObject";
            try
            {
                var memStream = new MemoryStream();
                var binForm = new BinaryFormatter();
                binForm.Binder = new DocIdBinder();
                memStream.Write(arrBytes, 0, arrBytes.Length);
                // Write leaves the position at the end of the stream, so it is rewound before
                // Deserialize reads it.
                memStream.Seek(0, SeekOrigin.Begin);
                sBinObject = binForm.Deserialize(memStream);
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            return sBinObject;
        }

        #endregion SearchHelper

        #region Pagination

        /// <summary>
        /// Serves a page from hits saved by an earlier doPagingSearch, reading the documents again
        /// through the searcher saved with them. StartCount is one-based: 101 becomes index 100
        /// and, with ConsiderPaging, up to 100 results follow from there, while 0 and 1 both start
        /// at the first hit. Returns null when nothing was saved for itemType.
        /// </summary>
        public List<PrinoVex.ISearch.ISearch.Result> GetResults
                                                    (GetResultsParams getResultsParams)
        {
            string sMethodName = "GetResults";

            SearchPageingDataStructure sSearchPageingDataStructure = null;
            ScoreDoc[] hits = null;
            PrinoVex.ISearch.ISearch.Result sSearchResult = null;
            List<PrinoVex.ISearch.ISearch.Result> sSearchResults = null;
            int iResultCount = 0;
            int iStartCount = 0;

            bool bIsAttachmentResults = false;
            try
            {
                iStartCount = getResultsParams.StartCount;
                // Send the request based on the ItemType
                if (m_SearchDataStructures_JavaLucene.ContainsKey(getResultsParams.itemType))
                {
                    // More than one saved sub type under this item type means mail and attachment
                    // hits were both stored, and GetAttachmentResults pages these as one list.
                    if (m_SearchDataStructures_JavaLucene[getResultsParams.itemType].Count > 1)
                    {
                        bIsAttachmentResults = true;
                    }

                    if (!bIsAttachmentResults)
                    {
                        // A single-type result set is looked up with itemType as both the outer
                        // and the inner key. It is found only when it was saved with MainItemType
                        // equal to ItemSubType; otherwise this empty list is returned.
                        sSearchResults = new List<PrinoVex.ISearch.ISearch.Result>();

                        //Start: To get the results.
                        if (m_SearchDataStructures_JavaLucene[getResultsParams.itemType].
                                 ContainsKey(getResultsParams.itemType))
                        {
                            sSearchPageingDataStructure
                                = m_SearchDataStructures_JavaLucene[getResultsParams.itemType][getResultsParams.itemType];

                            hits = sSearchPageingDataStructure.m_results.scoreDocs;

                            if (iStartCount > 0)
                            {
                                iStartCount--;
                            }

                            for (int i = iStartCount; i < hits.Length; i++)
                            {
                                try
                                {
                                    if (getResultsParams.ConsiderPaging && iResultCount >= m_hitsPerPage)
                                    {
                                        break;
                                    }
                                    Document doc = sSearchPageingDataStructure.m_searcher.doc(hits[i].doc);
                                    sSearchResult = new PrinoVex.ISearch.ISearch.Result();

                                    // Same field mapping as in doPagingSearch, but driven by the
                                    // FieldList saved with the search, not by the current request.
                                    if (sSearchPageingDataStructure.m_FieldList != null && sSearchPageingDataStructure.m_FieldList.Length > 0)
                                    {
                                        for (int iFieldList = 0; iFieldList < sSearchPageingDataStructure.m_FieldList.Length; iFieldList++)
                                        {
                                            if (sSearchPageingDataStructure.m_FieldList[iFieldList].Equals("DocId", StringComparison.OrdinalIgnoreCase))
                                            {
                                                sSearchResult.ItemID = ByteArrayToObject(doc.getBinaryValue(sSearchPageingDataStructure.m_FieldList[iFieldList]).bytes);
                                            }
                                            else if (sSearchPageingDataStructure.m_FieldList[iFieldList].Equals("FilePath", StringComparison.OrdinalIgnoreCase))
                                            {
                                                sSearchResult.FilePath = doc.get(sSearchPageingDataStructure.m_FieldList[iFieldList]);
                                            }
                                            else if (sSearchPageingDataStructure.m_FieldList[iFieldList].Equals("EMLHashCode", StringComparison.OrdinalIgnoreCase))
                                            {
                                                sSearchResult.EMLHashCode = doc.get(sSearchPageingDataStructure.m_FieldList[iFieldList]);
                                            }
                                            else if (sSearchPageingDataStructure.m_FieldList[iFieldList].Equals("MD5", StringComparison.OrdinalIgnoreCase))
                                            {
                                                sSearchResult.MD5 = doc.get(sSearchPageingDataStructure.m_FieldList[iFieldList]);
                                            }
                                        }
                                    }

                                    sSearchResults.Add(sSearchResult);
                                }
                                catch (Exception ex)
                                {
                                    SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
                                }
                                iResultCount++;
                            }
                        }

                        //End: To get the results.
                    }
                    else
                    {
                        sSearchResults = GetAttachmentResults(getResultsParams);
                    }
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }

            return sSearchResults;
        }

        /// <summary>
        /// Records a search's TopDocs, searcher and FieldList under MainItemType and then
        /// ItemSubType, creating the inner dictionary on first use. Any earlier entry for the same
        /// pair is replaced, so only the latest search per pair can be paged.
        /// </summary>
        private void SaveSearchDataStructure(
            JavaLuceneSearchParams p_JLuceneSearchParams,
            TopDocs p_results,
            IndexSearcher p_Searcher)
        {
            string sMethodName = "SaveSearchDataStructure";
            try
            {
                SearchPageingDataStructure sSearchPageingDataStructure
                    = new SearchPageingDataStructure(p_results, p_Searcher, p_JLuceneSearchParams.FieldList);

                if (!m_SearchDataStructures_JavaLucene.ContainsKey(p_JLuceneSearchParams.MainItemType))
                {
                    m_SearchDataStructures_JavaLucene.Add(p_JLuceneSearchParams.MainItemType,
                                                      new Dictionary<ISearch.MessagingItemType, SearchPageingDataStructure>());
                }
                if (!m_SearchDataStructures_JavaLucene[p_JLuceneSearchParams.MainItemType].ContainsKey(p_JLuceneSearchParams.ItemSubType))
                {
                    m_SearchDataStructures_JavaLucene[p_JLuceneSearchParams.MainItemType].Add(p_JLuceneSearchParams.ItemSubType, sSearchPageingDataStructure);
                }
                else
                {
                    m_SearchDataStructures_JavaLucene[p_JLuceneSearchParams.MainItemType][p_JLuceneSearchParams.ItemSubType] = sSearchPageingDataStructure;
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// To Get Attachment results
        /// </summary>
        /// <param name="getResultsParams"></param>
        /// <returns></returns>
        private List<PrinoVex.ISearch.ISearch.Result> GetAttachmentResults(GetResultsParams getResultsParams)
        {
            string sMethodName = "GetAttachmentResults";
            SearchPageingDataStructure sSearchPageingDataStructure_Mail = null;
            SearchPageingDataStructure sSearchPageingDataStructure_Attachment = null;
            ScoreDoc[] hits_Mail = null;
            ScoreDoc[] hits_Attachment = null;
            PrinoVex.ISearch.ISearch.Result sSearchResult = null;
            List<PrinoVex.ISearch.ISearch.Result> sSearchResults = null;
            int iResultCount = 0;
            int iStartCount = 0;
            int iEndCount = 0;
            Document doc = null;
            SearchPageingDataStructure sCurrSearchPageingDataStructure = null;

            try
            {
                iStartCount = getResultsParams.StartCount;
                sSearchResults = new List<PrinoVex.ISearch.ISearch.Result>();
                if (m_SearchDataStructures_JavaLucene.ContainsKey(getResultsParams.itemType))
                {
                    // Expects both a mail and a pstattachment entry under itemType; if either is
                    // missing, the indexer throws, the exception is logged and the empty list is
                    // returned.
                    sSearchPageingDataStructure_Mail = m_SearchDataStructures_JavaLucene[getResultsParams.itemType][ISearch.MessagingItemType.mail];
                    sSearchPageingDataStructure_Attachment = m_SearchDataStructures_JavaLucene[getResultsParams.itemType][ISearch.MessagingItemType.pstattachment];

                    hits_Mail = sSearchPageingDataStructure_Mail.m_results.scoreDocs;
                    hits_Attachment = sSearchPageingDataStructure_Attachment.m_results.scoreDocs;
                    // Mail hits come first and attachment hits follow as one continuous sequence.
                    // With 3 mail hits and 5 attachment hits, iEndCount is 8: positions 0 to 2
                    // read mail hits, and position 4 reads attachment hit 4 - 3 = 1.
                    iEndCount = hits_Mail.Length + hits_Attachment.Length;

                    // StartCount is one-based here as well, so 1 and 0 both start at the first
                    // mail hit.
                    if (iStartCount > 0)
                    {
                        iStartCount--;
                    }

                    for (int count = iStartCount; count < iEndCount; count++)
                    {
                        try
                        {
                            if (getResultsParams.ConsiderPaging && iResultCount >= m_hitsPerPage)
                            {
                                break;
                            }

                            if (count < hits_Mail.Length)
                            {
                                doc = sSearchPageingDataStructure_Mail.m_searcher.doc(hits_Mail[count].doc);
                                sCurrSearchPageingDataStructure = sSearchPageingDataStructure_Mail;
                            }
                            else
                            {
                                doc = sSearchPageingDataStructure_Attachment.m_searcher.doc(hits_Attachment[count - hits_Mail.Length].doc);
                                // Remembered so that the field list saved with the matching search
                                // is used for this hit.
                                sCurrSearchPageingDataStructure = sSearchPageingDataStructure_Attachment;
                            }

                            sSearchResult = new PrinoVex.ISearch.ISearch.Result();

                            if (sCurrSearchPageingDataStructure.m_FieldList != null && sCurrSearchPageingDataStructure.m_FieldList.Length > 0)
                            {
                                for (int iFieldList = 0; iFieldList < sCurrSearchPageingDataStructure.m_FieldList.Length; iFieldList++)
                                {
                                    if (sCurrSearchPageingDataStructure.m_FieldList[iFieldList].Equals("DocId", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.ItemID = ByteArrayToObject(doc.getBinaryValue(sCurrSearchPageingDataStructure.m_FieldList[iFieldList]).bytes);
                                    }
                                    else if (sCurrSearchPageingDataStructure.m_FieldList[iFieldList].Equals("FilePath", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.FilePath = doc.get(sCurrSearchPageingDataStructure.m_FieldList[iFieldList]);
                                    }
                                    else if (sCurrSearchPageingDataStructure.m_FieldList[iFieldList].Equals("EMLHashCode", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.EMLHashCode = doc.get(sCurrSearchPageingDataStructure.m_FieldList[iFieldList]);
                                    }
                                    else if (sCurrSearchPageingDataStructure.m_FieldList[iFieldList].Equals("MD5", StringComparison.OrdinalIgnoreCase))
                                    {
                                        sSearchResult.MD5 = doc.get(sCurrSearchPageingDataStructure.m_FieldList[iFieldList]);
                                    }
                                }
                            }

                            sSearchResults.Add(sSearchResult);
                        }
                        catch (Exception ex)
                        {
                            SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
                        }
                        // Counted even when the hit failed, as in doPagingSearch.
                        iResultCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                SearcherEngineConstant.ObjLogger.Error(m_ClassName + sMethodName + ex.Message + ex.StackTrace);
            }
            finally
            {

            }

            return sSearchResults;
        }

        #endregion Pagination

        #endregion SearchFunctions
    }

    /// <summary>
    /// Input for one search: query text, which stored fields to return, paging, the keys under
    /// which the hits are saved, and the search and join types.
    /// </summary>
    public class JavaLuceneSearchParams
    {
        public JavaLuceneSearchParams()
        {
        }

        /// <summary>
        /// The main query text. In join searches it selects the child documents, and in
        /// regular-expression searches it carries the field and the pattern in one string.
        /// </summary>
        public string ChildQuery = string.Empty;
        /// <summary>
        /// Non-empty only for block-join searches, where it selects the parent documents.
        /// </summary>
        public string ParentQuery = string.Empty;

        /// <summary>
        /// Stored fields to copy into each Result; only DocId, FilePath, EMLHashCode and MD5 are
        /// recognised.
        /// </summary>
        public string[] FieldList;
        /// <summary>
        /// When true, doPagingSearch builds only the first m_hitsPerPage Results.
        /// </summary>
        public bool IsPaging = true;

        /// <summary>
        /// Its enum name is the ItemType term that marks parent documents in join searches.
        /// </summary>
        public ItemType Itemtype;
        /// <summary>
        /// This and ItemSubType are the outer and inner keys under which the hits are saved for
        /// GetResults.
        /// </summary>
        public ISearch.MessagingItemType MainItemType;
        public ISearch.MessagingItemType ItemSubType;
        /// <summary>
        /// Read only by GeneralSearch; SearchKeyword always joins towards children.
        /// </summary>
        public JoinQueryType JoinqueryType;

        public JavaLuceneSearchType SearchType;
    }

    /// <summary>
    /// Search kinds that Search dispatches on: KEYWORDSEARCH and PROXIMITYSEARCH use the
    /// complex-phrase parser, REGULAREXPRESSIONSEARCH builds a RegexQuery, and the rest use the
    /// classic parser.
    /// </summary>
    public enum JavaLuceneSearchType
    {
        KEYWORDSEARCH,
        GENERALSEARCH,
        WILDCARDSEARCH,
        FUZZYSEARCH,
        STEMSEARCH,
        REGULAREXPRESSIONSEARCH,
        PROXIMITYSEARCH
    }

    /// <summary>
    /// Member names are matched as indexed ItemType terms, so renaming a member changes which
    /// parent documents a join finds.
    /// </summary>
    public enum ItemType
    {
        mail,
        calendar
    }

    /// <summary>
    /// Direction of a block join in GeneralSearch: towards parents returns parent documents, and
    /// towards children returns child documents.
    /// </summary>
    public enum JoinQueryType
    {
        ToParentBlockJoinQuery,
        ToChildBlockJoinQuery
    }

    #endregion Class_DocsSearcher

    #region Class_SearcherEngineConstant

    /// <summary>
    /// Shared logger and fixed strings for the search engine.
    /// </summary>
    internal class SearcherEngineConstant
    {
        #region Constants

        #region Logger

        /// <summary>
        /// The logger that every catch block in this file writes to.
        /// </summary>
        internal static ILog ObjLogger = log4net.LogManager.GetLogger("");

        #endregion Logger

        #region Tockenizers

        public static string SEPERATOR_ENDOFSTREAM = "STDIPSTREAMENDEOF";
        public static string SEPERATOR_TOKEN = "SEPERATOR_TOKEN";
        public static string SEPERATOR_SUBTOKEN = "SEPERATOR_SUBTOKEN";
        /// <summary>
        /// GeneralSearch passes this to Regex.Split as a pattern. It contains no regex
        /// metacharacters, so it matches its literal text, and any new value must keep that true.
        /// </summary>
        public static string SEPERATOR_MUlTIQUERYTOKEN = "SEPERATOR_MUlTIQUERYTOKEN";

        #endregion Tockenizers

        #region OperationResults

        public static string OPERATION_COMPLETED = "OPERATION_COMPLETED";

        #endregion OperationResults

        #region OperationTypes

        public static string OPERATION_KEYWORDSEARCH = "OPERATION_KEYWORDSEARCH";

        public static string OPERATION_SEARCH = "OPERATION_SEARCH";

        public static string OPERATION_REGULAREXPRESSIONSEARCH = "OPERATION_REGULAREXPRESSIONSEARCH";

        public static string OPERATION_PROXIMITYSEARCH = "OPERATION_PROXIMITYSEARCH";

        public static string OPERATION_GENERALSEARCH = "OPERATION_GENERALSEARCH";

        public static string OPERATION_WILDCARDSEARCH = "OPERATION_WILDCARDSEARCH";

        public static string OPERATION_STEMSEARCH = "OPERATION_STEMSEARCH";

        public static string OPERATION_FUZZYSEARCH = "OPERATION_FUZZYSEARCH";

        public static string OPERATION_TEST = "OPERATION_TEST";

        #endregion OperationTypes

        #endregion Constants
    }

    #endregion Class_SearcherEngineConstant

    #region Class_DataStructures

    #region Class_SearchPageingDataStructure

    /// <summary>
    /// Keeps one search's hits together with the searcher that produced them and the requested
    /// fields. A later page therefore reads documents through that same searcher, where the saved
    /// document numbers stay valid, even after CreateIndexSearcherObject has replaced
    /// indexSearcher.
    /// </summary>
    internal class SearchPageingDataStructure
    {
        internal TopDocs m_results;
        internal IndexSearcher m_searcher;
        internal string[] m_FieldList;

        public SearchPageingDataStructure(TopDocs p_results, IndexSearcher p_Searcher, string[] p_FieldList)
        {
            this.m_results = p_results;
            this.m_searcher = p_Searcher;
            this.m_FieldList = p_FieldList;
        }
    }

    #endregion Class_SearchPageingDataStructure

    #region Class_DocIdBinder

    /// <summary>
    /// Lets the stored DocId be read back only as a plain value (a number, text, a date or a Guid);
    /// any other type named in the index data is refused and never created.
    /// </summary>
    internal class DocIdBinder : SerializationBinder
    {
        /// <summary>
        /// The type is looked up by its full name in the core library only, and assemblyName is
        /// ignored. A refusal throws SerializationException, which ByteArrayToObject catches,
        /// leaving ItemID null.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type sType = typeof(object).Assembly.GetType(typeName);
            if (sType == null || !(sType.IsPrimitive || sType == typeof(string) || sType == typeof(decimal)
                                   || sType == typeof(DateTime) || sType == typeof(Guid)))
            {
                throw new SerializationException("DocId of type " + typeName + " is not read");
            }
            return sType;
        }
    }

    #endregion Class_DocIdBinder

    #endregion Class_DataStructures
}
