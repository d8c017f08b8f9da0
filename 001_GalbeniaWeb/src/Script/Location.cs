using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// Where a tag stands in its script: the file, the line and column, and the element.
    /// </summary>
    [Serializable]
    public sealed class Location
    {
        private readonly string filename;
        private readonly int line;
        private readonly int column;
        private readonly string elementName;

        public Location(string filename, int line, int column, string elementName)
        {
            this.filename = filename;
            this.line = line;
            this.column = column;
            this.elementName = elementName;
        }

        public string Filename { get { return filename; } }
        public int Line { get { return line; } }
        public int Column { get { return column; } }
        public string ElementName { get { return elementName; } }

        /// <summary>
        /// " 文件：x.gaml" — only the file, for messages that already say the line.
        /// </summary>
        public string FileInfo
        {
            get { return String.IsNullOrEmpty(filename) ? String.Empty : " 文件：" + filename; }
        }

        /// <summary>
        /// "&lt;Grid&gt; 行 12 列 5 文件：x.gaml".
        /// </summary>
        public string ElementInfo
        {
            get { return String.Format("<{0}> 行 {1} 列 {2}{3}", elementName, line, column, FileInfo); }
        }

        public override string ToString()
        {
            return ElementInfo;
        }
    }

    /// <summary>
    /// A tag that wants to know where it stands in its script.
    /// </summary>
    public interface ILocationAware
    {
        void SetLocation(Location location);
    }

    /// <summary>
    /// An object whose named values script expressions read ("Session.userID").
    /// </summary>
    public interface IPropertyGetter
    {
        object GetValue(string name);
    }

    /// <summary>
    /// A node of a tree view's data: its children, and what the client gets for it.
    /// </summary>
    public interface ITreeNode
    {
        TreeNodeCollection ChildNodes { get; }

        object GetScriptData();
    }

    public enum FloatPosition
    {
        None,
        Left,
        Right
    }
}
