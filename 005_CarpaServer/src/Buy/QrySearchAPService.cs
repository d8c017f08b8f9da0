/*
 * Sets up the payables query page. It copies page parameters into the context, using an empty
 * string or false as defaults, and builds an info object holding the branch, Filter and include
 * flag. It also sets the print permission and creates the data source from the raw page
 * parameters.
 */
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaClient.SysUtils;

namespace CarpaServer.Buy
{
    public class QrySearchAPService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["title"] = ("应付款查询");

            IHashObject obj = new HashObject();
            obj["ctypeid"] = base.PageParams.GetValue<string>("ctypeid", "");
            obj["cfullname"] = base.PageParams.GetValue<string>("cfullname", "");
            base.Context["btypeid"] = base.PageParams.GetValue<string>("btypeid", "");
            base.Context["bfullname"] = base.PageParams.GetValue<string>("bfullname", "");
            // Filter is copied only when it is supplied, so info may lack it. The data source is
            // built from PageParams, not from this object.
            if (base.PageParams.ContainsKey("Filter")) obj["Filter"] = base.PageParams["Filter"].ToString();
            
            obj["includeYF"] = base.PageParams.GetValue<bool>("includeYF", false);
            base.Context["info"] = obj;
            base.Context["includeYF"] = base.PageParams.GetValue<bool>("includeYF", false);
            base.Context["ctypeid"] = base.PageParams.GetValue<string>("ctypeid","");
            base.Context["cfullname"] = base.PageParams.GetValue<string>("cfullname", "");
            base.Context["enablePrint"] = UserLimit.YFKCX_DY;
            
            base.Context["QrySearchAPDataSource"] = new QrySearchAPDataSource(base.PageParams);
        }
    }
}
