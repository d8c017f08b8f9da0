/*
 * Internal hook that receives a tag together with the HtmlTextWriter that the tag renders to.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
namespace Galbenia.Web.Script.Internal
{
	internal interface IScriptInterceptor
	{
		void DoTag(HtmlTextWriter writer, ITag tag);
	}
}
