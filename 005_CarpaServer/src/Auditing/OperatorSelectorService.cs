/*
 * Prepares the operator selector page: it fills in missing selector parameters with defaults,
 * copies them into the page context and gives the full parameter set to
 * OperatorSelectorDataSource.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    public class OperatorSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // Each parameter is rewritten as a string, with "0" for an absent flag and "" for an
            // absent ID, so later reads never meet a missing key; containAdmin reaches only the
            // data source, not the context.
            PageParams["containAdmin"] = !PageParams.ContainsKey("containAdmin") ? "0" : PageParams["containAdmin"].ToString();
            PageParams["singleSelect"] = !PageParams.ContainsKey("singleSelect") ? "0" : PageParams["singleSelect"].ToString();
            PageParams["specialAuditorID"] = !PageParams.ContainsKey("specialAuditorID") ? "" : PageParams["specialAuditorID"].ToString();
            PageParams["auditorID"] = !PageParams.ContainsKey("auditorID") ? "" : PageParams["auditorID"].ToString();
            PageParams["otherLevelAuditorID"] = !PageParams.ContainsKey("otherLevelAuditorID") ? "" : PageParams["otherLevelAuditorID"].ToString();

            Context["singleSelect"] = PageParams["singleSelect"];
            Context["specialAuditorID"] = PageParams["specialAuditorID"];
            Context["auditorID"] = PageParams["auditorID"];
            Context["otherLevelAuditorID"] = PageParams["otherLevelAuditorID"];

            Context["OperatorSelectorTestDataSource"] = new OperatorSelectorDataSource(PageParams);
        }
    }
}
