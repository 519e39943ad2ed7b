using System;
using PreviewHandlers.Enums;

namespace PreviewHandlers
{
    /// <summary>
    /// A group of file types from XML/PreviewFileTypes.xml.
    /// </summary>
    public class FileTypeGroup
    {
        public string GroupName { get; set; }
        public GroupTypes GroupType { get; set; }
        public bool ShowInExplorer { get; set; }
        public string HeaderName { get; set; }
    }

    /// <summary>
    /// One file type: its extension as a search pattern ("*.txt") and the viewer control that shows it.
    /// </summary>
    public class FileType
    {
        public string Description { get; set; }
        public string SearchCriteria { get; set; }
        public Type PreviewType { get; set; }
        public FileTypeGroup Group { get; set; }
    }
}
