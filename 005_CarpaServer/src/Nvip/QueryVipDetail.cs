/*
 * Backs the member card consumption-detail page. The page service puts several values into
 * Context: a pager data source, the bill type list, the card code, and the opening money and
 * points, formatted. The data source shares the page's parameter dictionary and fixes the date
 * range and bill-type filter before any query runs. Each grid query then runs
 * Web_QueryNvipCardConsumeMx through a helper.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.Nvip
{
    [NeedLogin]
    public class VipConsumeMxService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["VipConsumeMxDataSource"] = new VipConsumeMxDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // vipcardcode, beginmoney and begincent are required page parameters; money is
            // formatted with two decimals and points with none.
            Context["vipcard"] = PageParams["vipcardcode"].ToString();
            Context["je"] = AppUtils.FormatNumberZero(PageParams["beginmoney"].ToString(),2);
            Context["jf"] = AppUtils.FormatNumberZeroQty(PageParams["begincent"].ToString(), 0);
            Context["proname"] = "会员";
        }
    }


    /// <summary>
    /// Pager data source for the consumption grid; DoQuery wraps the supplied DbHelper in a new
    /// helper on every query.
    /// </summary>
    [Serializable]
    public class VipConsumeMxDataSource : XWDbPagerDataSource
    {
        public VipConsumeMxDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // queryParams is the page's own dictionary, so these three values replace whatever the
            // caller sent and are seen by the page as well: the range runs from the system start
            // date to the current date, with an empty bill-type filter.
            this.queryParams["startdate"] = AppUtils.CheckSysStartDate();
            this.queryParams["enddate"] = AppUtils.GetCruDate();
            this.queryParams["billtypes"] = "";
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            VipConsumeMxDataSourceHelper ds = new VipConsumeMxDataSourceHelper(dbHelper);
            return ds.DoQuery(queryParams);
        }
    }
    public class VipConsumeMxDataSourceHelper
    {
        private DbHelper dbHelper;
        public VipConsumeMxDataSourceHelper(DbHelper dbHelper) { this.dbHelper = dbHelper; }
        public System.Data.DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            // Arguments are positional: user id, card code, start date, end date, bill types, then
            // two empty strings.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryNvipCardConsumeMx",new object[] { UserInfo.UserID, queryParams["vipcardcode"],
													             queryParams["startdate"],queryParams["enddate"], 
                                                                 queryParams["billtypes"] ,"", "" }));
        }
        public System.Data.DataTable GetResultDataTable(System.Data.DataTable dt)
        {
            return dt;
        }
    }
}
