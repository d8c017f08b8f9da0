/*
 * Serves a detail ledger page for one product, or product category, within a warehouse and date
 * range. Initialize looks up the product's name and child count and sets the titles, the cost text
 * and the visibility flags. BuyQueryDetailDataSource rewrites the page parameters into the fixed
 * argument set of Gp_QueryMx_Cqh. BuyQueryDetailHelper splits each row's signed quantity into in
 * and out columns.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Sale;
using Galbenia.XiWa.Script;
using CarpaServer.Service;
using System.Data;

/// <summary>
///BuyQueryDetailBaseService 的摘要说明
/// </summary>
namespace CarpaServer.Buy
{
    [NeedLogin]
    public class BuyQueryDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            
            IHashObject obj = new HashObject();
            string ktypeId = PageParams["ktypeid"].ToString();
            string ptypeId = PageParams["parid"].ToString();
           string  ptypeName = string.Empty;
            int sonnum = 0;
            using (DbHelper DbHelper = AppUtils.CreateDbHelper())
            {

                // parid is treated as a product id; a nonzero sonnum means it has children.
                DataRow row = DbHelper.ExecuteFirstRowSQL("select sonnum,fullname from ptype where typeid='" + ptypeId.Replace("'", "''") + "'");
                if (row != null)
                {
                    ptypeName = row["fullname"].ToString();
                    // No row leaves sonnum at 0 and the name empty, so the title falls back to
                    // product name.
                    sonnum = Convert.ToInt16(row["sonnum"]);
                }
            }
            Context["BuyQueryDetailDataSource"] = new BuyQueryDetailDataSource(PageParams);
            Context["ktypeName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeId);
            Context["ptypeName"] = ptypeName;
            Context["ptypeTitle"] = sonnum == 0 ? "商品名称" : "商品类别";
            Context["startDate"] = AppUtils.DateToStr(PageParams["startdate"]);
            Context["endDate"] = AppUtils.DateToStr(PageParams["enddate"]);
            // Users without the cost-price limit get **** as placeholder text; others get an empty
            // string.
            Context["passWordText"] = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Context["obj"] = obj;
            //创建报表权限
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "buyReport");
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["totalVisible"] = authority.CanShow("total");
        }
    }
    [Serializable]
    public class BuyQueryDetailDataSource : XWDbPagerDataSource
    {
        public BuyQueryDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Whatever the page sent, btypeid is forced to "0".
            queryParams["btypeid"] = "0";
            queryParams.CheckSetValue("sortfield", "");
            queryParams.CheckSetValue("sorttype", "");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["atypeid"] = "0000100001";  ///  "存货期初余额"
            queryParams["ptypeid"] = queryParams["parid"];  //商品编号
            queryParams["BeginDate"] = queryParams["startdate"]; //开始日期
            queryParams["EndDate"] = queryParams["enddate"];   //结束日期
            // The query mode and starting balances are fixed: mode B, and zero opening quantity
            // and total as decimals.
            queryParams["cmode"] = "B";
            queryParams["PreQty"] = 0m;
            queryParams["PreTotal"] = 0m;
            queryParams["inttype"] =1;  //控制哪些单据不显示
            // The sort direction doubles as the procedure's orderby argument.
            queryParams["orderby"] = queryParams["sorttype"];
            // A missing or empty bill type becomes "0", while item_id and dtypeid become empty
            // strings.
            queryParams["billtype"] = string.IsNullOrEmpty(queryParams.GetValue<string>("billType")) ? "0" : queryParams["billType"];
            queryParams["item_id"] = string.IsNullOrEmpty(queryParams.GetValue<string>("item_id")) ? "" : queryParams["item_id"];
            queryParams["iscombined"] = "";
            queryParams["dtypeid"] = string.IsNullOrEmpty(queryParams.GetValue<string>("dtypeid")) ? "" : queryParams["dtypeid"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // 准备查询参数
            BuyQueryDetailHelper helper = new BuyQueryDetailHelper(dbHelper);
            //返回值
            return helper.DoQuery(queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These names include the columns FormatData adds after the query, so they exist when
            // summing.
            items.Add("inqty");// 入库数量明细
            items.Add("outqty");// 出库数量明细
            items.Add("total");// 金额明细
            items.Add("ninqty");// 辅计量单位
            items.Add("noutqty");// 辅计量单位
            items.Add("ntotal");
            items.Add("finqty");// 辅计量单位
            items.Add("foutqty");
        }
    }
    /// <summary>
    /// 采购往来明细账查询
    /// </summary>
    public class BuyQueryDetailHelper
    {
        DbHelper dbHelper;

        public BuyQueryDetailHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            IHashObject param = new HashObject();
            DataTable result = new DataTable();
            result = AppUtilsFunction.ExecuteProcedureAndOutputParameter("Gp_QueryMx_Cqh", queryParams, out param);
            return FormatData(result);
        }

        /// <summary>
        /// 格式化查询结果
        /// 需求：根据单据明细中的计量单位，如果数量大于0，明细显示为入库，数量在入库列中显示出来，结余列进行累计，反之亦然
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private DataTable FormatData(DataTable table)
        {
            // The six split columns are added after the query, so the procedure's result must not
            // already contain them or Add throws.
            table.Columns.Add("outqty", typeof(decimal));
            table.Columns.Add("inqty", typeof(decimal));

            table.Columns.Add("noutqty", typeof(decimal));
            table.Columns.Add("ninqty", typeof(decimal));


            table.Columns.Add("foutqty", typeof(decimal));
            table.Columns.Add("finqty", typeof(decimal));

            foreach (DataRow row in table.Rows)
            {
                // A positive qty counts as incoming; zero and negative count as outgoing. Each
                // branch clears the other side's three columns to DBNull.
                if (Convert.ToDecimal(row["qty"]) > 0)
                {
                    row["outqty"] = DBNull.Value;
                    row["noutqty"] = DBNull.Value;
                    row["foutqty"] = DBNull.Value;

                    row["inqty"] = Math.Abs(Convert.ToDecimal(row["qty"]));
                    // A null rate counts as 1. qty 12 with rate 6 gives inqty 12 and ninqty 2,
                    // while finqty is the absolute nqty; the rate must not be zero.
                    row["ninqty"] = Math.Abs(Convert.ToDecimal(row["qty"])) / Convert.ToDecimal(row["rate"] is DBNull ? 1 : row["rate"]);
                    row["finqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
                else
                {
                    row["finqty"] = DBNull.Value;
                    row["inqty"] = DBNull.Value;
                    row["ninqty"] = DBNull.Value;

                    // Out quantities are shown positive: qty -12, rate 6 gives outqty 12 and
                    // noutqty 2.
                    row["outqty"] = Math.Abs(Convert.ToDecimal(row["qty"]));
                    row["noutqty"] = Math.Abs(Convert.ToDecimal(row["qty"])) / Convert.ToDecimal(row["rate"] is DBNull ? 1 : row["rate"]);
                    row["foutqty"] = Math.Abs(Convert.ToDecimal(row["nqty"]));
                }
            }
            return table;
        }
    }

}
