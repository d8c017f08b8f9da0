/*
 * Tree control whose nodes come from nested node tags and an optional ITreeNode DataSource.
 * InitScript merges the data source into ChildNodes, then sends the flags, the icon URL, the whole
 * tree as nested lists and the event handler names to the client.
 */
using System.Web.UI;
using System;
using System.Collections;

namespace Galbenia.Web.Script.UI
{
	[ChildType(typeof(TreeNode), TypeName="TreeNode")]
	public class TreeView: WebControlEx, ITreeNode
	{
		const String cTreeView = "TreeView";

        private ITreeNode dataSource;

		private TreeNodeCollection childNodes = new TreeNodeCollection();
		private Boolean showRootNode;
        private Boolean showCheckBoxes;
        private String icon;
		private String onSelectionChanged;
		private String onTreeNodeClick;
		private String onGetNodeDisplayText;
        private String onTreeNodeDblClick;
        private String onTreeNodeCheckedChanged;

		protected override String GetCssClass()
		{
			return cTreeView;
		}

		protected override String GetScriptTypeName()
		{
			return cTreeView;
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);

			writer.WriteBeginDiv();		
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);

			writer.WriteEndTag();

			// Child node tags run after the div is closed and add themselves to ChildNodes.
			InvokeBody(writer);
		}

		protected override void InitScript()
		{
			base.InitScript();
            if (dataSource != null)
            {
                // With ShowRootNode set, the source itself becomes one top-level child and the
                // flag is reset to false before it is sent to the client. Otherwise the source's
                // children are copied in.
                if (showRootNode)
                {
                    childNodes.Add(dataSource);
                    showRootNode = false;
                }
                else
                {
                    foreach (ITreeNode item in dataSource.ChildNodes)
                    {
                        childNodes.Add(item);
                    }
                }
            }

			AddScriptProperty("showRootNode", showRootNode, false);
			AddScriptProperty("showCheckBoxes", showCheckBoxes, false);

			if(!String.IsNullOrEmpty(icon))
				AddScriptProperty("icon", Page.GetWebResourceUrl(icon));

            AddScriptProperty("dataSource", GetNodeScriptData(this));

			AddScriptEvent("selectionChanged", onSelectionChanged);
			AddScriptEvent("treeNodeClick", onTreeNodeClick);
            AddScriptEvent("treeNodeDblClick", onTreeNodeDblClick);
            AddScriptEvent("treeNodeCheckedChanged", onTreeNodeCheckedChanged);
			AddScriptEvent("getNodeDisplayText", onGetNodeDisplayText);		
		}

        /// <summary>
        /// Builds one list per node: the node's own data, if it is not null, followed by one nested
        /// list per child. Example: a view holding node A with child B gives [["A", ["B"]]].
        /// </summary>
        public static Object GetNodeScriptData(ITreeNode node)
        {
            ArrayList list = new ArrayList();
            Object data = node.GetScriptData();
            if (data != null)
            {
                list.Add(data);
            }
            foreach (ITreeNode c in node.ChildNodes)
            {
                list.Add(GetNodeScriptData(c));
            }
            return list;
        }

		public TreeNodeCollection ChildNodes
		{
			get { return childNodes; }
		}

		public object GetScriptData()
		{
			// Null keeps the view itself out of the payload, so the top list holds only child
			// entries.
			return null;
		}

		public Int32 Width
		{
			get { return Style.Width; }
            // Stores the given value minus 2, so setting 200 reads back as 198; Height works the
            // same way.
            set { Style.Width = value - 2; }
		}

		public Int32 Height
		{
			get { return Style.Height; }
            set { Style.Height = value - 2; }		
		}

        public ITreeNode DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }

        public Boolean ShowCheckBoxes
        {
            get { return showCheckBoxes; }
            set { showCheckBoxes = value; }
        }

		public Boolean ShowRootNode
		{
			get { return showRootNode; }
			set { showRootNode = value; }
		}

		public String OnSelectionChanged
		{
			get { return onSelectionChanged; }
			set { onSelectionChanged = value; }
		}

		public String OnTreeNodeClick
		{
			get { return onTreeNodeClick; }
			set { onTreeNodeClick = value; }
		}

        public String OnTreeNodeDblClick
        {
            get { return onTreeNodeDblClick; }
            set { onTreeNodeDblClick = value; }
        }

        public String OnTreeNodeCheckedChanged
        {
            get { return onTreeNodeCheckedChanged; }
            set { onTreeNodeCheckedChanged = value; }
        }

		public String OnGetNodeDisplayText
		{
			get { return onGetNodeDisplayText; }
			set { onGetNodeDisplayText = value; }
		}

		public String Icon
		{
			get { return icon; }
			set { icon = value;}
		}
	}
}
