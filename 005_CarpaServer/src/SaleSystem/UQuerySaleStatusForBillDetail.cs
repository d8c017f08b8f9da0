/*
 * Page service and pager data source for a sale status detail view. Initialize copies the filter
 * fields from PageParams into an "info" hash. Missing or null ids and names become "", ifstop
 * defaults to 1, and the dates fall back to values from AppUtils. It then publishes that hash with
 * a data source and a print flag. The data source keeps the raw PageParams and, on each query,
 * hands them to UQuerySaleStatusForBillDetailDataSourceHelper with the DbHelper the pager base
 * supplies.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Base;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// UQuerySaleStatusForBillDetail页面服务对象。
    /// </summary>
    public class UQuerySaleStatusForBillDetailService : PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

           // The start date falls back to AppUtils.CheckMonthProcDate() only when the key is
           // absent or its value is null; an empty string that is present is kept as it is.
           string vStartdate = (PageParams.ContainsKey("startdate") && PageParams["startdate"] != null)
                                   ? PageParams["startdate"].ToString()
                                   : AppUtils.CheckMonthProcDate(); //开始时间
           // The end date follows the same rule, falling back to AppUtils.GetCruDate().
           string vEnddate = (PageParams.ContainsKey("enddate") && PageParams["enddate"] != null)
                               ? PageParams["enddate"].ToString()
                               : AppUtils.GetCruDate(); //结束时间

            IHashObject obj = new HashObject();

            // Each id and name pair uses the same pattern: a missing or null value becomes "", and
            // anything else goes through ToString().
            obj["ptypeid"] = (PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null) 
                            ? PageParams["ptypeid"].ToString() 
                            : "";
            obj["pfullname"] = (PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null) 
                            ? PageParams["pfullname"].ToString() 
                            : "";
            obj["ctypeid"] = (PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null) 
                            ? PageParams["ctypeid"].ToString() 
                            : "";
            obj["cfullname"] = (PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null) 
                            ? PageParams["cfullname"].ToString() 
                            : "";
            obj["ktypeid"] = (PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null) 
                            ? PageParams["ktypeid"].ToString() 
                            : "";
            obj["kfullname"] = (PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null) 
                            ? PageParams["kfullname"].ToString() 
                            : "";

            obj["btypeid"] = (PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null) 
                            ? PageParams["btypeid"].ToString() 
                            : "";
            obj["bfullname"] = (PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null) 
                            ? PageParams["bfullname"].ToString() 
                            : "";
            // ifstop is stored as the raw object rather than a string, and defaults to the int 1.
            obj["ifstop"] = (PageParams.ContainsKey("ifstop") && PageParams["ifstop"] != null)
                            ? PageParams["ifstop"]
                            : 1;

            // The resolved dates go only into info. The data source below is built from
            // PageParams, not from obj, so none of these defaults reach it.
            obj["startdate"] = vStartdate;
            obj["enddate"] = vEnddate;

            Context["info"] = obj;

            Context["UQuerySaleStatusForBillDetailDataSource"] = new UQuerySaleStatusForBillDetailDataSource(PageParams);
            // printEnable is taken directly from UserLimit.XSZKB_DY.
            Context["printEnable"] = UserLimit.XSZKB_DY;
        }

    }

    [Serializable]
    [DelayQuery]
    public class UQuerySaleStatusForBillDetailDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        #region Method

        /// <summary>
        /// The connection string comes from the current user's info; pageParams is kept as
        /// queryParams by reference.
        /// </summary>
        public UQuerySaleStatusForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // A new helper wraps the DbHelper that the pager base passes in for this query.
            UQuerySaleStatusForBillDetailDataSourceHelper saleStatusForBillDetail = new UQuerySaleStatusForBillDetailDataSourceHelper(dbHelper);
            return saleStatusForBillDetail.DoQuery(queryParams);
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names are the result columns the pager adds to its summary row.
            items.Add("OutStock");
            items.Add("Instock");
            items.Add("Total");
        }
        #endregion
    }
}
