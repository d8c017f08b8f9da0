/*
 * ToolBar variant that declares ToolTextButton, ToolImage, ToolText and ToolSpacer as child types.
 * It returns null for the bar, handle and separator CSS classes and keeps "ToolBar" as its client
 * script type.
 */
using System.Web.UI;
using System;

namespace Galbenia.Web.Script.UI
{
	[ChildType(typeof(ToolTextButton), typeof(ToolImage), typeof(ToolText), typeof(ToolSpacer), TypeName = "CustomToolItem")]
	public class CustomToolBar : ToolBar
	{
		protected override String GetCssClass()
		{
			return null;
		}

		protected override String GetScriptTypeName()
		{
			return "ToolBar";
		}

		protected override String GetToolBarHandleCssClass()
		{
			return null;
		}

		protected override String GetToolSeperatorCssClass()
		{
			return null;
		}
	}	
}
