/*
 * Serves the POS query detail page. Initialize copies the filters from the page parameters into
 * Context["info"] and publishes the user's permission flags. It then hands the raw PageParams to a
 * paged data source. When the grid queries, PosPDQueryDetailDataSource.DoQuery turns those same
 * parameters into named arguments for the FZPosPDQueryDetail procedure, and the grid totals two of
 * its columns.
 */
using System;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Pos
{
    #region PosPDQueryDetailService    

    /// <summary>
    ///门店收银机盘点单查询--明细
    /// </summary>
    public class PosPDQueryDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "POS盘点单查询--明细";

            bool branchIsEnabled = AppUtils.UserInfo.IsJmOperator;

            IHashObject ho = new HashObject();
            ho["startdate"] = PageParams["startdate"].ToString(); //监査开始日期
            ho["enddate"] = PageParams["enddate"].ToString(); //监査结束日期
            ho["ctypeid"] = PageParams["ctypeid"].ToString();
            // The three display names are optional and fall back to an empty string. The id, date,
            // BillCode and billstatus keys are read from PageParams with no fallback.
            ho["cfullname"] = PageParams.ContainsKey("cfullname") ? PageParams["cfullname"].ToString() : "";

            ho["ktypeid"] = PageParams["ktypeid"].ToString();
            ho["kfullname"] = PageParams.ContainsKey("kfullname") ? PageParams["kfullname"].ToString() : "";
            ho["etypeid"] = PageParams["etypeid"].ToString();
            ho["efullname"] = PageParams.ContainsKey("efullname") ? PageParams["efullname"].ToString() : "";
            ho["BillCode"] = PageParams["BillCode"].ToString();   
            ho["billstatus"] = PageParams["billstatus"].ToString();

            // The page gets the inverse of IsJmOperator, so BranchIsEnabled is false for a user
            // whose IsJmOperator is true.
            Context["BranchIsEnabled"] = !branchIsEnabled;

            // info only feeds the page display. The data source below receives PageParams itself,
            // so keys such as ptypeid, pctypeid and pstypeid reach the query without ever
            // appearing in info.
            Context["info"] = ho;

            Context["createPDBill"] = UserLimit.POSPDDCX_SCPDD;

            Context["batchCreate"] = UserLimit.POSPDDCX_PLSC; //批量生成盘点单权限;

            Context["enablePrint"] = UserLimit.POSPDDCX_DY;            
            // A user without SJQX_LSJ gets the mask "****" in ShowRetail. Any other user gets an
            // empty string.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            //初始化具数据源
            Context["datasource"] = new PosPDQueryDetailDataSource(PageParams);
        }
    }

    /// <summary>
    /// 门店收银机盘点单明细数据源
    /// </summary>
    [Serializable()]
    [DelayQuery]
    public class PosPDQueryDetailDataSource : XWDbPagerDataSource
    {
        public PosPDQueryDetailDataSource(IHashObject pageParams) :
                                              base(AppUtils.UserInfo.ConnectionString)
        {
            // The source keeps a reference to the page parameters, and DoQuery reads them only
            // when the paged query runs, not at construction.
            queryParams = pageParams;            
        }

        /// <summary>
        /// DoQuery
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The two dates are read with no fallback value. Every filter after them carries a
            // default when the key is absent.
            dbHelper.AddParameter("@SaleDateBegin", queryParams.GetValue<string>("startdate"));
            dbHelper.AddParameter("@SaleDateEnd", queryParams.GetValue<string>("enddate"));
            dbHelper.AddParameter("@BillCode", queryParams.GetValue<string>("BillCode", ""));
            dbHelper.AddParameter("@ktypeid", queryParams.GetValue<string>("ktypeid", ""));
            dbHelper.AddParameter("@Etypeid", queryParams.GetValue<string>("etypeid", ""));
            // billstatus is bound under the name @PDVchCode and defaults to "-1" when the page
            // supplied none.
            dbHelper.AddParameter("@PDVchCode", queryParams.GetValue<string>("billstatus", "-1"));
            dbHelper.AddParameter("@BranchID", queryParams.GetValue<string>("ctypeid", ""));
            dbHelper.AddParameter("@Ptypeid", queryParams.GetValue<string>("ptypeid", ""));
            dbHelper.AddParameter("@PCtypeid", queryParams.GetValue<string>("pctypeid", ""));
            dbHelper.AddParameter("@PStypeid", queryParams.GetValue<string>("pstypeid", ""));
            // OperatorID comes from the signed-in user, not from the page, so the procedure
            // receives the caller's UserID whatever the page sent.
            dbHelper.AddParameter("@OperatorID", AppUtils.UserInfo.UserID);

            DataTable dt = dbHelper.ExecuteProcedure("FZPosPDQueryDetail");

            return dt;
        }

        /// <summary>
        /// 添加统计信息项
        /// </summary>
        /// <param name="items"></param>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals are requested for the Qty and TOTALRETAILPRICE columns of the table that
            // DoQuery returns.
            items.Add("Qty");
            items.Add("TOTALRETAILPRICE");
        }
    }
    #endregion
}
