/*
 * Tree node that carries navigation values. GetScriptData replaces the base text-only payload with
 * a _ScriptNavTreeNode holding text, showPage, navUrl and target, and TreeView.GetNodeScriptData
 * puts that object first in this node's list.
 */
using System.Web.Script.Serialization;
using System.Web.UI;
using System;

namespace Galbenia.Web.Script.UI
{
    [ChildType(new Type[]{}, TypeName="TreeNode")]
	public class NavTreeNode: TreeNode
	{
		private String showPage;
		private String navUrl;
		private String target;

		public override Object GetScriptData()
		{
			return new _ScriptNavTreeNode(Text, showPage, navUrl, target);
		}

		public String ShowPage
		{
			get { return showPage;}
			set { showPage = value; }
		}

		public String NavUrl
		{
			get { return navUrl; }
			set { navUrl = value; }
		}

		public String Target
		{
			get { return target; }
			set { target = value; }
		}

		// Holds the node values as plain public fields for the client payload; the text field is
		// named _text.
		public class _ScriptNavTreeNode
		{
			public String _text;
			public String showPage;
			public String navUrl;
			public String target;
			public _ScriptNavTreeNode(String text, String showPage, String navUrl, String target)
			{
				this._text = text;
				this.showPage = showPage;
				this.navUrl = navUrl;
				this.target = target;
			}
		}
	}
}
