// Stand-in for the Java Lucene 5 analysis types that DocsSearcher calls (through IKVM, which is
// not served here); each hands the work on to Lucene.Net 4.8.
using Lucene.Net.Util;

namespace org.apache.lucene.analysis
{
    public class Analyzer
    {
        internal readonly Lucene.Net.Analysis.Analyzer net;

        internal Analyzer(Lucene.Net.Analysis.Analyzer p_net)
        {
            net = p_net;
        }
    }
}

namespace org.apache.lucene.analysis.util
{
    public class CharArraySet
    {
        internal readonly Lucene.Net.Analysis.Util.CharArraySet net;

        private CharArraySet(Lucene.Net.Analysis.Util.CharArraySet p_net)
        {
            net = p_net;
        }

        public static readonly CharArraySet EMPTY_SET = new CharArraySet(Lucene.Net.Analysis.Util.CharArraySet.Empty);
    }
}

namespace org.apache.lucene.analysis.standard
{
    using org.apache.lucene.analysis.util;

    public class StandardAnalyzer : Analyzer
    {
        public StandardAnalyzer(CharArraySet p_stopWords)
            : base(new Lucene.Net.Analysis.Standard.StandardAnalyzer(LuceneVersion.LUCENE_48, p_stopWords.net))
        {
        }
    }
}
