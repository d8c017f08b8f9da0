/*
 * Serves a paged report page. Initialize copies the requested date range into the page context and
 * hands the raw page parameters to VipCzDetailDataSourse. When the pager queries, that data source
 * runs the stored procedure Qp_Web_VipVelvaZoDetail. Two flags tell the page which product build
 * it runs under, and the data source names six result columns to total in the summary row.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipCzDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The date range is passed through unchanged, and the data source reads the same
            // startdate and enddate keys again when it queries.
            Context["startdate"] = PageParams["startdate"];
            Context["enddate"] = PageParams["enddate"];
            Context["VipCzCxDataSource"] = new VipCzDetailDataSourse(PageParams);
            // At most one of showQp and IsShowStype can be true, because both compare the same
            // AppUtils.productName against different values.
            Context["showQp"] = AppUtils.productName == "QP";//是否轮胎超市
            Context["IsShowStype"] = AppUtils.productName == "A8";
        }
    }

    [Serializable]
    public class VipCzDetailDataSourse : XWDbPagerDataSource
    {
        public VipCzDetailDataSourse(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter collection is kept as the query source, so filter values are read
            // when the pager queries rather than when the page is built.
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The operator is always the logged-in user, never a page value. Every other parameter
            // is bound by name from the page keys startdate, enddate, vipcardid, viptype and
            // stypeid.
            dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@StartDate", queryParams["startdate"]);
            dbHelper.AddParameter("@EndDate", queryParams["enddate"]);
            dbHelper.AddParameter("@vipCardId", queryParams["vipcardid"]);
            dbHelper.AddParameter("@vipType", queryParams["viptype"]);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            return dbHelper.ExecuteProcedure("Qp_Web_VipVelvaZoDetail");
        }
	
		public override void AddSummaryItems(SummaryItemCollection items)
		{
            // These result columns are totalled in the pager's summary row, so each name has to
            // match a column returned by the procedure.
            items.Add("ssje");
            items.Add("yhje");
            items.Add("czje");
            items.Add("xfje");
            items.Add("czcs");
            items.Add("xfcs");
		}
    }
}
