/*
 * Login-only page service for the daily bill index report query page; it builds a data source from
 * the page parameters and loads the bill type list into Context.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;


namespace CarpaServer.Vch
{
	[NeedLogin]
    public class BillIndexDayReportCxService:PageService
    {
		
        public override void Initialize()
        {
            base.Initialize();
            this.Context["BillIndexDayReportCxDataSource"] = new BillIndexDayReportCxDataSource(base.PageParams);
            this.Context["billTypes"] = AppUtils.GetBillTypeList();
        }

    }
}
