/*
 * On initialization, copies Title, Id and Url from the query string into the page context. A
 * missing or empty Title or Id is replaced by a default, with __mainIFrame as the id. Url is
 * passed through as given and may be null.
 */
using Galbenia.Web.Script;

namespace Galbenia.Web.UI
{
    public class IFrame : Page
    {
        public override void Initialize()
        {
            base.Initialize();

            string title = Request.QueryString["Title"];
            if (string.IsNullOrEmpty(title))
            {
                title = "嵌入IFrame";
            }
            this.Context["Title"] = title;

            string id = Request.QueryString["Id"];
            if (string.IsNullOrEmpty(id))
            {
                id = "__mainIFrame";
            }
            this.Context["ID"] = id;
            this.Context["Url"] = Request.QueryString["Url"];
        }
    }
}
