/*
 * Prepares a history report page for one accounting period. The service looks up the period's
 * start date, end date and month number in monthproc, fills the page context and hands the page a
 * pager data source. The data source fills in a default stypeid. When queried, it delegates to
 * GainHisReportPageHelper.List with the same parameter object.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;
using System.Data;

namespace CarpaServer.Account
{
	[NeedLogin]
    public class Js_GainReportHistoryBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string period = this.PageParams["period"].ToString();
            string startdate = string.Empty;
            string enddate = string.Empty;
            string monthno = string.Empty;

            using (DbHelper dbHelper = CarpaServer.AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@period", period);
                DataRow row = dbHelper.ExecuteFirstRowSQL("select startdate,enddate,monthno from monthproc where period=@period");
                // When no monthproc row matches the period, the three values stay empty strings
                // instead of failing.
                if (row != null)
                {
                    startdate = CarpaServer.AppUtils.DateToStr(row["startdate"]);
                    enddate = CarpaServer.AppUtils.DateToStr(row["enddate"]);
                    monthno = row["monthno"].ToString();
                }
            }

            Galbenia.Web.Script.IHashObject header = new Galbenia.Web.Script.HashObject();
            Context["header"] = header;
            CarpaServer.Base.BaseUtils.InitPageRows(Context);
            Context["startdate"] = startdate;
            Context["enddate"] = enddate;
            Context["monthNo"] = monthno;
            Context["list"] = new GainHisReportPagerSource(this.PageParams);

            // A missing sfullname falls back to the user's own name. An empty one shows the
            // "所辖分支机构" caption, and any other value is shown as given.
            Context["sfullname"] = this.PageParams.GetValue<string>("sfullname") ==null? UserInfo.SFullName : string.IsNullOrEmpty(this.PageParams.GetValue<string>("sfullname")) ? "所辖分支机构" : this.PageParams.GetValue<string>("sfullname");
        }
    }

    [Serializable]
    class GainHisReportPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The table is not serialized, so after deserialization it is null until DoQuery runs
        /// again.
        /// </summary>
        [NonSerialized]
        private DataTable table = null;

        public GainHisReportPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // queryParams is the page's own parameter object, so this default stypeid is written
            // into the page parameters as well.
            if (this.queryParams["stypeid"] == null) this.queryParams["stypeid"] = UserInfo.StypeID;
            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The helper opens its own DbHelper for the procedure call.
            table = GainHisReportPageHelper.List(this.queryParams);
            return table;
        }
    }
}
