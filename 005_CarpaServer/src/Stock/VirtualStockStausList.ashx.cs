/*
 * Backs the virtual stock status list. The service decides which columns the operator may see, and
 * the data source runs Gp_VirtualStockStatus and reshapes each row for display. The constructor
 * blanks several filters and stamps the operator, and DoQuery maps page keys onto the procedure's
 * parameter names and fills in defaults. GetResultTable then adds display and sum columns: raw
 * quantities are copied unchanged into decimal sum* columns, while display columns hold formatted
 * numbers or unit-converted text. AddSummaryItems ties each sum* column to its display column so
 * totals stay numeric even when display cells are strings.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using CarpaServer.Stat;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class VirtualStockStausListService : PageService 
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["VirtualStockStausListDataSource"] = new VirtualStockStausListDataSource(PageParams);

            // One visibility flag per column key, read from the operator's rights under
            // stockStatus.
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "stockStatus");
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["fzslVisible"] = authority.CanShow("fzsl");
            Context["dwgxVisible"] = authority.CanShow("dwgx");
            Context["virtualqtyVisible"] = authority.CanShow("virtualqty");
            Context["jjVisible"] = authority.CanShow("jj");
            Context["jcVisible"] = authority.CanShow("jc");
            Context["sjczkcVisible"] = authority.CanShow("sjczkc");
            Context["rkqtyVisible"] = authority.CanShow("rkqty");
            Context["ckqtyVisible"] = authority.CanShow("ckqty");
            Context["kfhdqtyVisible"] = authority.CanShow("kfhdqty");
            Context["ycgdhqtyVisible"] = authority.CanShow("ycgdhqty");
            Context["yxsdhqtyVisible"] = authority.CanShow("yxsdhqty");
            Context["kxsdhqtyVisible"] = authority.CanShow("kxsdhqty");
            Context["priceVisible"] = authority.CanShow("price");
            Context["totalVisible"] = authority.CanShow("total");
            Context["IsVisibleDetail"] = Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY;            
        }


    }

    [Serializable]
    public class VirtualStockStausListDataSource : XWDbPagerDataSource
    {
        public VirtualStockStausListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;

            // These filter keys are reset on every construction, so any values the page sent for
            // them are discarded before the query.
            queryParams["sortfield"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["entrycode"] = "";
            queryParams["standard"] = "";
            queryParams["type"] = "";
            queryParams["area"] = "";
            // ktypename must be present in the parameters; it is stored as text.
            queryParams["ktypename"] = ((IDictionary<string, object>)pageParams)["ktypename"].ToString();
            queryParams["OperatorID"] = UserInfo.UserID;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs on each query, so the mapped keys follow the current typeid and ktypeid values.
            queryParams["Parid"] = queryParams["typeid"];
            queryParams["szKtypeId"] = queryParams["ktypeid"];
            queryParams["virtualqtysql"] = UserConfig.VirtualQtySQL;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
            // A missing key yields "3"; a present key goes through GetValue with "3" as its
            // default.
            queryParams["unitconvert"] = queryParams.ContainsKey("unitconvert") ? queryParams.GetValue<string>("unitconvert", "3") : "3";//3转换单位方式为不保留小数

            // The whole parameter hash is passed, so the procedure sees every key set above plus
            // the page's own.
            return GetResultTable(AppUtilsFunction.ExecuteProcedure("Gp_VirtualStockStatus", queryParams));
        }
        /// <summary>
        /// Totals come from the numeric sum* columns and are shown under the display column,
        /// because display columns become strings when unit text is requested and could not be
        /// summed.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sumzmqty").DisplayColumn = ("zmqty");
            items.Add("sumjj").DisplayColumn = ("jj");
            items.Add("sumjc").DisplayColumn = ("jc");
            items.Add("sumsjczkc").DisplayColumn = ("sjczkc");
            items.Add("sumrkqty").DisplayColumn = ("rkqty"); ;
            items.Add("sumckqty").DisplayColumn = ("ckqty"); ;
            items.Add("sumycgdhqty").DisplayColumn = ("ycgdhqty");
            items.Add("sumyxsdhqty").DisplayColumn = ("yxsdhqty");
            items.Add("sumkxsdhqty").DisplayColumn = ("kxsdhqty");
            items.Add("sumkfhdqty").DisplayColumn = ("kfhdqty");
            items.Add("sumxnkcqty").DisplayColumn = ("xnkcqty");
        }
        
        /// <summary>
        /// Mutates and returns the same table. Display columns are strings when ifdisplayunit is
        /// true, so they can hold unit text, and decimals otherwise. dwgx, fzsl1 and fzsl2 are
        /// always strings, and the sum* columns are always decimals.
        /// </summary>
        public DataTable GetResultTable(DataTable dt)
        {
            //是否双单位方式显示金额?
            bool content = UserConfig.DoubleUnit;
            //是否需要显示基辅单位数量?
            bool contentUnit = queryParams.GetValue<bool>("ifdisplayunit", false);
            #region 动态添加列。如果不需要辅单位数量，将数量转换为整数。
            if (contentUnit)
            {
                dt.Columns.Add("dwgx", typeof(string));
                dt.Columns.Add("fzsl1", typeof(string));
                dt.Columns.Add("fzsl2", typeof(string));
                dt.Columns.Add("zmqty", typeof(string));
                dt.Columns.Add("jj", typeof(string));
                dt.Columns.Add("jc", typeof(string));
                dt.Columns.Add("sjczkc", typeof(string));
                dt.Columns.Add("rkqty", typeof(string));
                dt.Columns.Add("ckqty", typeof(string));
                dt.Columns.Add("kfhdqty", typeof(string));
                dt.Columns.Add("ycgdhqty", typeof(string));
                dt.Columns.Add("yxsdhqty", typeof(string));
                dt.Columns.Add("kxsdhqty", typeof(string));
                dt.Columns.Add("xnkcqty", typeof(string));
            }
            else
            {
                dt.Columns.Add("dwgx", typeof(string));
                dt.Columns.Add("fzsl1", typeof(string));
                dt.Columns.Add("fzsl2", typeof(string));
                dt.Columns.Add("zmqty", typeof(decimal));
                dt.Columns.Add("jj", typeof(decimal));
                dt.Columns.Add("jc", typeof(decimal));
                dt.Columns.Add("sjczkc", typeof(decimal));
                dt.Columns.Add("rkqty", typeof(decimal));
                dt.Columns.Add("ckqty", typeof(decimal));
                dt.Columns.Add("kfhdqty", typeof(decimal));
                dt.Columns.Add("ycgdhqty", typeof(decimal));
                dt.Columns.Add("yxsdhqty", typeof(decimal));
                dt.Columns.Add("kxsdhqty", typeof(decimal));
                dt.Columns.Add("xnkcqty", typeof(decimal));
            }
            dt.Columns.Add("sumzmqty", typeof(decimal));
            dt.Columns.Add("sumjj", typeof(decimal));
            dt.Columns.Add("sumjc", typeof(decimal));
            dt.Columns.Add("sumsjczkc", typeof(decimal));
            dt.Columns.Add("sumrkqty", typeof(decimal));
            dt.Columns.Add("sumckqty", typeof(decimal));
            dt.Columns.Add("sumycgdhqty", typeof(decimal));
            dt.Columns.Add("sumyxsdhqty", typeof(decimal));
            dt.Columns.Add("sumkxsdhqty", typeof(decimal));
            dt.Columns.Add("sumkfhdqty", typeof(decimal));
            dt.Columns.Add("sumxnkcqty", typeof(decimal));
            #endregion

            string baseUnitName, unitName;
            decimal decQty = 0;
            decimal soneNum = 0;

            // Raw procedure quantities are copied first, so sums reflect unconverted values no
            // matter which display branch runs later.
            foreach (DataRow row in dt.Rows)
            {
                //合计
                row["sumzmqty"] = row["qty"];
                row["sumjj"] = row["borrowqty"];
                row["sumjc"] = row["lendqty"];
                row["sumsjczkc"] = row["factqty"];
                row["sumrkqty"] = row["rqty"];
                row["sumckqty"] = row["cqty"];
                row["sumycgdhqty"] = row["buyorderqty"];
                row["sumyxsdhqty"] = row["saleorderqty"];
                row["sumkxsdhqty"] = row["salecanqty"];
                row["sumkfhdqty"] = row["kfhqty"];
                row["sumxnkcqty"] = row["virtualqty"];

                //转换其他的

                baseUnitName = row["baseunitname"].ToString();
                unitName = row["unitname"].ToString();
                soneNum = Convert.ToDecimal(row["sonnum"]);
                // A missing unitrate counts as 1, so only an explicit zero rate fails the rate
                // checks below; those checks also keep the division by the rate from hitting zero.
                if (row["unitrate"] is DBNull)
                    decQty = 1;
                else
                    decQty = Convert.ToDecimal(row["unitrate"]);

                // The unit relation is shown only when sonnum is zero, both unit names exist and
                // the rate is non-zero. It is built as "1", unit2, "=", the rate formatted to 4
                // places and the base unit name.
                if (soneNum == 0 && unitName != "" && baseUnitName != "" && decQty != 0)
                    row["dwgx"] = "1" + row["unit2"] + "=" + AppUtils.FormatNumberZeroQty(decQty,4) + baseUnitName;
                else
                    row["dwgx"] = "";
                // Rows with a non-zero sonnum get no secondary quantities; rows lacking a unit
                // name or rate get "0" in both.
                if (soneNum != 0)
                {
                    row["fzsl1"] = "";
                    row["fzsl2"] = "";
                }
                else
                {
                    if (unitName != "" && baseUnitName != "" && decQty != 0)
                    {
                        // fzsl2 divides qty by the rate: qty 30 with rate 12 gives 2.5 before
                        // formatting, followed by unitName. fzsl1 holds StockUtils.Translating's
                        // text for the same inputs.
                        row["fzsl1"] = StockUtils.Translating(Convert.ToDecimal(row["qty"]), decQty, baseUnitName, unitName);
                        row["fzsl2"] = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(Convert.ToDecimal(row["qty"]) / decQty),4) + unitName;
                    }
                    else
                    {
                        row["fzsl1"] = "0";
                        row["fzsl2"] = "0";
                    }
                }

                #region 转换数量,如果不需要显示辅单位数量，将数量转换为整数。

                // Unit-converted text is used only when both unit names exist, the rate is
                // non-zero, UserConfig.DoubleUnit is on and ifdisplayunit was requested; in every
                // other case each display column gets its raw value formatted to 4 places.
                if (unitName != "" && baseUnitName != "" && decQty != 0 && content != false && contentUnit)
                {
                    row["zmqty"] = StockUtils.Translating(Convert.ToDecimal(row["qty"]), decQty, baseUnitName, unitName);
                    row["jj"] = StockUtils.Translating(Convert.ToDecimal(row["borrowqty"]), decQty, baseUnitName, unitName);
                    row["jc"] = StockUtils.Translating(Convert.ToDecimal(row["lendqty"]), decQty, baseUnitName, unitName);
                    row["sjczkc"] = StockUtils.Translating(Convert.ToDecimal(row["factqty"]), decQty, baseUnitName, unitName);
                    row["rkqty"] = StockUtils.Translating(Convert.ToDecimal(row["rqty"]), decQty, baseUnitName, unitName);
                    row["ckqty"] = StockUtils.Translating(Convert.ToDecimal(row["cqty"]), decQty, baseUnitName, unitName);
                    row["kfhdqty"] = StockUtils.Translating(Convert.ToDecimal(row["kfhqty"]), decQty, baseUnitName, unitName);
                    row["ycgdhqty"] = StockUtils.Translating(Convert.ToDecimal(row["buyorderqty"]), decQty, baseUnitName, unitName);
                    row["yxsdhqty"] = StockUtils.Translating(Convert.ToDecimal(row["saleorderqty"]), decQty, baseUnitName, unitName);
                    row["kxsdhqty"] = StockUtils.Translating(Convert.ToDecimal(row["salecanqty"]), decQty, baseUnitName, unitName);
                    row["xnkcqty"] = StockUtils.Translating(Convert.ToDecimal(row["virtualqty"]), decQty, baseUnitName, unitName);
                }
                else
                {
                    row["zmqty"] = AppUtils.FormatNumberZeroQty(row["qty"], 4);
                    row["jj"] = AppUtils.FormatNumberZeroQty(row["borrowqty"], 4);
                    row["jc"] = AppUtils.FormatNumberZeroQty(row["lendqty"], 4);
                    row["sjczkc"] = AppUtils.FormatNumberZeroQty(row["factqty"], 4);
                    row["rkqty"] = AppUtils.FormatNumberZeroQty(row["rqty"], 4);
                    row["ckqty"] = AppUtils.FormatNumberZeroQty(row["cqty"], 4);
                    row["kfhdqty"] = AppUtils.FormatNumberZeroQty(row["kfhqty"], 4);
                    row["ycgdhqty"] = AppUtils.FormatNumberZeroQty(row["buyorderqty"], 4);
                    row["yxsdhqty"] = AppUtils.FormatNumberZeroQty(row["saleorderqty"], 4);
                    row["kxsdhqty"] = AppUtils.FormatNumberZeroQty(row["salecanqty"], 4);
                    row["xnkcqty"] = AppUtils.FormatNumberZeroQty(row["virtualqty"], 4);
                }
                #endregion

            }

            // The same table instance comes back with the added columns filled for every row.
            return dt;
        }
    }
}
