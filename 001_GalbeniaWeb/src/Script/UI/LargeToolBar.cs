/*
 * ToolBar variant for large buttons and images. It replaces the bar, handle and separator CSS
 * classes and the client script type with "Large" names, and ToolBar's rendering reads these
 * through its virtual getters.
 */
using System;
using System.Web.UI;

namespace Galbenia.Web.Script.UI
{
	[ChildType(typeof(LargeToolButton), typeof(ToolImage), TypeName = "LargeToolItem")]
	public class LargeToolBar: ToolBar
	{
		protected override String GetCssClass()
		{
			String className = "LargeToolBar";
			return className;
		}

		protected override String GetScriptTypeName()
		{
			return "LargeToolBar";
		}

		protected override String GetToolBarHandleCssClass()
		{
			return "LargeToolBarHandle";
		}

		protected override String GetToolSeperatorCssClass()
		{
			return "LargeToolSeperator";
		}
	}
}
