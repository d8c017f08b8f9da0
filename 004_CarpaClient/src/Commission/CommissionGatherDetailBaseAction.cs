/*
 * Drives a commission summary-detail report for the type codes WB, WK, SB and SK, whose first
 * letter separates the W and S sides. Initialize sets the titles, column masking and visibility.
 * It also stores the full code and its first letter in TypeField and inputType, which
 * doGetReportMasterData reads later instead of the page parameters. Before each data bind,
 * doGridBeforeDataBind stamps a newRowNo on every row of the page, and doGetGridRowNo shows that
 * value as the row number. Export and print permissions are chosen per code, and unknown codes are
 * allowed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows;
using Galbenia.Web;
using CarpaServer.Utils.Proxy;
namespace CarpaClient.Commission
{
    public class CommissionGatherDetailBaseAction : ReportBasePager<CommissionGatherDetailBaseForm, CarpaServer.Commission.Proxy.CommissionGatherDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            string synId = PageParams.GetValue<string>("type", "");
            string title = string.Empty;
            switch (synId)
            {
                case "WB":
                    title = "委托客户汇总明细表";
                    break;
                case "WK":
                    title = "委托库存汇总明细表";
                    break;
                case "SB":
                    title = "受托客户汇总明细表";
                    break;
                case "SK":
                    title = "受托库存汇总明细表";
                    break;
                default:
                    break;
            }
            Form.Title = title;
            Form.lblReport.Text = title;
            Form.tReport.ReportName = title;
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startdate") + "至" + PageParams.GetValue<string>("enddate") + ")";
            // The comparisons with AppUtils.Left(synId, 1) group the codes by their first
            // character: WB and WK with W, SB and SK with S. Price and anprice are masked only on
            // the S side when the cost-price permission is missing.
            Form.grid.Columns["price"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && AppUtils.Left(synId, 1) == "S" ? "****" : string.Empty;
            Form.grid.Columns["anprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && AppUtils.Left(synId, 1) == "S" ? "****" : string.Empty;
            // The cost, margin and margin-rate columns are masked purely by the permission. The
            // visibility settings below also restrict them to the W side.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
            Form.grid.Columns["costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
            Form.grid.Columns["maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";
            Form.grid.Columns["maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? string.Empty : "****";

            // Total in-money follows the same rule as price: it is masked only for S codes without
            // the cost-price permission.
            Form.grid.Columns["totalinmoney"].ReplaceText = AppUtils.Left(synId, 1) == "S" && !Limit.LIMIT_CHECKCOSTPRICE ? "****" : string.Empty;

            Form.grid.Columns["costprice"].IsVisible = AppUtils.Left(synId, 1) == "W";
            Form.grid.Columns["costtotal"].IsVisible = AppUtils.Left(synId, 1) == "W";
            Form.grid.Columns["maoli"].IsVisible = AppUtils.Left(synId, 1) == "W";
            Form.grid.Columns["maolilu"].IsVisible = AppUtils.Left(synId, 1) == "W";
            // Storing the code on the form lets doGetReportMasterData choose its summaries without
            // reading PageParams again.
            Form.TypeField.Value = synId;
            Form.inputType.Value = AppUtils.Left(synId, 1);
        }


        public override bool ExportLimit()
        {
            string synId = PageParams.GetValue<string>("type", "");
            // Each known code maps to its own export permission. WB and SB use the same flags as
            // the ledger report's W and S types. An empty or unknown code returns true, which
            // allows the export.
            if (synId == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_EXPORT;
            else if (synId == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_EXPORT;
            else if (synId == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_EXPORT;
            else if (synId == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_EXPORT;
            else
                return true;
        }

        public override bool PrintLimit()
        {
            string synId = PageParams.GetValue<string>("type", "");
            if (synId == "WB")
                return Limit.LIMIT_COMMISSION_WBP_STAT_PRINT;
            else if (synId == "WK")
                return Limit.LIMIT_COMMISSION_WK_STAT_PRINT;
            else if (synId == "SB")
                return Limit.LIMIT_COMMISSION_SGP_STAT_PRINT;
            else if (synId == "SK")
                return Limit.LIMIT_COMMISSION_SK_STAT_PRINT;
            else
                return true;
        }

        /// <summary>
        /// 单据预览
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doShowBill(object sender, EventArgs e)
        {
            // With no row selected the handler does nothing.
            IHashObject currentRow = Form.grid.SelectedRowData;
            if (currentRow == null) return;
            // A row with billtype 0 has no bill to open, so the user is asked to pick a concrete
            // bill instead.
            if (currentRow.GetValue<int>("billtype") != 0)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
            else
                Galbenia.Windows.Common.MessageBox.Show("请选择具体单据!");
        }

        /// <summary>
        /// 排序设置
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doOrder(object sender, EventArgs e)
        {
            // The four labels, the four field names and the ranks 0 to 3 are given as parallel
            // comma-separated lists.
            string text = "按日期排序,按单据编号排序,按数量,按单据类型";
            string value = "billdate,billcode,qty,billtype";
            string rank = "0,1,2,3";
            string tip = "选中即按升序排列（缺省按降序排列）";
            string defaultRank = "0";
            new SortNormalTraveler(text, value, rank, tip, defaultRank).Sort(Form.grid);
        }
        /// <summary>
        /// 报表主区域数据提取事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        public void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            IHashObject _params = new HashObject();
            decimal? pqty = GetSummaryValue("qty");
            decimal? ptotalInmoney = GetSummaryValue("totalinmoney");
            string type = Form.TypeField.Value == null ? "" : Form.TypeField.Value.ToString();
            decimal? pcosts = null;
            decimal? pMaolis = null;
            // Cost and margin summaries are read only for WB and WK. The other codes get 0 for
            // both keys in the check below, so the hash always holds all four keys.
            if (type == "WB" || type == "WK")
            {
                pcosts = GetSummaryValue("costtotal");
                pMaolis = GetSummaryValue("maoli");

                _params["pcosttotal"] = pcosts;
                _params["pmaoli"] = pMaolis;
            }
            _params["pqty"] = pqty;
            _params["ptotalinmoney"] = ptotalInmoney;
            if (type != "WB" && type != "WK")
            {
                _params["pcosttotal"] = 0;
                _params["pmaoli"] = 0;
            }
            e.Data = _params;
            //设置报表打印模板中绑定的列
            e.AddMasterField("数量合计", "qtysum", true);
            e.AddMasterField("商品未结算金额合计", "totalsum", true);
            // Here the field set is chosen by inputType, the first letter, while the values above
            // were chosen by the full code. For W the cost and margin fields are added as well.
            string datatype = Form.inputType.Value == null ? "" : Form.inputType.Value.ToString();
            if (datatype == "W")
            {
                e.AddMasterField("成本金额合计", "costtotalsum", true);
                e.AddMasterField("毛利合计", "maolisum", true);
            }

            // This second hash holds the grid footers under the same names just registered as
            // master fields. It is the value e.Data holds when the handler returns.
            IHashObject value = new HashObject();
            value["qtysum"] = Form.grid.Columns["qty"].Footer;
            value["totalsum"] = Form.grid.Columns["totalinmoney"].Footer;
            if (datatype == "W")
            {
                value["costtotalsum"] = Form.grid.Columns["costtotal"].Footer;
                value["maolisum"] = Form.grid.Columns["maoli"].Footer;
            }
            e.Data = value;
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {

        }

        public void doGridBeforeDataBind(object sender, EventArgs e) {
            DataGrid grid = (DataGrid)sender;
            // Numbering starts at PageItemIndex + 1. Example: if PageItemIndex is 20, the first
            // counted row gets 21.
            int pageNo = grid.Pager.PageItemIndex + 1;
            IList dataSource = grid.DataSource;
            foreach (IHashObject myData in dataSource) {
                string newRowNo;
                // A missing or empty bname1 is normalised to the text null. A row whose bname1 is
                // literally the text null is therefore numbered the same way.
                bool isBname1Null = string.IsNullOrEmpty( myData["bname1"] as string);
                string bname1;
                if (isBname1Null) {
                    bname1 = "null";
                }
                else
                    bname1 = myData["bname1"] as string;
                // Only rows without bname1 receive a sequential number. Rows with a bname1 get an
                // empty number and do not advance the counter. Example: starting at 1, the
                // sequence empty, X, empty gives 1, blank, 2.
                if (bname1 == "null") {
                    newRowNo = pageNo.ToString();
                    pageNo++;
                }
                else {
                    newRowNo = string.Empty;
                }
                myData["newRowNo"] = newRowNo;
            }
        }
        /// <summary>
        /// 滑动提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            AppUtils.SetGatherTip(sender, e);
        }

        public void doGetGridRowNo(object sender, DataGridGetRowNoEventArgs e) {
            IHashObject obj = (IHashObject)e.RowData;
            // This shows the number stamped before binding. A missing or non-string newRowNo gives
            // null.
            e.RowNo = obj["newRowNo"] as string;
        }

        /// <summary>
        /// The value starts at 0 and falls back to 0 if the lookup, the cast or the read throws. A
        /// column whose SummaryValue is itself null yields null.
        /// </summary>
        private decimal? GetSummaryValue(string ColumnKey)
        {
            decimal? value = new decimal(0);
            try
            {
                Column col = Form.grid.Columns[ColumnKey] as Column;
                value = col.SummaryValue;
            }
            catch
            {
                value = new decimal(0);
            }
            return value;
        }

        #region 窗体加载事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">事件触发源</param>
        /// <param name="e">事件参数</param>
        internal void doFormLoade(object sender, EventArgs e)
        {
            string synId = PageParams.GetValue<string>("type", "");
            switch (synId)
            {
                case "WB":
                case "SB":
                    break;
            }
        }
        #endregion

        #region 构造函数

        public CommissionGatherDetailBaseAction(CommissionGatherDetailBaseForm form) : base(form) { }
        public CommissionGatherDetailBaseAction() { }
        protected override CommissionGatherDetailBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CommissionGatherDetailBaseForm>("Commission/CommissionGatherDetailBase.gaml");
        }
        #endregion
    }
}
