/*
 * Builds the page context for a per-bill goods stock distribution view and answers a web call for
 * the stock quantity and total held before a date. Initialize reads page parameters, falls back to
 * empty strings or default dates, and packs them into an "info" object together with permission
 * flags. It also hands the raw parameters to a pager data source, which runs its query later
 * through a helper. FzGetBefQty first resolves which warehouse ids to pass: either a single
 * ktypeid, or, when a groupid is given, a comma-joined list read from StockGroup for the current
 * user. It then calls the FZGetCurrentTotal procedure and returns its output parameters.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    public class GoodsStockDstForBillDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing or null startdate falls back to AppUtils.CheckMonthProcDate(), and enddate
            // falls back to AppUtils.GetCruDate(). Both stay as strings and reach the page without
            // being parsed.
            String startdate = base.PageParams.ContainsKey("startdate") && base.PageParams["startdate"] != null ? base.PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate(); 
            String enddate = base.PageParams.ContainsKey("enddate") && base.PageParams["enddate"] != null ? base.PageParams["enddate"].ToString() : AppUtils.GetCruDate();

            IHashObject info = new HashObject();
            // Each optional id or name is copied as a string, with an empty string when the key is
            // absent or null, so the page script always finds the key.
            info["ptypeid"] = base.PageParams.ContainsKey("ptypeid") && base.PageParams["ptypeid"] != null ? base.PageParams["ptypeid"].ToString() : "";
            //从节点进来的操作(单张出库单 出库单查询) 基本上是CtypeId和KtypeId 其中的一个 如果Group里不含有登录操作员所在分店的KtypeId 是无数据的.
            info["ctypeid"] = base.PageParams.ContainsKey("ctypeid") && base.PageParams["ctypeid"] != null ? base.PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = base.PageParams.ContainsKey("cfullname") && base.PageParams["cfullname"] != null ? base.PageParams["cfullname"].ToString() : "";
            info["etypeid"] = base.PageParams.ContainsKey("etypeid") && base.PageParams["etypeid"] != null ? base.PageParams["etypeid"].ToString() : "";
            info["ktypeid"] = base.PageParams.ContainsKey("ktypeid") && base.PageParams["ktypeid"] != null ? base.PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = base.PageParams.ContainsKey("kfullname") && base.PageParams["kfullname"] != null ? base.PageParams["kfullname"].ToString() : "";
            // ContainStop is fixed at 0 here; FzGetBefQty forwards whatever ContainStop value the
            // caller sends as @IsStop.
            info["ContainStop"] = 0;
            // Unlike the fields above, cMode is copied as its raw value, without the ContainsKey
            // guard or string conversion.
            info["cMode"] = base.PageParams["cMode"];
            
            info["startdate"] = startdate;
            info["enddate"] = enddate;
            // groupid defaults to an empty string, and FzGetBefQty reads an empty groupid as "use
            // ktypeid directly".
            info["groupid"] = base.PageParams.GetValue<string>("groupid", "");
            this.Context["info"] = info;
            
            // The data source receives base.PageParams, not info, so the date defaults chosen
            // above are not in the parameters it stores.
            this.Context["GoodsStockDstForBillDetailDataSource"] = new GoodsStockDstForBillDetailDataSource(base.PageParams);

            this.Context["enablePrint"] = UserLimit.SPKCFB_DY;        // 取消打印按钮权限    

            // ReplaceText is empty when the user holds SPKCFB_CBCK and "****" otherwise, giving
            // the page a masking string for cost values.
            this.Context["ReplaceText"] = UserLimit.SPKCFB_CBCK ? "" : "****";  // 取消成本权限
            this.Context["enableAllStocks"] = UserLimit.SPKCFB_CKSYCKFB;        // 组织权限

            bool useBigProvider = AppUtils.UserInfo.IsJmOperator;//批发企业
            this.Context["BranchIsEnabled"] = true;
        }


        /// <summary>
        /// 得到截止时间前所有的库存总和，计量单位的换算需要前端调用OutputStuffForBillDetailService中的FzGetQtyPack方法进行换算
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject FzGetBefQty(IHashObject ToGetBefQty)
        {
            double qty = 0, total = 0;
            string ktypeid=string.Empty;
            // With no groupid, the caller's ktypeid is used as it stands, and may be empty.
            if (string.IsNullOrEmpty(ToGetBefQty.GetValue<string>("groupid","")))
            {
                ktypeid = ToGetBefQty.GetValue<string>("ktypeid","");
            }
            else
            {
                int groupId;
                // The batch appends every matching KtypeId to @ktypegroupids with a leading comma,
                // so ids 001 and 002 yield ",001,002" in a single ktypeid column. A groupid that
                // does not parse as an int becomes 0. Without SPKCFB_CKSYCKFB, the rows are
                // further limited to warehouses returned by FN_GetPowerRangeStockList for the
                // user.
                string sql = string.Format(@"DECLARE @ktypegroupids VARCHAR(8000) SET @ktypegroupids = '' 
                                            SELECT @ktypegroupids = @ktypegroupids+ ',' + KtypeId 
                                            FROM dbo.StockGroup WHERE GroupId = {0} AND EtypeId = '{1}' AND [Type] = 1 
                                            {2} 
                                            select @ktypegroupids ktypeid
                                            ",
                                   int.TryParse(ToGetBefQty.GetValue<string>("groupid"), out groupId) ? groupId.ToString() : "0",
                                   AppUtils.UserInfo.UserID,                   
                                   UserLimit.SPKCFB_CKSYCKFB ? "" : "AND EXISTS(SELECT 1 FROM dbo.FN_GetPowerRangeStockList('" + AppUtils.UserInfo.UserID + "','') fn WHERE fn.TypeID = KtypeId)");
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    // The final select always yields one row, so ktypeid becomes the joined
                    // string, or an empty string when no group rows matched.
                    IHashObject drStr = db.SelectFirstRow(sql);
                    ktypeid= drStr.GetValue<string>("ktypeid","");
                }
            }
            IHashObject OutPut = new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@szSelect", "ptype");
                db.AddParameter("@szAtypeid", "");
                db.AddParameter("@szPtypeid", ToGetBefQty["ptypeid"]);
                db.AddParameter("@szBtypeid", "");
                db.AddParameter("@szEtypeid", ToGetBefQty["etypeid"]);
                db.AddParameter("@szKtypeid", ktypeid);
                // Because Enddate receives startdate, the result is the balance held just before
                // the range that Initialize set up.
                db.AddParameter("@Enddate", ToGetBefQty["startdate"]);//最后时间,取截止时间前的数量
                // qty and total only seed the output parameters with 0; the values the procedure
                // sets come back through OutPut, not these locals.
                db.AddOutputParameter("@dQty", qty);
                db.AddOutputParameter("@dTotal", total);
                db.AddParameter("@BranchId", ToGetBefQty["ctypeid"]);
                // With the all-warehouse permission, the operator id "00000" is sent in place of
                // the user id.
                db.AddParameter("@OperatorId", UserLimit.SPKCFB_CKSYCKFB ? "00000" : AppUtils.UserInfo.UserID);
                db.AddParameter("@IsStop", ToGetBefQty["ContainStop"]);
                // The procedure's return value is not used; the method returns the
                // output-parameter object filled by this call.
                int result = db.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out OutPut);
            }

            return OutPut;
        }      
    }


    /// <summary>
    /// A pager data source bound to the current user's connection string. It stores the page
    /// parameters in queryParams and delegates each query to
    /// GoodsStockDstForBillDetailDataSourceHelper.
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class GoodsStockDstForBillDetailDataSource : XWDbPagerDataSource
    {
        public GoodsStockDstForBillDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        
        /// <summary>
        /// The base pager calls this with its DbHelper, and a fresh helper wraps it on every query.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            GoodsStockDstForBillDetailDataSourceHelper uHelper = new GoodsStockDstForBillDetailDataSourceHelper(dbHelper);
            return uHelper.DoQuery(queryParams);
        }

        /// <summary>
        /// QtyIn, QtyOut and unitrate are registered as summary items, so the pager builds
        /// summaries for these three columns.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("QtyIn");
            items.Add("QtyOut");
            items.Add("unitrate");
        }
    }
}
