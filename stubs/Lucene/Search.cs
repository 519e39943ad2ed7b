// Stand-in for the Java Lucene 5 search, join, query-parser and sandbox types that DocsSearcher
// calls (through IKVM, which is not served here); each hands the work on to Lucene.Net 4.8.
// RegexQuery has no Lucene.Net counterpart: it is a multi-term query over the terms of its field
// that a .NET regular expression matches whole.
using System.Linq;
using System.Text.RegularExpressions;
using Lucene.Net.Util;
using org.apache.lucene.analysis;
using org.apache.lucene.index;

namespace org.apache.lucene.search
{
    using org.apache.lucene.document;

    public class Query
    {
        internal readonly Lucene.Net.Search.Query net;

        internal Query(Lucene.Net.Search.Query p_net)
        {
            net = p_net;
        }

        public string toString()
        {
            return net.ToString();
        }
    }

    public class TermQuery : Query
    {
        public TermQuery(Term p_term) : base(new Lucene.Net.Search.TermQuery(p_term.net))
        {
        }
    }

    public static class BooleanClause
    {
        public enum Occur
        {
            MUST
        }
    }

    public class BooleanQuery : Query
    {
        public BooleanQuery() : base(new Lucene.Net.Search.BooleanQuery())
        {
        }

        /// <summary>
        /// The occur argument is not read: every clause is added as MUST, whereas Lucene's
        /// BooleanQuery.add uses the occur it is given.
        /// </summary>
        public void add(Query p_query, BooleanClause.Occur p_occur)
        {
            ((Lucene.Net.Search.BooleanQuery)net).Add(p_query.net, Lucene.Net.Search.Occur.MUST);
        }
    }

    public class Filter
    {
        internal readonly Lucene.Net.Search.Filter net;

        internal Filter(Lucene.Net.Search.Filter p_net)
        {
            net = p_net;
        }
    }

    public class QueryWrapperFilter : Filter
    {
        public QueryWrapperFilter(Query p_query) : base(new Lucene.Net.Search.QueryWrapperFilter(p_query.net))
        {
        }
    }

    /// <summary>
    /// Holds only the document number; Lucene's ScoreDoc also carries the hit's score, which this
    /// stub drops when TopDocs copies the hits.
    /// </summary>
    public class ScoreDoc
    {
        public readonly int doc;

        internal ScoreDoc(int p_doc)
        {
            doc = p_doc;
        }
    }

    public class TopDocs
    {
        public readonly ScoreDoc[] scoreDocs;
        public readonly int totalHits;

        internal TopDocs(Lucene.Net.Search.TopDocs p_net)
        {
            scoreDocs = p_net.ScoreDocs.Select(d => new ScoreDoc(d.Doc)).ToArray();
            totalHits = p_net.TotalHits;
        }
    }

    public class IndexSearcher
    {
        private readonly Lucene.Net.Search.IndexSearcher net;

        public IndexSearcher(IndexReader p_reader)
        {
            net = new Lucene.Net.Search.IndexSearcher(p_reader.net);
        }

        public TopDocs search(Query p_query, int p_count)
        {
            return new TopDocs(net.Search(p_query.net, p_count));
        }

        public Document doc(int p_doc)
        {
            return new Document(net.Doc(p_doc));
        }
    }
}

namespace org.apache.lucene.search.join
{
    using org.apache.lucene.search;

    public enum ScoreMode
    {
        None
    }

    public class BitDocIdSetFilter : Filter
    {
        internal BitDocIdSetFilter(Lucene.Net.Search.Filter p_net) : base(p_net)
        {
        }
    }

    public class BitDocIdSetCachingWrapperFilter : BitDocIdSetFilter
    {
        public BitDocIdSetCachingWrapperFilter(Filter p_filter)
            : base(new Lucene.Net.Search.Join.FixedBitSetCachingWrapperFilter(p_filter.net))
        {
        }
    }

