/*
 * Shows a points-history report for one VIP card. InitPage builds a header from page parameters:
 * date range, card number, holder, starting points and points before the period. It also wires the
 * grid events and a view-document button. After the first data bind, the points held before the
 * period are derived from the first row and written into that header. Double-clicking a row or
 * pressing the button opens the source document. The row's dealtype decides which viewer opens it.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using Galbenia.Windows.Gaml;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// 会员卡积分明细
    /// </summary>
    public class VipIntegralDetail : ReportPage<VipIntegralDetailServiceProxy>
    {
        /// <summary>
        /// Permission id checked for opening this report.
        /// </summary>
        public override int  Limit()
        {
            //会员卡积分查询
            return 381;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Report;
        }

        /// <summary>
        /// 添加表格列
        /// </summary>
        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 649;
            List<Column> columns = new List<Column>();
            // The vchcode, dealtype and dealid columns carry the keys that QueryBillButtonClick
            // reads from the selected row.
            columns.Add(HHColumn.IntColumn("vchtypeid", "vchtypeid", false, true));
            columns.Add(HHColumn.TextColumn("单据类型", "vchname", true, true));
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            columns.Add(HHColumn.IntColumn("DealType", "dealtype", false, true));
            columns.Add(HHColumn.IntColumn("DealID", "dealid", false, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.DateColumn("日期", "consumedate", true, true));
            columns.Add(HHColumn.TotalColumn("积分金额", "consumetotal", true, true));
            columns.Add(HHColumn.TotalColumn("本次积分", "integral", true, true));
            // The available-points column has sorting and expressions turned off.
            XWNumberColumn dc4 = (XWNumberColumn)HHColumn.TotalColumn("可用积分", "Integral1", true, true);
            dc4.AllowSort = false;
            dc4.AllowExpression = false;
            columns.Add(dc4);
            columns.Add(HHColumn.TextColumn("积分描述", "plancomment", true, true));
            columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true));
            return columns;
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            // The same grid configuration id as in AppendGridColumns.
            MainForm.Grid.ConfigID = 649;
            MainForm.Title = "会员卡积分明细";
            MainForm.PageTitle.Text = "会员卡积分明细";
            MainForm.BaseInfoTreeView.IsVisible = false;

            TextLabel searchTime = new TextLabel();
            searchTime.Label = "查询时间:";
            searchTime.Width = 200;
            searchTime.Name = "searchTime";
            searchTime.Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            MainForm.Controls.Add(searchTime);
            MainForm.SecondLeft.Items.Add(searchTime);

            TextLabel searchBeforeNow = new TextLabel();
            searchBeforeNow.Label = "此前积分:";
            searchBeforeNow.Width = 150;
            searchBeforeNow.Name = "searchBeforeNow";
            // Starts from the page parameter or "0". Grid_AfterDataBind replaces it with a value
            // derived from the first row.
            searchBeforeNow.Text = PageParams.GetValue<string>("beforenow", "0");
            MainForm.Controls.Add(searchBeforeNow);
            MainForm.SecondLeft.Items.Add(searchBeforeNow);

            TextLabel searchIniIntegral = new TextLabel();
            searchIniIntegral.Label = "初始积分:";
            searchIniIntegral.Width = 150;
            searchIniIntegral.Name = "searchIniIntegral";
            searchIniIntegral.Text = PageParams.GetValue<double>("iniintegral", 0).ToString();
            MainForm.Controls.Add(searchIniIntegral);
            MainForm.SecondLeft.Items.Add(searchIniIntegral);

            TextLabel searchCardno = new TextLabel();
            searchCardno.Label = "会员卡号:";
            searchCardno.Width = 150;
            searchCardno.Name = "searchCardno";
            searchCardno.Text = PageParams.GetValue<string>("cardno");
            MainForm.Controls.Add(searchCardno);
            MainForm.SecondLeft.Items.Add(searchCardno);

            TextLabel searchHoldername = new TextLabel();
            searchHoldername.Label = "持卡人:";
            searchHoldername.Width = 150;
            searchHoldername.Name = "searchHoldername";
            searchHoldername.Text = PageParams.GetValue<string>("holdername");
            MainForm.Controls.Add(searchHoldername);
            MainForm.SecondLeft.Items.Add(searchHoldername);

            GraspControls.GraspButton btn = new GraspControls.GraspButton();
            btn.Text = "查看单据";
            btn.Name = "queryBillButton";
            btn.Click += new EventHandler(QueryBillButtonClick);
            MainForm.Controls.Add(btn);
            MainForm.BottomLeft.Items.Add(btn);
            // Double-clicking a row does the same as pressing the view-document button.
            MainForm.Grid.AfterDataBind += new EventHandler(Grid_AfterDataBind);
            MainForm.Grid.RowDoubleClick += new EventHandler(QueryBillButtonClick);
        }

        /// <summary>
        /// Points before the period = available points in the first row minus that row's own
        /// points. For example, 120 − 20 gives 100. The BeforeNowFlag page parameter makes this run
        /// once per page, so later rebinds keep the first value. An empty result leaves the header
        /// as it was.
        /// </summary>
        internal void Grid_AfterDataBind(object sender, EventArgs e)
        {
            System.Collections.IList list = MainForm.Grid.DataSource;
            if (list == null || list.Count == 0)
                return;
            decimal result = ((Carpa.Collections.IHashObject)list[0]).GetValue<decimal>("integral", 0);
            decimal result1 = ((Carpa.Collections.IHashObject)list[0]).GetValue<decimal>("integral1", 0);
            if (PageParams.GetValue<bool>("BeforeNowFlag", false) == false)
            {
                MainForm.FindControl<TextLabel>("searchBeforeNow").Text = FormatData.FormatQty(result1 - result).ToString();
                PageParams["BeforeNowFlag"] = true;
            }
        }

        /// <summary>
        /// Rows with no document code, and rows with dealtype 0 or 1, are reported as not viewable.
        /// Dealtype −1 opens the document read-only. Dealtype 2 opens the points product-change
        /// action as a modal window for that document, entry and card. Other dealtype values do
        /// nothing.
        /// </summary>
        internal void QueryBillButtonClick(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject hr = MainForm.Grid.SelectedRowData;
            if (hr == null)
                return;
            int vchcode = hr.GetValue<int>("vchcode");
            UIUtils.CheckError(vchcode == 0, "该单据类型不能查看原始单据！");

            int dealType = hr.GetValue<int>("dealtype");
            UIUtils.CheckError(dealType == 0 || dealType == 1, "该单据类型不能查看原始单据！");

            if (dealType == -1)
            {
                ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Browse, null);
            }
            else if (dealType == 2)
            {
                // The action gets browse mode, the document code, the entry id and this page's
                // card id before it opens.
                VipCardIntegrationChangePtypeAction acton = new VipCardIntegrationChangePtypeAction();
                acton.PageParams["bosState"] = BillOpenState.Browse;
                acton.PageParams["Vchcode"] = vchcode;
                acton.PageParams["dealid"] = hr.GetValue<int>("dealid");
                acton.PageParams["CardID"] = PageParams.GetValue<int>("cardid");
                if (acton.PageParams.GetValue<BillOpenState>("bosState") == BillOpenState.Browse)
                {
                    acton.ExecuteModal();
                }
                else
                {
                    AppUtilsClient.CheckActiveThrowMessage();
                    acton.ExecuteModal();
                }
            }
        }
    }
}
