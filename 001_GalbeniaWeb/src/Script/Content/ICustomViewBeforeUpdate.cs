/*
 * Contract with a single BeforeUpdate hook that takes no arguments and returns nothing.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.Content {
	public interface ICustomViewBeforeUpdate {
		void BeforeUpdate();
	}
}
