/*
 * Page that passes the rows and cols request values through to its template context.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class SetCellRowColumns : Galbenia.Web.Script.Page
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both values are handed on as strings without parsing.
            Context["rows"] = RequestParams["rows"].ToString();
            Context["cols"] = RequestParams["cols"].ToString();
        }
    }
}
