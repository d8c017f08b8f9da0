/*
 * Server side of the price-adjustment bill page, built on GoodsBillService, with AdpriceBillHelper
 * supplying the bill handling. Initialize publishes permission and visibility flags to the page
 * context. LoadPrice and GetStypeAllStockCostPrice return the current cost the client shows before
 * an adjustment. That cost comes either from the Gp_GetNowCostPrice_out procedure or as a weighted
 * average over GoodsStocks.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;


namespace CarpaServer.Vch
{
    [NeedLogin]
    public class AdpriceBillService : GoodsBillService
    {

        public override void Initialize()
        {
            base.Initialize();

            this.Context["LoadAuditBill"] = Limit.LIMIT_LOAD_AUDITBILL_CHANGE_PRICE_VCHTYPE;
            this.Context["VaildataSave"] = Limit.LIMIT_CHANGE_PRICE_VCHPASS;
            // Administrators always see the upload control; for other users it depends on
            // LIMIT_BILL_UPLOADFILES.
            this.Context["BillUpFileVisible"] = UserInfo.IsAdmin ? true : Limit.LIMIT_BILL_UPLOADFILES;

            // Visibility of the qty, price, total and base fields comes from the operator's
            // per-field rights on the change-price bill type.
            CarpaServer.Service.OperatorBillAuthority ba = new CarpaServer.Service.OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.CHANGE_PRICE_VCHTYPE));

            this.Context["qtyVisible"] = ba.CanShow("qty");
            this.Context["priceVisible"] = ba.CanShow("price");
            this.Context["totalVisible"] = ba.CanShow("total");
            this.Context["baseVisible"] = ba.CanShow("base");

            //调价单--全仓调价权限
            this.Context["ChkAllStockVisible"] = false;
            // The all-warehouse option needs ByGoodsByWarehouse costing, plus either the all-stock
            // right or a bill that is not a draft.
            if (SysData.Costing == (int)CostingType.ByGoodsByWarehouse
                && (Limit.LIMIT_ADPRICE_ALLSTOCK
                    || !ifDraft))
            {
                this.Context["ChkAllStockVisible"] = true;
            }

            this.Context["importBill"] = Limit.LIMIT_QP_EXPORTBILLDETAIL;
            this.Context["adratereadonly"] = !Limit.LIMIT_CHECKCOSTPRICE;
            this.Context["goodsnumvisible"] = (SysData.Costing == 3);//按结存批次核算存货成本时，手工录入调价单，则需要特殊处理
        }

        /// <summary>
        /// 随单据商品变化而动态加载商品成本价
        /// </summary>
        /// <param name="data">包含商品Id,仓库Id,价格的哈希对象。</param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject LoadPrice(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // 成本价==仓库整体成本价格
                if (data.GetValue<string>("ktypeid") == "00000")
                {
                    // For ktypeid 00000 the cost is a weighted average over every warehouse whose
                    // stypeid matches, computed as SUM(total)/SUM(qty). For example, 10 units
                    // worth 55 and 10 worth 45 give 100/20 = 5. A zero total quantity yields null
                    // instead of dividing by zero, and no total is returned in this case.
                    string sql1 = @"SELECT CASE WHEN ISNULL(SUM(qty),0)=0 THEN null ELSE ISNULL(SUM(total),0)/SUM(qty) END AS costprice FROM GoodsStocks WHERE ktypeid IN(SELECT typeid FROM stock WHERE stypeid=@stypeid) AND ptypeid=@ptypeid";
                    dbHelper.AddParameter("@stypeid", data["stypeid"]);
                    dbHelper.AddParameter("@ptypeid", data["typeid"]);
                    IHashObjectList reList = dbHelper.Select(sql1);
                    IHashObject results1 = new HashObject();
                    results1["beforeprice"] = reList[0]["costprice"];
                    results1["beforetotal"] = null;
                    return results1;
                }

                dbHelper.AddParameter("@chvPTypeID", data["typeid"]);
                dbHelper.AddParameter("@chvKTypeID", data["ktypeid"]);
                dbHelper.AddParameter("@decQty", data["qty"]);
                // Otherwise the procedure supplies price and total for the given product,
                // warehouse and qty. An empty result leaves both values null.
                IHashObjectList re = dbHelper.ProcedureSelect("Gp_GetNowCostPrice_out");
                IHashObject results = new HashObject();
                if (re.Count != 0)
                {
                    results["beforeprice"] = re[0]["price"];
                    results["beforetotal"] = re[0]["total"];
                }
                else
                {
                    results["beforeprice"] = null;
                    results["beforetotal"] = null;
                }
                return results;
            }
        }
        /// <summary>
        /// 取商品仓统的成本
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public IHashObject GetStypeAllStockCostPrice(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql1 = @"SELECT CASE WHEN ISNULL(SUM(qty),0)=0 THEN null ELSE ISNULL(SUM(total),0)/SUM(qty) END AS costprice FROM GoodsStocks WHERE ktypeid IN(SELECT typeid FROM stock WHERE stypeid=@stypeid) AND ptypeid=@ptypeid";
                dbHelper.AddParameter("@stypeid", data["stypeid"]);
                dbHelper.AddParameter("@ptypeid", data["typeid"]);
                IHashObjectList reList = dbHelper.Select(sql1);
                // An aggregate query without GROUP BY yields exactly one row, so index 0 is
                // present. Its costprice is null when the quantity sums to zero.
                return reList[0];
            }
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new AdpriceBillHelper(dbHelper);
        }
    }
}
