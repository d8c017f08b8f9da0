/*
 * Pager placements, and None, being zero, is the default for unset fields.
 */
namespace Galbenia.Web.Script.UI {
	public enum PagerPosition { None, Bottom, Top, TopAndBottom }
}
