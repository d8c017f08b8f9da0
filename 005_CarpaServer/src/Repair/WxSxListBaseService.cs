/*
 * Pages a list through Web_WxSxListQuery. The page service registers the data source and sets
 * several display flags in the context. The source passes the page parameters with chvOperatorID
 * set to the current user, and qty is the only total.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data.SqlClient;
using System.Data;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxSxListBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["WxSxListDataSource"] = new WxSxListDataSource(this.PageParams);
            SetContext(this.PageParams);
        }

        private void SetContext(IHashObject PageParams)
        {         
            // chkPt decides visible and defaults to false when the parameter is missing.
            bool visible = PageParams.GetValue<bool>("chkPt", false);
            this.Context["visible"] = visible;
            // Fixed wide date bounds go into the context; the page parameters' dates are not used
            // here.
            this.Context["startdate"] = "1900-01-01";
            this.Context["enddate"] = "2100-01-01";

            // serialVisible is true only when both LIMIT_SERIAL_DEAL and CheckCanSerial are true.
            this.Context["serialVisible"] = Limit.LIMIT_SERIAL_DEAL && AppUtils.CheckCanSerial();
            // ifall is "1" only when PublicManBtyM is "00001" and PublicManBty2M is "00002"; any
            // other pair gives "0".
            this.Context["ifall"] = (UserInfo.PublicManBtyM == "00001" && UserInfo.PublicManBty2M == "00002") ? "1" : "0";
        }
    }

    [Serializable]
    public class WxSxListDataSource : XWDbPagerDataSource
    {
        public WxSxListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["chvOperatorID"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_WxSxListQuery", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
        }
    }


}
