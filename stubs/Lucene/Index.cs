// Stand-in for the Java Lucene 5 index, store, document and java.nio.file types that DocsSearcher
// calls (through IKVM, which is not served here); each hands the work on to Lucene.Net 4.8.
using System;
using System.Linq;

namespace java.nio.file
{
    public class Path
    {
        internal readonly string value;

        internal Path(string p_value)
        {
            value = p_value;
        }
    }

    public static class Paths
    {
        public static Path get(string p_first, string[] p_more)
        {
            return new Path(System.IO.Path.Combine(new[] { p_first }.Concat(p_more).ToArray()));
        }
    }
}

namespace org.apache.lucene.store
{
    public class FSDirectory
    {
        internal readonly Lucene.Net.Store.FSDirectory net;

        private FSDirectory(Lucene.Net.Store.FSDirectory p_net)
        {
            net = p_net;
        }

        public static FSDirectory open(java.nio.file.Path p_path)
        {
            return new FSDirectory(Lucene.Net.Store.FSDirectory.Open(p_path.value));
        }

        public void close()
        {
            net.Dispose();
        }
    }
}

namespace org.apache.lucene.index
{
    using org.apache.lucene.store;

    public class Term
    {
        internal readonly Lucene.Net.Index.Term net;

        public Term(string p_field, string p_text)
        {
            net = new Lucene.Net.Index.Term(p_field, p_text);
        }
    }

    public class IndexReader
    {
        internal readonly Lucene.Net.Index.IndexReader net;

        internal IndexReader(Lucene.Net.Index.IndexReader p_net)
        {
            net = p_net;
        }

        public void close()
        {
            net.Dispose();
        }
    }

    public class DirectoryReader : IndexReader
    {
        private DirectoryReader(Lucene.Net.Index.DirectoryReader p_net) : base(p_net)
        {
        }

        /// <summary>
        /// Throws when the folder holds no index.
        /// </summary>
        public static DirectoryReader open(FSDirectory p_directory)
        {
            return new DirectoryReader(Lucene.Net.Index.DirectoryReader.Open(p_directory.net));
        }
    }

    public class MultiReader : IndexReader
    {
        public MultiReader(IndexReader[] p_readers)
            : base(new Lucene.Net.Index.MultiReader(p_readers.Select(r => r.net).ToArray()))
        {
        }
    }
}

namespace org.apache.lucene.util
{
    public class BytesRef
    {
        /// <summary>
        /// Unlike Lucene's BytesRef, whose bytes array may be shared and longer than the value,
        /// with the value starting at its offset, this stub copies exactly the value's bytes into a
        /// new array and keeps no offset or length, so bytes alone is the whole value.
        /// </summary>
        public readonly byte[] bytes;

        internal BytesRef(Lucene.Net.Util.BytesRef p_net)
        {
            bytes = new byte[p_net.Length];
            Array.Copy(p_net.Bytes, p_net.Offset, bytes, 0, p_net.Length);
        }
    }
}

namespace org.apache.lucene.document
{
    using org.apache.lucene.util;

    public class Document
    {
        private readonly Lucene.Net.Documents.Document net;

        internal Document(Lucene.Net.Documents.Document p_net)
        {
            net = p_net;
        }

        public string get(string p_name)
        {
            return net.Get(p_name);
        }

        /// <summary>
        /// Null when the document has no binary field of that name.
        /// </summary>
        public BytesRef getBinaryValue(string p_name)
        {
            Lucene.Net.Util.BytesRef value = net.GetBinaryValue(p_name);
            return value == null ? null : new BytesRef(value);
        }
    }
}
