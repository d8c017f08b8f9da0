/*
 * Typed list of tool items that ToolBar uses for its full item list and for each left or right
 * group.
 */
namespace Galbenia.Web.Script.UI
{
	public sealed class ToolItemCollection : System.Collections.Generic.List<ToolItem>
	{
	}
}
