/*
 * Drives a line-style order summary report. PageParams "flag" picks sales ("0", the default) or
 * purchase ("1"). "querytype" picks the grouping: 1 product, 2 trading unit, 3 employee, 4
 * warehouse. Initialize builds the title from both values, applies permissions and sets up the
 * unit selector. doLoading sets the grid's id column type and layout. DoShowDetail opens an order
 * detail query filtered to the selected row. doonchange re-queries with the chosen unit
 * conversion.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Carpa.Net;
using CarpaServer.Stat.Proxy;
using CarpaClient.Sale;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Stat
{
    public class SaleOrderCollectLineQueryAction : ReportBasePager<SaleOrderCollectLineQueryForm, SaleOrderCollectLineQueryServiceProxy>
    {
        public override void Initialize() {
            base.Initialize();
            Init();
            HandLimit();
            // The unit selector is shown only for the sales report (flag "0"). When "unitconvert"
            // is missing, index 3 is preselected.
            Form.unit.IsVisible = PageParams.GetValue<string>("flag", "0") == "0"; // 采购汇总线性没有换算
            Form.unit.SelectedIndex = PageParams.GetValue<int>("unitconvert", 3);
        }

        public override bool ExportLimit() {
            // Export and print use purchase order permissions only when flag is "1". Any other
            // value, or a missing flag, uses the sales order permissions.
            return PageParams.GetValue<string>("flag", "0") == "1" ? Limit.LIMIT_BUYORDER_SUMINFO_EXPORT : Limit.LIMIT_SALE_ORDER_SUMINFO_EXPORT;
        }

        public override bool PrintLimit() {
            return PageParams.GetValue<string>("flag", "0") == "1" ? Limit.LIMIT_BUYORDER_SUMINFO_PRINT : Limit.LIMIT_SALE_ORDER_SUMINFO_PRINT;
        }

        #region 私有方法: 初始化

        private void Init() {
            // startdate, enddate and sfullname are read with the indexer and ToString, so these
            // parameters are expected to be present and non-null.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty branch name shows the fallback text for all subordinate branches.
            Form.stype.Text = PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;

            string columnName = "";
            string flag = PageParams.GetValue<string>("flag", "0");//判断是采购汇总线性查询还是销售
            // The querytype prefix is added to the base name. For example, flag "1" with querytype
            // "3" gives "职员采购汇总线性表". Values other than 1–4 leave the name without a prefix.
            columnName = flag == "1" ? "采购汇总线性表" : "销售汇总线性表";
            string querytype = PageParams.GetValue<string>("querytype", "1");
            switch (querytype)
            {
                case "1":
                    columnName = "商品" + columnName;
                    break;
                case "3":
                    columnName = "职员" + columnName;
                    break;
                case "4":
                    columnName = "仓库" + columnName;
                    break;
                case "2":
                    columnName = "往来单位" + columnName;
                    break;
            }
            // The same text becomes the window title, the label and the report name.
            Form.Title = columnName;
            Form.lblTitle.Text = columnName;
            Form.report.ReportName = columnName;
        }

        private void HandLimit() {
            // The detail button is first set from SALE_ORDER_GROUPMX. It is overridden only for
            // the purchase report when the user cannot see cost prices.
            Form.btnShowDetail.IsVisible = Limit.SALE_ORDER_GROUPMX;
            if (!Limit.LIMIT_CHECKCOSTPRICE && PageParams.GetValue<string>("flag", "0") == "1")
            {
                //采购汇总线性表限制功能按主单据对待
                Form.btnShowDetail.IsVisible = Limit.LIMIT_BUYORDER_MXINFO;
                // Masks these 15 price and amount columns with "****".
                Form.grid.Columns["pricew"].ReplaceText = "****";
                Form.grid.Columns["total"].ReplaceText = "****";
                Form.grid.Columns["taxtotal"].ReplaceText = "****";
                Form.grid.Columns["reachpricpe"].ReplaceText = "****";
                Form.grid.Columns["reachtotal"].ReplaceText = "****";
                Form.grid.Columns["reachtaxtotal"].ReplaceText = "****";
                Form.grid.Columns["notpriced"].ReplaceText = "****";
                Form.grid.Columns["nottotal"].ReplaceText = "****";
                Form.grid.Columns["nottaxtotal"].ReplaceText = "****";
                Form.grid.Columns["orderpricet"].ReplaceText = "****";
                Form.grid.Columns["ordertotal"].ReplaceText = "****";
                Form.grid.Columns["ordertaxtotal"].ReplaceText = "****";
                Form.grid.Columns["overproice"].ReplaceText = "****";
                Form.grid.Columns["overtotal"].ReplaceText = "****";
                Form.grid.Columns["overtaxtotal"].ReplaceText = "****";
            }
        }
        #endregion

        #region 事件处理

        /// <summary>
        /// 扫描单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoShowDetail(object sender, EventArgs e)
        {
            IHashObject dataRow = Form.grid.SelectedRowData;
            if (dataRow == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SaleOrderMxQueryAction));
            action.PageParams = this.PageParams;
            // Bill type 300 is used when flag is "0" and 301 otherwise; a missing flag is
            // treated as "0".
            action.PageParams["billtype"] = PageParams.GetValue<string>("flag", "0") == "0" ? "300" : "301";
            // The page's "includestop" value is passed on as "isstop".
            action.PageParams["isstop"] = PageParams.GetValue<int>("includestop");

            // querytype decides which id key gets the row's typeid: ptypeid, dealbtypeid, etypeid
            // or ktypeid for 1 to 4. Other values add no row filter.
            switch (PageParams.GetValue<string>("querytype"))
            {
                case "1":
                    action.PageParams["ptypeid"] = dataRow["typeid"];
                    break;
                case "2":
                    action.PageParams["dealbtypeid"] = dataRow["typeid"];
                    break;
                case "3":
                    action.PageParams["etypeid"] = dataRow["typeid"];
                    break;
                case "4":
                    action.PageParams["ktypeid"] = dataRow["typeid"];
                    break;
                default:
                    break;
            }
            action.ExecuteMDI();
        }

        public void doLoading(object sender, EventArgs e) {
            // querytype is read as an integer here. Any value outside 1–4 keeps the "ptype" column
            // type.
            int i = PageParams.GetValue<int>("querytype");
            string type = "ptype";
            switch (i) {
                case 1:
                    type = "ptype";
                    break;
                case 2:
                    type = "btype";
                    break;
                case 3:
                    type = "etype";
                    break;
                case 4:
                    type = "ktype";
                    break;
            }
            ((XWBaseInfoColumn)Form.grid.Columns["typeid"]).TypeName = type;

            // Each grouping has its own column layout. For example, querytype 2 gives ConfigID 3.
            Form.grid.ConfigID = i + 1;
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e) {
            IHashObject data = (IHashObject)e.RowData;
            bool billover = data.GetValue<bool>("billover");

            // Rows whose billover flag is true are drawn in red.
            if (billover) e.TextColor = "red";
        }

        public void doShowDetail(object sender, EventArgs e) {
            // Lower-case handler name, forwarding to DoShowDetail.
            DoShowDetail(sender, e);
        }

        public void doonchange(object sender, EventArgs e)
        {
            // Takes the current form values, adds the chosen unit conversion as a string and
            // re-queries the grid.
            IHashObject param = Form.SaveData();
            param["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(param);
        }
        #endregion

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public SaleOrderCollectLineQueryAction(SaleOrderCollectLineQueryForm form) : base(form) { }

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public SaleOrderCollectLineQueryAction()
            : base()
        {
        }

        /// <summary>
        /// 加载页面.
        /// </summary>
        /// <returns></returns>
        protected override SaleOrderCollectLineQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleOrderCollectLineQueryForm>("Stat/SaleOrderCollectLineQuery.gaml");
        }
    }
}
