/*
 * A tree of nodes, each holding a numeric ID, a text and a list of child nodes;
 * LimitNodeCollection is a plain List of LimitNode used for those children.
 */
using System.Collections.Generic;

namespace Galbenia.Windows.Framework
{
    public sealed class LimitNodeCollection : List<LimitNode>
    {

    }

    public sealed class LimitNode
    {
        ulong m_ID;
        string m_Text;
        /// <summary>
        /// Each node creates its own child list and it has no setter, so children are added to the
        /// existing collection.
        /// </summary>
        LimitNodeCollection childNodes = new LimitNodeCollection();

        public ulong ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public LimitNodeCollection ChildNodes
        {
            get { return childNodes; }
        }
    }
}
