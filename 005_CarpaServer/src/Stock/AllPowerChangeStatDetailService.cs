/*
 * Sets up the detail page: its title, the raw page parameters, a data source built from those
 * parameters, and two flags that depend on the user's rights.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using System.Web;
using System.Xml.Serialization;

namespace CarpaServer.Stock
{
    public class AllPowerChangeStatDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "全能进销存变动表--单一明细";
            Context["obj"] = PageParams;
            // The data source is given the same PageParams that are placed under "obj", so the
            // page and the query see the same filters.
            Context["AllPowerChangeStatDetailDataSource"] = new AllPowerChangeStatDetailDataSource(PageParams);

            Context["enablePrint"] = UserLimit.QNJXCBDB_DY;
            // An empty string when the user holds QNJXCBDB_CBCK. Otherwise the page receives
            // "****" as the replacement text.
            Context["ReplaceText"] = UserLimit.QNJXCBDB_CBCK ? "" : "****";
        }


    }
}
