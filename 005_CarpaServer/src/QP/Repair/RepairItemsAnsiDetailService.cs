/*
 * Pages a repair-items detail report between two dates. The page service registers the data
 * source, builds a date-range hint and sets showcostprice to **** when LIMIT_CHECKCOSTPRICE is
 * false. The data source hands its parameters to a helper, which calls
 * Qp_QueryRepairItemsAnsiDetail with positional arguments. Five columns are totalled.
 */
using System;
using System.Collections.Generic;
using System.Collections;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class RepairItemsAnsiDetailService :PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["RepairItemsAnsiDetailDataSource"] = new RepairItemsAnsiDetailDataSource(this.PageParams);
            // startdate and enddate are printed as given with ToString, so both must be non-null.
            this.Context["hint"] = string.Format("维修日期：从{0}到{1}",this.PageParams["startdate"].ToString(), this.PageParams["enddate"].ToString());
            this.Context["showcostprice"] = Limit.LIMIT_CHECKCOSTPRICE == true ? "" : "****";
        }
    }

    [Serializable]
    public class RepairItemsAnsiDetailDataSource : XWDbPagerDataSource
    {
        public RepairItemsAnsiDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // No operator id is added here. The helper passes UserInfo.UserID as the first
            // procedure argument instead.
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            RepairItemsAnsiDetailDataSourceHelper dh = new RepairItemsAnsiDetailDataSourceHelper(dbHelper);
            return dh.DoQuery(this.queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("StandardManHour");
            items.Add("CheckHour");
            items.Add("DiscountTotal");
            items.Add("CostTotal");
            items.Add("ml");
        }
    }

    public class RepairItemsAnsiDetailDataSourceHelper
    {

        private DbHelper dbHelper;

        public RepairItemsAnsiDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // The arguments are positional, so their order must match the procedure's parameters:
            // the user ID, then the two dates, then nine filter values. Every one of these keys
            // must be present in queryParams.
            return GetResultTable(dbHelper.ExecuteProcedure("Qp_QueryRepairItemsAnsiDetail",
                 new object[]{
                UserInfo.UserID                                                               
                ,queryParams["startdate"]
                ,queryParams["enddate"]
                ,queryParams["etypeid"]
                ,queryParams["dtypeid"]
                ,queryParams["wcitypeid"]
                ,queryParams["btypeid"]
                ,queryParams["witypeid"]
                ,queryParams["xzzd"]
                ,queryParams["wxjd"]  
                ,queryParams["bxzt"]
                ,queryParams["stypeid"]}));
        }

        /// <summary>
        /// The table passes through unchanged, so the procedure's columns reach the pager as they
        /// are.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            return dt;
        }
    }
}
