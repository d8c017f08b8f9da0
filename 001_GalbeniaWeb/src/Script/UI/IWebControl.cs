/*
 * Control contract that renders the control's tag and exposes label settings, client ID, access
 * key, visibility and location. Visible is the only settable member.
 */
using System.Web.UI;

namespace Galbenia.Web.Script.UI {
	public interface IWebControl {
		void RenderTag(HtmlTextWriter writer);
		bool ShowLabel { get;}
		string ClientID { get;}
		char AccessKey { get;}
		bool Visible { get; set;}
		Location Location { get;}
		string OnLabelClick { get;}
		string LabelHint { get;}
	}
}
