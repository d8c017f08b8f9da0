/*
 * Serves two stock pages. UnStockCheckListService lists goods in a date range that have not been
 * stock-checked, with paging through UnStockCheckListSource. Its Auto method asks
 * GP_UnStockCheck_AutoCreate to create a bill for one row and returns the status and the new bill
 * code. MultiStockPcService configures a generic query page over GP_StockGoodsOrder. It switches
 * column captions, cost-price masking and per-field visibility from system settings and the
 * operator's rights.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer;
using CarpaServer.Service;

namespace CarpaServer.Stock
{
    #region UnStockCheckListService

    [NeedLogin]
    public class UnStockCheckListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["UnStockCheckListSource"] = new UnStockCheckListSource(PageParams);
            Context["startDate"] = PageParams["startDate"].ToString();
            Context["endDate"] = PageParams["endDate"].ToString();
            // The report hint is one string: the start date, the separator character, then the end
            // date.
            Context["hint"] = PageParams["startDate"].ToString() + "至" + PageParams["endDate"].ToString();
            Context["reportName"] = "未盘点商品查询";
        }       
        [WebMethod]
        public object[] Auto(IHashObject row)
        {
            int status = 0;
            IHashObject param;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@chvPTypeID", row["ptypeid"].ToString());
                dbHelper.AddParameter("@chvKTypeID", row["ktypeid"].ToString());
                dbHelper.AddParameter("@chvStartDate", row["startDate"].ToString());
                dbHelper.AddParameter("@chvEndDate", row["endDate"].ToString());
                dbHelper.AddParameter("@intRange", row["Range"].ToString());
                dbHelper.AddOutputParameter("@strReturnBillCode", "");
                dbHelper.AddParameter("@type", row["type"]);
                // The created bill code comes back through the output parameter declared above, so
                // it is read from param after the call and not from the return status.
                status = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("GP_UnStockCheck_AutoCreate", out param);

            }
            // Returns the procedure status first and the bill code second, so callers read them by
            // position.
            return new object[] {status,param["@strReturnBillCode"].ToString()};
        }
    }



    #endregion

    [Serializable]
    public class UnStockCheckListSource : XWDbPagerDataSource
    {
        public UnStockCheckListSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Keeps the page parameter object itself, so keys added here and in DoQuery are also
            // visible through the page's own parameters.
            queryParams = pageParams;
            queryParams["chvOperatorID"] = UserInfo.UserID;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Before each query, copies the page keys to the names the list procedure expects. The
            // original keys stay in place.
            queryParams["chvPTypeID"] = queryParams["ptypeid"];
            queryParams["chvKTypeID"] = queryParams["ktypeid"];
            queryParams["chvStartDate"] = queryParams["startDate"];
            queryParams["chvENDDate"] = queryParams["endDate"];
            queryParams["intRange"] = queryParams["Range"];
            return AppUtilsFunction.ExecuteProcedure("WEB_Stock_UnCheckBill_List", queryParams);      
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Totals the qty column and puts the total label in the usercode column of the summary
            // row.
            items.Add("qty");
            items.Add("usercode", "合计");
        }
    }   

    #region MultiStockPcService

    [NeedLogin]
    public class MultiStockPcService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            PagerDataSourceName = "MultiStockPcDS";
            ProcedureName = "GP_StockGoodsOrder";
            SummaryFields = "qty, total";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["Ktypeid"] = PageParams.GetValue<string>("ktypeid");
            QueryParams["parid"] = PageParams.GetValue<string>("ptypeid");
            QueryParams["stypeid"] = PageParams["stypeid"];
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            // Costing mode 3 shows the first layout with plain amount, price and quantity
            // captions. Any other mode shows the second layout with stock-specific captions.
            if (SysData.Costing == 3)
            {
                Context["showPc1"] = true;
                Context["showPc2"] = false;
                Context["totalColumns"] = "金额";
                Context["priceColumns"] = "单价";
                Context["qtyColumns"] = "数量";
            }
            else
            {
                Context["showPc1"] = false;
                Context["showPc2"] = true;
                Context["totalColumns"] = "库存金额";
                Context["priceColumns"] = "成本价";
                Context["qtyColumns"] = "库存数量";
            }
            // Without the cost-price right, the page gets the mask string instead of an empty one.
            if (Limit.LIMIT_CHECKCOSTPRICE)
                Context["showCostPrice"] = "";
            else
                Context["showCostPrice"] = "****";

            Context["pFullName"] = AppUtils.GetBaseFullName("ptype", PageParams.GetValue<string>("ptypeid"));
            Context["kFullName"] = AppUtils.GetBaseFullName("stock", PageParams.GetValue<string>("ktypeid"));

            // Quantity, price and total visibility are each checked against the operator's
            // "stockStatus" bill rights.
            OperatorBillAuthority _authority = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = _authority.CanShow("qty");
            Context["priceVisible"] = _authority.CanShow("price");
            Context["totalVisible"] = _authority.CanShow("total");
        }
    }

    #endregion
}
