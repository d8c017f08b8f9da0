/*
 * TreeView variant whose client script type is NavTreeView. After the base script properties, it
 * also sends DefaultTarget as the defaultTarget property.
 */
using System.Web.Script.Serialization;
using System.Web.UI;
using System;

namespace Galbenia.Web.Script.UI
{
	[ChildType(new Type[]{}, TypeName="TreeNode")]
	public class NavTreeView: TreeView
	{
		private String defaultTarget;
		protected override String GetScriptTypeName()
		{
			return "NavTreeView";
		}

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("defaultTarget", defaultTarget);
		}

		public String DefaultTarget
		{
			get { return defaultTarget; }
			set { defaultTarget = value; }
		}
	}
}
