/*
 * Prepares the single-grid stock window for one product in one warehouse. Initialize reads the
 * product, quantity, unit, warehouse, cargo-space and batch parameters. Keys read with ToString
 * must be present, while keys read with GetValue fall back to "". It fills the context with price
 * masks and quantity read-only flags based on the operator's rights for the bill type. It then
 * binds a StockInTimeDataSource. That data source stores the parameters in a serializable
 * QueryStockInTimeDataParams and passes them to GP_QuerystockQuantity. The pager totals the listed
 * quantity columns.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using CarpaServer.Stock;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common {
    [Galbenia.Web.Script.NeedLogin]
    public class ShowSingleGridStockInTimeService : PageService {
        public override void Initialize() {
            base.Initialize();

            string usercode = PageParams["usercode"].ToString();
            string ptypeid = PageParams["ptypeid"].ToString();
            string qty = PageParams["qty"].ToString();
            string isunittwo = PageParams["isunittwo"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();
            string billtype = PageParams["billtype"].ToString();
            string ifwx = PageParams["ifwx"].ToString().ToUpper();
            string stypeid = PageParams.GetValue("stypeid", "");
            string cargoidin = PageParams.GetValue("cargoidin", "");
            string cargofullnamein = PageParams.GetValue("cargofullnamein", "");
            string outcargoid = PageParams["outcargoid"].ToString();
            string outcargofullname = PageParams.GetValue("outcargofullname", "");
            string goodsnumbers = PageParams.GetValue("goodsnumbers", "");
            string ProduceDates = PageParams.GetValue("ProduceDates", "");
            string ValidDates = PageParams.GetValue("ValidDates", "");
            string ItemIDs = PageParams.GetValue("ItemIDs", "");
            string IsCombineds = PageParams.GetValue("IsCombineds", "");

            // The warehouse name is looked up from ktypeid and shown in 【】 brackets.
            Context["kfullname"] = "【" + StockUtils.GetBaseInfoNoOrder("stock", ktypeid, "1") + "】";
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["StockInTimeDataSource"] = new StockInTimeDataSource(ptypeid, qty, isunittwo, ktypeid, stypeid, cargoidin, cargofullnamein, outcargoid, outcargofullname, goodsnumbers, ProduceDates, ValidDates, ItemIDs, IsCombineds);
            // Each price column is masked with "****" unless the user holds the matching price
            // right.
            Context["showPrice1"] = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Context["showPrice2"] = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Context["showPrice3"] = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Context["showPrice4"] = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Context["showCostPrice"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["showRecPrice"] = Limit.LIMIT_CHECKRECPRICE ? "" : "****";
            Context["billtype"] = billtype;
            Context["IfUseCargoSpace"] = UserConfig.mngcargospace;
            

            // For the listed bill types under product V3, the repair quantity is always shown.
            // Otherwise it is hidden only when ifwx is "false" in any letter case, because it was
            // upper-cased on reading.
            if (AppUtils.ListContains("165,166,167,168,169,170,171,172,173,174,175", billtype) && AppUtils.productName == "V3")
                Context["showwxqty"] = true;
            else
            if (ifwx == "FALSE")
                Context["showwxqty"] = false;
            else
                Context["showwxqty"] = true;

            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, billtype);

            // Bill type "57" makes the quantity read-only when the operator cannot see "qty".
            // Other bill types use the read-only right on "mqty". An audit flag of true forces
            // read-only in both cases.
            if (billtype == "57") {
                Context["bqtyReadOnly"] = PageParams.GetValue("_auditFlag", false) || authority.CanShow("qty") == false;
            } else {
                Context["bqtyReadOnly"] = PageParams.GetValue("_auditFlag", false) || authority.CanReadonly("mqty");
            }

            Context["isShowqty"] = authority.CanShow("qty");
            Context["isEnableqty"] = !authority.CanReadonly("qty");

        }

    }

    /// <summary>
    /// Serializable holder for the query parameters, so the data source keeps them between paged
    /// requests.
    /// </summary>
    [Serializable]
    public class QueryStockInTimeDataParams {
        public string usercode;
        public string qty;
        public string isunittwo;
        public string ktypeid;
        public string ptypeid;
        public string stypeid;
        public string cargoidin;
        public string cargofullnamein;
        public string outcargoid;
        public string outcargofullname;
        public string goodsnumbers;
        public string ProduceDates;
        public string ValidDates;
        public string ItemIDs;
        public string IsCombineds;
    }

    [Serializable]
    public class StockInTimeDataSource : XWDbPagerDataSource<QueryStockInTimeDataParams> {

        public StockInTimeDataSource(string ptypeid, string qty, string isunittwo, string ktypeid, string stypeid, string cargoidin, string cargofullnamein, string outcargoid, string outcargofullname, string goodsnumbers, string ProduceDates, string ValidDates, string ItemIDs, string IsCombineds)
            : base(UserInfo.ConnectionString) {
            queryParams.ptypeid = ptypeid;
            queryParams.qty = qty;
            queryParams.isunittwo = isunittwo;
            queryParams.ktypeid = ktypeid;
            queryParams.stypeid = stypeid;
            queryParams.cargoidin = cargoidin;
            queryParams.cargofullnamein = cargofullnamein;
            queryParams.outcargoid = outcargoid;
            queryParams.outcargofullname = outcargofullname;
            queryParams.goodsnumbers = goodsnumbers;
            queryParams.ProduceDates = ProduceDates;
            queryParams.ValidDates = ValidDates;
            queryParams.ItemIDs = ItemIDs;
            queryParams.IsCombineds = IsCombineds;
        }

        /// <summary>
        /// The arguments are passed as an object array in the order shown, starting with the
        /// current user ID. Reordering them changes which procedure parameter each value reaches.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper) {
            return dbHelper.ExecuteProcedure("GP_QuerystockQuantity", new object[] {
                UserInfo.UserID,
                queryParams.ptypeid,
                queryParams.ktypeid,
                queryParams.qty,
                queryParams.isunittwo,
                queryParams.stypeid,
                queryParams.cargoidin,
                queryParams.cargofullnamein,
                queryParams.outcargoid,
                queryParams.outcargofullname,
                queryParams.goodsnumbers,
                queryParams.ProduceDates,
                queryParams.ValidDates,
                queryParams.ItemIDs,
                queryParams.IsCombineds
            });
        }

        /// <summary>
        /// Names the columns the pager totals. Each one must be a column returned by
        /// GP_QuerystockQuantity.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items) {
            items.Add("qty");
            items.Add("factqty");
            items.Add("rqty");
            items.Add("cqty");
            items.Add("kfhqty");
            items.Add("bqty");
            items.Add("buyorderqty");
            items.Add("saleorderqty");
            items.Add("salecanqty");
            items.Add("wxqty");
        }
    }
}
