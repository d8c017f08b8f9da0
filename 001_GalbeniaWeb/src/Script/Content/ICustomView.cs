/*
 * Contract for views that write their body markup to an HtmlTextWriter.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.Content {
	public interface ICustomView {
		void RenderBody(HtmlTextWriter writer);
	}
}
