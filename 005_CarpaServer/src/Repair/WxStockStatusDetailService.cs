/*
 * Drives a login-required detail page for one product (typeid) and warehouse (ktypeid), with a
 * running quantity that starts from the value returned for startdate. Initialize normalizes
 * ktypeid, then creates the data source, and SetContext fills captions, visibility flags and the
 * starting quantity and total. WxStockStatusDetailDataSource maps page parameters onto the names
 * Web_QueryWxStockDetail takes and runs it. GetResultTable then splits each row's qty into in and
 * out columns and adds a running balance. Both classes get starting figures from
 * RepairUtils.GetStypePreDateQtyOrTotal, with mode 0 for quantity and 1 for total.
 */
using System;
using System.Data;
using System.Web.Services;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

using CarpaServer;
using CarpaServer.Stock;

using ElreRia.Repair;
namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxStockStatusDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // ktypeid must be present, since ToString is called on it; "00000" becomes an empty
            // string, which SetContext shows as all warehouses.
            PageParams["ktypeid"] = PageParams["ktypeid"].ToString() == "00000" ? "" : PageParams["ktypeid"].ToString();
            Context["WxStockStatusDetailDataSource"] = new WxStockStatusDetailDataSource(PageParams);
            SetContext();
        }

        private void SetContext()
        {
            Context["pfullname"] = AppUtils.GetBaseFullName("ptype", PageParams["typeid"].ToString());
            // An empty ktypeid gives the caption "全部仓库" (all warehouses); otherwise the stock name
            // is looked up by ID.
            Context["kfullname"] = PageParams["ktypeid"].ToString() == "" ? "全部仓库" : AppUtils.GetUserSelectNameFromId(PageParams["ktypeid"].ToString(), "stock");
            // When typeid is a parent node, the caption reads product category and showxiwa and
            // showptype are on. Otherwise showNum and showbilltype are on, so each pair is always
            // the opposite of the other.
            Context["ptypeHint"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? "商品类别" : "所查商品";
            Context["showNum"] = !StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? true : false;
            Context["showxiwa"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? true : false;
            Context["showbilltype"] = !StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? true : false;
            Context["showptype"] = StockUtils.CheckBaseIsParent("ptype", PageParams["typeid"].ToString()) ? true : false;

            // The last argument picks quantity (0) or total (1); stypeid falls back to the user's
            // own StypeID when absent.
            decimal pqty = RepairUtils.GetStypePreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID, PageParams["typeid"].ToString(), PageParams["ktypeid"].ToString(), "", PageParams.GetValue<string>("stypeid", UserInfo.StypeID),0);
            decimal ptotal = RepairUtils.GetStypePreDateQtyOrTotal(PageParams["startdate"].ToString(), UserInfo.UserID, PageParams["typeid"].ToString(), PageParams["ktypeid"].ToString(), "", PageParams.GetValue<string>("stypeid", UserInfo.StypeID), 1);

            // Keeps up to four decimals and drops trailing zeros, e.g. 12.5000 gives "12.5" and 0
            // gives "0".
            Context["iniqty"] = pqty.ToString("###########0.####");
            Context["initotal"] = AppUtils.FormatNumberZero(ptotal, 2);

            Context["billTypes"] = AppUtils.GetBillTypeList();
            // show1 is true when GetBaseSonTypeId returns any ID for the product's full name under
            // the filter sonnum = 0.
            Context["show1"] = AppUtils.GetBaseSonTypeId("ptype", AppUtils.GetBaseFullName("ptype", PageParams["typeid"].ToString()), " and sonnum = 0") == "" ? false : true;
        }
    }
    
    [Serializable]
    public class WxStockStatusDetailDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public WxStockStatusDetailDataSource(IHashObject pageParams)
            : base(CarpaServer.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // sortfield and showredbill are reset here, so any values the client sent are replaced
            // before the first query.
            queryParams["sortfield"] = "";
            queryParams["showredbill"] = "0";
            queryParams["intType"] = 0;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Page names are copied onto the procedure's parameter names on every query; AtypeId,
            // BtypeId, cMode, PreQty and PreTotal are sent as fixed values.
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["AtypeId"] = "0000100001";
            queryParams["PtypeId"] = queryParams["typeid"];
            queryParams["BtypeId"] = 0;
            queryParams["cMode"] = "";
            queryParams["PreQty"] = 0;
            queryParams["PreTotal"] = 0;
            queryParams["OrderBy"] = queryParams["sortfield"];
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["showRedWord"] = queryParams["showredbill"];
            // GetResultTable gets the same date, product, warehouse and stypeid as SetContext, so
            // the running balance starts from the figure shown as iniqty.
            return  GetResultTable(AppUtilsFunction.ExecuteProcedure("Web_QueryWxStockDetail", queryParams), queryParams["startdate"].ToString(), queryParams["typeid"].ToString(), queryParams["ktypeid"].ToString(), queryParams["stypeid"].ToString());
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // Only the in and out columns are summed; leftqty is a running balance and is not.
            items.Add("rqty");
            items.Add("cqty");
        }

        /// <summary>
        /// Rows are walked in the order the procedure returns them, so leftqty follows that order.
        /// Example: starting at 10, a row with qty 5 gets rqty 5 and leftqty 15, then qty -3 gets
        /// cqty 3 and leftqty 12. The unused one of rqty/cqty stays DBNull.
        /// </summary>
        public DataTable GetResultTable(DataTable dt, string startdate, string typeid, string ktypeid, string stypeid)
        {
            dt.Columns.Add("rqty", typeof(Decimal));
            dt.Columns.Add("cqty", typeof(Decimal));
            dt.Columns.Add("leftqty", typeof(Decimal));
            Decimal cqty = RepairUtils.GetStypePreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, "", stypeid, 0);
            Decimal ctotal = RepairUtils.GetStypePreDateQtyOrTotal(startdate, UserInfo.UserID, typeid, ktypeid, "", stypeid, 1);
            foreach (DataRow dr in dt.Rows)
            {
                // qty must be a non-null decimal for the cast; zero counts as incoming, writing
                // rqty 0.
                if ((Decimal)dr["qty"] >= 0)
                    dr["rqty"] = dr["qty"];
                else
                    dr["cqty"] = Math.Abs((Decimal)dr["qty"]);

                cqty = cqty + (Decimal)dr["qty"];
                ctotal = ctotal + (Decimal)dr["costtotal"];
                dr["leftqty"] = cqty;
            }
            return dt;
        }
    }
}
