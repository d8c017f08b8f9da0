/*
 * An in-memory tree node holding display text, an arbitrary data object and a list of children.
 * The AddChild overloads that take text create the child, append it and return it, so further
 * children can be added to it directly. GetScriptData hands out only the text and data, not the
 * children.
 */
namespace Galbenia.Web.Script
{
    public class TreeNodeData : ITreeNode
    {
        private string text;
        private object data;

        private TreeNodeCollection childNodes = new TreeNodeCollection();

        public TreeNodeCollection ChildNodes
        {
            get { return childNodes; }
        }

        public TreeNodeData()
        {
        }

        public TreeNodeData(string text)
        {
            this.text = text;
        }

        public TreeNodeData(string text, object data)
            : this(text)
        {
            this.data = data;
        }

        public void AddChild(ITreeNode childNode)
        {
            childNodes.Add(childNode);
        }

        public TreeNodeData AddChild(string text)
        {
            TreeNodeData node = new TreeNodeData(text);
            AddChild(node);
            return node;
        }

        public TreeNodeData AddChild(string text, object data)
        {
            TreeNodeData node = new TreeNodeData(text, data);
            AddChild(node);
            return node;
        }

        public virtual object GetScriptData()
        {
            // Reads the fields directly, so a subclass that overrides Text or Data must also
            // override this method to change what is sent.
            return new _ScriptTreeNodeData(text, data);
        }

        public virtual string Text
        {
            get { return text; }
            set { text = value; }
        }

        public virtual object Data
        {
            get { return data; }
            set { data = value; }
        }

        public class _ScriptTreeNodeData
        {
            public string _text;
            public object _data;

            public _ScriptTreeNodeData(string text, object data)
            {
                _text = text;
                _data = data;
            }
        }
    }
}
