/*
 * Serves the sales ranking reports by color, by size, or by product with color and/or size.
 * Initialize reads the mode page parameter and sets the title, which color, size and product
 * columns are visible, and the print permission. It then fills default filter values and puts a
 * delayed-query paging data source into the context. That source later sends the mode and the
 * page's filters, together with the current user id, to the FN_FZPHBGetCS stored procedure, and
 * sums the qty column.
 */
using System;
using System.Web.Configuration;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// WEB报表系统销售统计——销售颜色尺码类报表
    /// </summary>
    public class UQryBPEKSaleOrderCSService : PageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // A missing mode becomes an empty string, which falls through to the default branch.
            string mode = this.PageParams.GetValue<string>("mode", "");

            // Each mode turns on the columns it covers: CR color only, SE size only, CS color and
            // size, PC product and color, PS product and size, PCS all three. Print permissions
            // are reused: CS shares YSXSPXB_DY with CR, PS shares CMXSPXB_DY with SE, and PC and
            // PCS share SPYSCMXSPXB_DY.
            switch (mode)
            {
                case "CR":
                    this.Context["title"] = "颜色销售排行榜";
                    this.Context["IsVisibleColor"] = true;
                    this.Context["IsVisibleSize"] = false;
                    this.Context["IsVisiblePtype"] = false;
                    this.Context["enablePrint"] = UserLimit.YSXSPXB_DY;
                    break;
                case "SE":
                    this.Context["title"] = "尺码销售排行榜";
                    this.Context["IsVisibleColor"] = false;
                    this.Context["IsVisibleSize"] = true;
                    this.Context["IsVisiblePtype"] = false;
                    this.Context["enablePrint"] = UserLimit.CMXSPXB_DY;
                    break;
                case "CS":
                    this.Context["title"] = "颜色尺码销售排行榜";
                    this.Context["IsVisibleColor"] = true;
                    this.Context["IsVisibleSize"] = true;
                    this.Context["IsVisiblePtype"] = false;
                    this.Context["enablePrint"] = UserLimit.YSXSPXB_DY;
                    break;
                case "PC":
                    this.Context["title"] = "商品颜色销售排行榜";
                    this.Context["IsVisibleColor"] = true;
                    this.Context["IsVisibleSize"] = false;
                    this.Context["IsVisiblePtype"] = true;
                    this.Context["enablePrint"] = UserLimit.SPYSCMXSPXB_DY;
                    break;
                case "PS":
                    this.Context["title"] = "商品尺码销售排行榜";
                    this.Context["IsVisibleColor"] = false;
                    this.Context["IsVisibleSize"] = true;
                    this.Context["IsVisiblePtype"] = true;
                    this.Context["enablePrint"] = UserLimit.CMXSPXB_DY;
                    break;
                case "PCS":
                    this.Context["title"] = "商品颜色尺码销售排行榜";
                    this.Context["IsVisibleColor"] = true;
                    this.Context["IsVisibleSize"] = true;
                    this.Context["IsVisiblePtype"] = true;
                    this.Context["enablePrint"] = UserLimit.SPYSCMXSPXB_DY;
                    break;
                // An unknown mode sets no title, no visibility flags and no enablePrint, so those
                // keys stay absent from the context.
                default:
                    break;
            }

            // The captions and field names for the color and size columns are the same for every
            // mode.
            this.Context["CaptionColor"] = "颜色";
            this.Context["CaptionSize"] = "尺码";
            this.Context["NameColor"] = "cname";
            this.Context["NameSize"] = "sname";

            // Default form values: dates from the month-processing start to today, plus the branch
            // id and its display name.
            IHashObject obj = new HashObject();
            obj["startdate"] = AppUtils.CheckMonthProcDate();
            obj["enddate"] = AppUtils.GetCruDate();
            //非加盟商时默认机构为本店
            obj["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            // For a Jm operator, cfullname is looked up from the operator's own BranchID; for
            // everyone else it is the fixed 内部机构 that goes with id "00001".
            obj["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = obj;

            this.Context["UQryBPEKSaleOrderCSSource"] = new UQryBPEKSaleOrderCSSource(this.PageParams);
        }
    }

    /// <summary>
    /// WEB报表系统销售统计——销售颜色尺码类表格的数据源
    /// </summary>
    [Serializable()]
    [DelayQueryAttribute]
    public class UQryBPEKSaleOrderCSSource : XWDbPagerDataSource
    {
        public UQryBPEKSaleOrderCSSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The page parameters serve as the query parameters; DoQuery reads mode, ptypeid,
            // btypeid, etypeid, ktypeid, ctypeid, startdate and enddate from them.
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("@cMode", queryParams["mode"]);
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            // The page's ctypeid becomes the procedure's @BranchId, and the dates go to @BeginData
            // and @EndData.
            dbHelper.AddParameter("@BranchId", queryParams["ctypeid"]);
            dbHelper.AddParameter("@BeginData", queryParams["startdate"]);
            dbHelper.AddParameter("@EndData", queryParams["enddate"]);
            // period, cname and sname are always sent empty and ifjs as 0; the operator id comes
            // from the logged-in user, not from the page.
            dbHelper.AddParameter("@period", string.Empty);
            dbHelper.AddParameter("@cname", string.Empty);
            dbHelper.AddParameter("@sname", string.Empty);
            dbHelper.AddParameter("@ifjs", 0);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());

            return dbHelper.ExecuteProcedure("FN_FZPHBGetCS");
        }

        /// <summary>
        /// Only qty gets a summary entry.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
        }
    }
}
