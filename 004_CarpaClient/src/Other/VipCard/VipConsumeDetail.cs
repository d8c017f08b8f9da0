/*
 * Builds a member card consumption report whose rows come through the base ReportPage and its
 * VipConsumeDetailServiceProxy. Initialize sets the grid configuration and turns off column
 * reordering. AppendGridColumns combines fixed columns with per-account payment columns read from
 * the server. InitPage shows the query parameters (dates, card number, card state, holder, phone)
 * as header labels. It also wires a button and row double-clicks to open the selected bill.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.BillRunner;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other.VipCard
{
    public class VipConsumeDetail : ReportPage<VipConsumeDetailServiceProxy>
    {
        public override string HelpFileName()
        {
            return "会员卡消费查询";
        }

        /// <summary>
        /// Limit and LimitType together give the permission number for this page and mark it as a
        /// query permission.
        /// </summary>
        public override int Limit()
        {
            return 380;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }

        /// <summary>
        /// The base initialization runs first, so MainForm and its Grid exist before they are
        /// configured here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 540;
            MainForm.Grid.AllowReorder = false;
        }

        protected override IList<Column> AppendGridColumns()
        {
            List<Column> columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("vchtypeid", "vchtypeid", false, true));
            columns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.TextColumn("red", "rowfontcolor", false, true, HorizontalAlignment.Left, 0));
            columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            columns.Add(HHColumn.BtypeColumn("busercode,bfullname", string.Empty, "btypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("消费数量", "qty", true, true));
            columns.Add(HHColumn.TotalColumn("消费金额", "tax_total", true, true));
            columns.Add(HHColumn.TotalColumn("优惠金额", "jhtotal", true, true));

            //从服务端获取会员结算方式信息，动态列处理
            IHashObject data = new HashObject();
            // The server reply is expected to hold two lists, "AtypeCash" and "AtypeBank", each
            // with "atypeid" and "afullname" entries, which drive the dynamic columns below.
            data = Service.GetAtypeColData();
            IList listAtypeCash = data.GetValue<IList>("AtypeCash");
            if (listAtypeCash.Count > 0)
            {
                // This parent column groups one child column per cash account under a single "cash
                // total" header, and it is added only when at least one cash account is returned.
                Column cashTotalColumn = new Column() { Caption = "现金合计", DataField = "CashTotal" };
                foreach (IHashObject item in listAtypeCash)
                {
                    string strDataField = item.GetValue<string>("atypeid", string.Empty);
                    // The data field drops the first 10 characters of atypeid and adds "x", so a
                    // 14-character id yields "x" plus its last 4 characters; an id shorter than 10
                    // characters makes Substring throw.
                    strDataField = "x" + strDataField.Substring(10, strDataField.Length - 10);
                    Column column = HHColumn.TotalColumn(item.GetValue<string>("afullname", string.Empty), strDataField, true, true);
                    cashTotalColumn.Children.Add(column);
                }
                columns.Add(cashTotalColumn);
            }
            columns.Add(HHColumn.TotalColumn("会员储值", "cztotal", true, true));
            // The cash voucher and points payment columns appear only when SysData reports POS
            // data.
            if (SysData.HadPosData())
            {
                columns.Add(HHColumn.TotalColumn("现金券", "xjjtotal", true, true));
                columns.Add(HHColumn.TotalColumn("积分付款", "jftotal", true, true));
            }
            columns.Add(HHColumn.TotalColumn("预收账款", "ystotal", true, true));
            columns.Add(HHColumn.TotalColumn("银行存款", "yhtotal", true, true));
            // Bank accounts become top-level columns after the fixed bank deposit column rather
            // than being grouped like the cash accounts.
            IList listBank = data.GetValue<IList>("AtypeBank");
            if (listBank.Count > 0)
            {
                foreach (IHashObject item in listBank)
                {
                    string strDataField = item.GetValue<string>("atypeid", string.Empty);
                    // The same 10-character trim applies here with a "total" prefix, so these
                    // field names cannot clash with the "x" cash fields.
                    strDataField = "total" + strDataField.Substring(10, strDataField.Length - 10);
                    columns.Add(HHColumn.TotalColumn(item.GetValue<string>("afullname", string.Empty), strDataField, true, true));
                }
            }

            return columns;
        }

        protected override void InitPage()
        {
            MainForm.Title = "会员卡消费明细";
            MainForm.PageTitle.Text = "会员卡消费明细";
            MainForm.BaseInfoTreeView.IsVisible = false;
            TextLabel lblSearchTime = new TextLabel { Label = "查询时间:", Width = 200, Name = "searchTime" };
            // Shows the query range as "begin to end" using the begindate and enddate page
            // parameters as they were passed in.
            lblSearchTime.Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            // Each label is added both to the form's controls and to the SecondLeft item bar.
            MainForm.Controls.Add(lblSearchTime);
            MainForm.SecondLeft.Items.Add(lblSearchTime);

            TextLabel lblSearchCardno = new TextLabel { Label = "会员卡号:", Width = 150, Name = "searchCardno" };
            lblSearchCardno.Text = PageParams.GetValue<string>("cardno");
            MainForm.Controls.Add(lblSearchCardno);
            MainForm.SecondLeft.Items.Add(lblSearchCardno);

            TextLabel lblSearchCardStateName = new TextLabel { Label = "会员卡状态:", Width = 150, Name = "searchCardStateName" };
            lblSearchCardStateName.Text = PageParams.GetValue<string>("cardstatename");
            MainForm.Controls.Add(lblSearchCardStateName);
            MainForm.SecondLeft.Items.Add(lblSearchCardStateName);

            TextLabel lblsearchHoldername = new TextLabel { Label = "持卡人:", Width = 250, Name = "searchHoldername" };
            lblsearchHoldername.Text = PageParams.GetValue<string>("holdername");
            MainForm.Controls.Add(lblsearchHoldername);
            MainForm.SecondLeft.Items.Add(lblsearchHoldername);

            TextLabel lblholdertel = new TextLabel { Label = "电话:", Width = 200, Name = "holdertel" };
            lblholdertel.Text = PageParams.GetValue<string>("holdertel");
            MainForm.Controls.Add(lblholdertel);
            MainForm.SecondLeft.Items.Add(lblholdertel);

            GraspButton queryBillButton = new GraspButton { Text = "查看单据", Name = "queryBillButton" };
            queryBillButton.Click += QueryBillButtonClick;
            MainForm.Controls.Add(queryBillButton);
            MainForm.BottomLeft.Items.Add(queryBillButton);

            // Distributing, grouping and collapse are switched on only after the grid has loaded.
            MainForm.Grid.Loaded += DoLoaded;
            // A row double-click and the button share one handler, so both open the same bill.
            MainForm.Grid.RowDoubleClick += QueryBillButtonClick;
        }

        public void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;
        }

        internal void QueryBillButtonClick(object sender, EventArgs e)
        {
            // Opens the bill for the currently selected grid row in query mode.
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.查询打开, null);
        }
    }
}
