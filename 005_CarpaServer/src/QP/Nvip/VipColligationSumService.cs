/*
 * Prepares the VIP summary page: it shows the chosen date range as text and binds the report data
 * source. startdate and enddate must be present, or ToString throws.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipColligationSumService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dateSelect"] = PageParams["startdate"].ToString() + " 至 " + PageParams["enddate"].ToString();
            Context["colligationDataSource"] = new VipColligationSumDataSource(PageParams);
        }
    }    
}
