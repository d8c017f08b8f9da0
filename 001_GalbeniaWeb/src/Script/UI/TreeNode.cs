/*
 * Tree node tag. DoTag requires Text, adds the node to the nearest ITreeNode ancestor's ChildNodes
 * and then runs its body, so nested node tags attach beneath it in declaration order. Its script
 * data is just its text.
 */
using System.Web.UI;
using System;

namespace Galbenia.Web.Script.UI
{
	[ChildType(new Type[]{}, TypeName="TreeNode")]
	public class TreeNode: Tag, ITreeNode
	{
		private string text;
		private TreeNodeCollection childNodes = new TreeNodeCollection();
		
		public override void DoTag(HtmlTextWriter writer)
		{
			// Only null fails this check; an empty string passes.
			if(text == null)
				throw new MissingAttributeException("Text");

			ITreeNode partentNode = (ITreeNode)FindAncestorWithType(typeof(ITreeNode));
			if(partentNode == null)
				throw new ScriptTagException("这个标签只能作为 ITreeNode 标签的子标签");				

			partentNode.ChildNodes.Add(this);

			InvokeBody(writer);
		}

		public TreeNodeCollection ChildNodes
		{
			get { return childNodes; }
		}

		public virtual object GetScriptData()
		{
			return text;
		}

		public String Text
		{
			get {return text; }
			set { text = value; }
		}
	}
}
