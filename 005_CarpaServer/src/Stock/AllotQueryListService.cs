/*
 * Builds the allot query list page in three steps: Initialize fills empty employee, stock and
 * second-stock filters in PageParams with defaults, puts their display names in Context, and then
 * hands PageParams to a paged data source. The data source copies those filters under the names
 * the stored procedure expects and runs Web_QueryPTypeAllot on each query. Because the constructor
 * copies etypeid, ktypeid and ktypeid1 straight away, the defaults must be written before the data
 * source is created.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class AllotQueryListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // An empty product filter falls back to the user's PublicManPty value, and the product
            // name shown on the page is looked up from whatever value ends up here.
            if (string.IsNullOrEmpty(PageParams["ptypeid"].ToString()))
                PageParams["ptypeid"] = UserInfo.PublicManPty;

            // Each empty filter gets a default from StockUtils with the "-99999" argument and a
            // fixed "all" label; a given id instead has its label looked up by id from the
            // employee or stock list.
            if (string.IsNullOrEmpty(PageParams["etypeid"].ToString()))
            {
                PageParams["etypeid"] = StockUtils.GetManETypeInfo("-99999", "0");
                Context["etype"] = "全部经手人";
            }
            else
            {
                Context["etype"] = AppUtils.GetUserSelectNameFromId(PageParams["etypeid"].ToString(), "employee");
            }

            if (string.IsNullOrEmpty(PageParams["ktypeid"].ToString()))
            {
                PageParams["ktypeid"] = StockUtils.GetManKTypeInfo("-99999", "0");
                Context["ktype"] = "全部仓库";
            }
            else
            {
                Context["ktype"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString(), "stock");
            }
            
            if (string.IsNullOrEmpty(PageParams["ktypeid1"].ToString()))
            {
                // The second stock filter's default depends on LIMIT_AUDITING_BILL_STOCK, passing
                // "-99999" when it is set and "00000" otherwise, although the label is the same in
                // both branches.
                if (Limit.LIMIT_AUDITING_BILL_STOCK)
                {
                    PageParams["ktypeid1"] = StockUtils.GetManKTypeInfo("-99999", "0");
                    Context["ktype1"] = "全部仓库";
                }
                else
                {
                    PageParams["ktypeid1"] = StockUtils.GetManKTypeInfo("00000", "0");
                    Context["ktype1"] = "全部仓库";
                }
            }
            else
            {
                Context["ktype1"] = AppUtils.GetUserSelectNameFromId(PageParams["ktypeid1"].ToString(), "stock");
            }
            // This is created after the defaults above so that its constructor copies the
            // filled-in ids rather than empty values.
            this.Context["AllotQueryListDataSource"] = new AllotQueryListDataSource(PageParams);
            Context["ptype"] = AppUtils.GetBaseFullName("ptype", PageParams["ptypeid"].ToString());
        }
    }

    #region ErpScript component

    /// <summary>
    /// Summary description for AllotQueryListDataSource.
    /// </summary>
    [Serializable]
    public class AllotQueryListDataSource : XWDbPagerDataSource
    {
        public AllotQueryListDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
        {
            // The page's parameter object is shared rather than copied, so every key added here or
            // in DoQuery also appears in PageParams.
            this.queryParams = pageParams;
            
            // The h-prefixed keys repeat the filter ids under the argument names passed to the
            // procedure.
            queryParams["hetypeid"] = queryParams["etypeid"];
            queryParams["hktypeid"] = queryParams["ktypeid"];
            queryParams["hktypeid1"] = queryParams["ktypeid1"];

            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID); 
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Sorting, query type and bill type are reset to fixed values on every query,
            // overriding anything the page sent, and KtypeIDAll takes the page's "gl" value.
            queryParams["SortFild"] = "";
            queryParams["SortKind"] = 0;
            queryParams["QueryType"] = 0;
            queryParams["BillType"] = 0;
            queryParams["KtypeIDAll"] = queryParams["gl"];

            return AppUtilsFunction.ExecuteProcedure("Web_QueryPTypeAllot", queryParams);
        }

        /// <summary>
        /// These are the column names summed in the grid's total row: in and out quantities and
        /// amounts, plus cjmoney.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("inqty");
            items.Add("outqty");
            items.Add("inmoney");
            items.Add("outmoney");
            items.Add("cjmoney");
        }
    }
    #endregion
}
