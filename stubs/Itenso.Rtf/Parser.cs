// Stand-in for the parsing part of the Itenso RTF library (not served by NuGet), written from
// MailManipulator's calls only: it reads an RTF string into a tree of groups, control words and
// text, and can log the parse events to a file.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Itenso.Rtf
{
    /// <summary>
    /// Receives the events of a parse.
    /// </summary>
    public interface IRtfParserListener
    {
        void ParseBegin();
        void GroupBegin();
        void TagFound(string p_name, int? p_value);
        void TextFound(string p_text);
        void GroupEnd();
        void ParseEnd();
    }

    /// <summary>
    /// A control word such as \pict or \fs24.
    /// </summary>
    public class RtfTag
    {
        public string Name;
        public int? Value;
    }

    /// <summary>
    /// A group: its items are tags (RtfTag), text (string) and nested groups, in document order.
    /// </summary>
    public interface IRtfGroup
    {
        List<object> Contents { get; }
    }

    internal class RtfGroup : IRtfGroup
    {
        public List<object> Contents { get; } = new List<object>();
    }
}

namespace Itenso.Rtf.Support
{
    public class RtfSource
    {
        internal readonly string Text;

        public RtfSource(string p_text)
        {
            Text = p_text ?? string.Empty;
        }
    }
}

namespace Itenso.Rtf.Parser
{
    using Itenso.Rtf.Support;

    public class RtfParser
    {
        private readonly List<IRtfParserListener> m_listeners;

        public RtfParser(IRtfParserListener[] p_listeners)
        {
            m_listeners = new List<IRtfParserListener>(p_listeners);
        }

        /// <summary>
        /// When set, parsing stops where the first (root) group closes.
        /// </summary>
        public bool IgnoreContentAfterRootGroup { get; set; }

        public void AddParserListener(IRtfParserListener p_listener)
        {
            m_listeners.Add(p_listener);
        }

        public void Parse(RtfSource p_source)
        {
            string text = p_source.Text;
            StringBuilder pending = new StringBuilder();
            int depth = 0;
            m_listeners.ForEach(l => l.ParseBegin());
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '{' || c == '}' || c == '\\')
                {
                    if (c == '\\' && i + 1 < text.Length && "\\{}".IndexOf(text[i + 1]) >= 0)
                    {
                        pending.Append(text[++i]);
                        continue;
                    }
                    if (c == '\\' && i + 3 < text.Length && text[i + 1] == '\'')
                    {
                        pending.Append((char)System.Convert.ToByte(text.Substring(i + 2, 2), 16));
                        i += 3;
                        continue;
                    }
                    Flush(pending);
                    if (c == '{')
                    {
                        depth++;
                        m_listeners.ForEach(l => l.GroupBegin());
                    }
                    else if (c == '}')
                    {
                        m_listeners.ForEach(l => l.GroupEnd());
                        if (--depth == 0 && IgnoreContentAfterRootGroup)
                            break;
                    }
                    else
                    {
                        i = ReadTag(text, i + 1);
                    }
                }
                else if (c != '\r' && c != '\n')
                {
                    pending.Append(c);
                }
            }
            Flush(pending);
            m_listeners.ForEach(l => l.ParseEnd());
        }

        /// Reads the control word that starts at p_start and returns the index of its last character.
        private int ReadTag(string p_text, int p_start)
        {
            int i = p_start;
            while (i < p_text.Length && char.IsLetter(p_text[i])) i++;
            if (i == p_start && i < p_text.Length) i++; // a control symbol such as \* or \~
            string name = p_text.Substring(p_start, i - p_start);
            int numberStart = i;
            if (i < p_text.Length && p_text[i] == '-') i++;
            while (i < p_text.Length && char.IsDigit(p_text[i])) i++;
            int? value = null;
            if (i > numberStart && int.TryParse(p_text.Substring(numberStart, i - numberStart), out int number))
                value = number;
            m_listeners.ForEach(l => l.TagFound(name, value));
            // One space ends the control word and is not part of the text.
            return i < p_text.Length && p_text[i] == ' ' ? i : i - 1;
        }

        private void Flush(StringBuilder p_pending)
        {
            if (p_pending.Length == 0) return;
            string text = p_pending.ToString();
            p_pending.Clear();
            m_listeners.ForEach(l => l.TextFound(text));
        }
    }

    /// <summary>
    /// Builds the group tree of the parsed document.
    /// </summary>
    public class RtfParserListenerStructureBuilder : IRtfParserListener
    {
        private readonly Stack<RtfGroup> m_open = new Stack<RtfGroup>();

        public IRtfGroup StructureRoot { get; private set; }

        public void ParseBegin()
        {
            m_open.Clear();
            StructureRoot = null;
        }

        public void GroupBegin()
        {
            RtfGroup group = new RtfGroup();
            if (m_open.Count > 0)
                m_open.Peek().Contents.Add(group);
            else if (StructureRoot == null)
                StructureRoot = group;
            m_open.Push(group);
        }

        public void TagFound(string p_name, int? p_value)
        {
            if (m_open.Count > 0)
                m_open.Peek().Contents.Add(new RtfTag { Name = p_name, Value = p_value });
        }

        public void TextFound(string p_text)
        {
            if (m_open.Count > 0)
                m_open.Peek().Contents.Add(p_text);
        }

        public void GroupEnd()
        {
            if (m_open.Count > 0)
                m_open.Pop();
        }

        public void ParseEnd()
        {
        }
    }

    /// <summary>
    /// Writes every parse event to a file, one line each.
    /// </summary>
    public class RtfParserListenerFileLogger : IRtfParserListener
    {
        private readonly string m_fileName;
        private StreamWriter m_writer;

        public RtfParserListenerFileLogger(string p_fileName)
        {
            m_fileName = p_fileName;
        }

        public void ParseBegin()
        {
            m_writer = new StreamWriter(m_fileName, false);
            m_writer.WriteLine("parse begin");
        }

        public void GroupBegin() => m_writer.WriteLine("group begin");

        public void TagFound(string p_name, int? p_value) => m_writer.WriteLine("tag " + p_name + p_value);

        public void TextFound(string p_text) => m_writer.WriteLine("text " + p_text);

        public void GroupEnd() => m_writer.WriteLine("group end");

        public void ParseEnd()
        {
            m_writer.WriteLine("parse end");
            m_writer.Dispose();
        }
    }
}
