/*
 * Contract for adding a labelled IWebControl to a layout group.
 */
namespace Galbenia.Web.Script.UI {
	public interface ILayoutGroup {
		void AddItem(string label, IWebControl control);
	}
}
