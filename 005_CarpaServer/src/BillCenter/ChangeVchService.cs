/*
 * Opens the bill conversion page, passing the source bill type id and name from the page
 * parameters to the view; both keys must be present and non-null.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    public class ChangeVchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "单据转换";
            Context["SourceVchTypeID"] = PageParams["SourceVchTypeID"].ToString();
            Context["SourceVchType"] = PageParams["SourceVchType"].ToString();
        }
    }
}