    public class ToParentBlockJoinQuery : Query
    {
        /// <summary>
        /// The score mode argument is not read and the Lucene.Net query always gets ScoreMode.None,
        /// whereas Lucene's join query scores by the mode it is given.
        /// </summary>
        public ToParentBlockJoinQuery(Query p_childQuery, BitDocIdSetFilter p_parentsFilter, ScoreMode p_scoreMode)
            : base(new Lucene.Net.Search.Join.ToParentBlockJoinQuery(p_childQuery.net, p_parentsFilter.net, Lucene.Net.Search.Join.ScoreMode.None))
        {
        }
    }

    public class ToChildBlockJoinQuery : Query
    {
        public ToChildBlockJoinQuery(Query p_parentQuery, BitDocIdSetFilter p_parentsFilter)
            : base(new Lucene.Net.Search.Join.ToChildBlockJoinQuery(p_parentQuery.net, p_parentsFilter.net, true))
        {
        }
    }
}

namespace org.apache.lucene.queryparser.classic
{
    using org.apache.lucene.search;

    public class QueryParser
    {
        private readonly Lucene.Net.QueryParsers.Classic.QueryParser net;

        public QueryParser(string p_field, Analyzer p_analyzer)
            : this(new Lucene.Net.QueryParsers.Classic.QueryParser(LuceneVersion.LUCENE_48, p_field, p_analyzer.net))
        {
        }

        protected QueryParser(Lucene.Net.QueryParsers.Classic.QueryParser p_net)
        {
            net = p_net;
        }

        public void setAllowLeadingWildcard(bool p_allow)
        {
            net.AllowLeadingWildcard = p_allow;
        }

        /// <summary>
        /// Throws a ParseException for a query it cannot read.
        /// </summary>
        public Query parse(string p_query)
        {
            return new Query(net.Parse(p_query));
        }
    }
}

namespace org.apache.lucene.queryparser.complexPhrase
{
    using org.apache.lucene.queryparser.classic;

    public class ComplexPhraseQueryParser : QueryParser
    {
        public ComplexPhraseQueryParser(string p_field, Analyzer p_analyzer)
            : base(new Lucene.Net.QueryParsers.ComplexPhrase.ComplexPhraseQueryParser(LuceneVersion.LUCENE_48, p_field, p_analyzer.net))
        {
        }
    }
}

namespace org.apache.lucene.sandbox.queries.regex
{
    using Lucene.Net.Index;
    using org.apache.lucene.search;
    using Term = org.apache.lucene.index.Term;

    /// <summary>
    /// The regular-expression flavour; .NET's here, whatever is set.
    /// </summary>
    public class JavaUtilRegexCapabilities
    {
    }

    public class RegexQuery : Query
    {
        public RegexQuery(Term p_term) : base(new NetRegexQuery(p_term.net))
        {
        }

        /// <summary>
        /// An empty body, so any capabilities passed in are dropped, whereas Lucene's RegexQuery
        /// uses the implementation set here to match terms.
        /// </summary>
        public void setRegexImplementation(JavaUtilRegexCapabilities p_capabilities)
        {
        }

        private class NetRegexQuery : Lucene.Net.Search.MultiTermQuery
        {
            private readonly string m_pattern;
            private readonly Regex m_regex;

            public NetRegexQuery(Lucene.Net.Index.Term p_term) : base(p_term.Field)
            {
                m_pattern = p_term.Text;
                m_regex = new Regex("^(?:" + m_pattern + ")$");
            }

            protected override TermsEnum GetTermsEnum(Terms p_terms, AttributeSource p_atts)
            {
                return new RegexTermsEnum(p_terms.GetEnumerator(), m_regex);
            }

            public override string ToString(string p_field)
            {
                return (Field == p_field ? string.Empty : Field + ":") + "/" + m_pattern + "/";
            }
        }

        private class RegexTermsEnum : FilteredTermsEnum
        {
            private readonly Regex m_regex;

            public RegexTermsEnum(TermsEnum p_terms, Regex p_regex) : base(p_terms, false)
            {
                m_regex = p_regex;
            }

            protected override AcceptStatus Accept(BytesRef p_term)
            {
                return m_regex.IsMatch(p_term.Utf8ToString()) ? AcceptStatus.YES : AcceptStatus.NO;
            }
        }
    }
}
