/*
 * Paged query for other in/out line data, available only after login. After the base setup,
 * Initialize names the pager data source and the Gp_Web_QueryOtherinOutline procedure, lists the
 * quantity and total columns to sum, and fills EtypeId from the page and OperatorId from the
 * logged-in user. The attached processor overrides DoAfterJoin with an empty body.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.OtherInOutBill
{
    [NeedLogin]
    public class OtherInOutlineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "OtherInOutlineDataSource";
            ProcedureName = "Gp_Web_QueryOtherinOutline";
            SummaryFields = "outqty,outtotal,inqty,intotal,differentialqty,differentialtotal";
            QueryParams["EtypeId"] = PageParams.GetValue<string>("etypeid").ToString().Equals("") == true ? "" : PageParams.GetValue<string>("etypeid").ToString();
            QueryParams["OperatorId"] = UserInfo.UserID;
            PagerDataProcessor = new OtherInOutlineXWDbPagerDataProcessor();
        }
    }

    [Serializable]
    public class OtherInOutlineXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {

        }

    }
}
