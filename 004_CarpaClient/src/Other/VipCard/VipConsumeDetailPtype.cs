/*
 * Report page that lists goods consumption detail lines from bills in one of two modes, chosen by
 * the QueryDataFlag page parameter. AppendGridColumns calls InitForm to read that flag into
 * queryDataFlag, and it is the only caller shown. HelpFileName, Initialize and InitPage all branch
 * on the field, so they see the mode only after InitForm has run. Mode 0 shows card number and
 * holder columns and a goods label in the header. Any other value shows a cashier column and card
 * number, card state and holder labels. The view-bill button and a row double click both open the
 * bill of the selected row.
 */
using CarpaServer.Other.VipCard.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Base;
using CarpaClient.BillRunner;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa;
using System.Windows.Documents;

namespace CarpaClient.Other.VipCard
{
    public class VipConsumeDetailPtype : ReportPage<VipConsumeDetailPtypeServiceProxy>
    {
        /// <summary>
        /// Page mode: 0 gives the per-goods view with card columns, and any nonzero value gives the
        /// per-card view with a cashier column. It stays 0 until InitForm reads the page parameter.
        /// </summary>
        private int queryDataFlag;

        /// <summary>
        /// 帮助文件名称
        /// </summary>
        /// <returns>文件名称</returns>
        public override string HelpFileName()
        {
            // A nonzero mode picks the query help file, and 0 picks the analysis one.
            return queryDataFlag != 0 ? "会员卡消费查询" : "会员卡消费分析";
        }
        /// <summary>
        /// 报表功能号
        /// </summary>
        /// <returns>功能号</returns>
        public override int Limit()
        {
            return 380;
        }
        /// <summary>
        /// 权限类型
        /// </summary>
        /// <returns>权限类型</returns>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.VipCard;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Grid configuration 541 goes with the mode 0 column set and 624 with the other one,
            // so each mode keeps its own configuration.
            this.MainForm.Grid.ConfigID = queryDataFlag == 0 ? 541 : 624;
        }

        public void InitForm()
        {
            queryDataFlag = PageParams.GetValue<int>("QueryDataFlag");
        }


        /// <summary>
        /// 主窗口数据表格
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Read the mode first, because the column branch below depends on it.
            InitForm();
            List<Column> gridColumns = new List<Column>();
            gridColumns.Add(HHColumn.IntColumn("vchtypeid", "vchtypeid", false));
            // The bill code column is added with the flag false, unlike the displayed number and
            // date columns. Its value is part of the row data that queryBillButtonClick passes to
            // ShowBill.
            gridColumns.Add(HHColumn.IntColumn("单据号", "vchcode", false));
            gridColumns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            gridColumns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            gridColumns.Add(HHColumn.TextColumn("red", "rowfontcolor", false));
            gridColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid"));
            gridColumns.Add(HHColumn.QtyColumn("数量", "qty"));
            // Unit price is not a stored column: it is evaluated as total/qty and formatted with
            // the price digit setting. For example, total 50 and qty 4 show 12.5 in field price1.
            gridColumns.Add(HHColumn.ExpressionNumberColumn("单价", "price1", "total/qty", DitDefInfo.DitPrice, "price", true));
            gridColumns.Add(HHColumn.TotalColumn("金额", "total"));
            gridColumns.Add(HHColumn.DiscountColumn("折扣", "discount"));
            gridColumns.Add(HHColumn.PriceColumn("折后单价", "discountprice"));
            gridColumns.Add(HHColumn.TotalColumn("折后金额", "discounttotal"));
            // Mode 0 identifies each line by card and holder, and any other mode identifies it by
            // the cashier who entered it.
            if (queryDataFlag == 0)
            {
                gridColumns.Add(HHColumn.TextColumn("会员卡", "CardNo", true, true));
                gridColumns.Add(HHColumn.TextColumn("持卡人", "CardName", true, true));
            }
            else
            {
                gridColumns.Add(HHColumn.EtypeColumn("eusercode,efullname", "收银员编号,收银员全名", "etypeid"));
            }
            return gridColumns;
        }

        /// <summary>
        /// 主窗口初始化
        /// </summary>
        protected override void InitPage()
        {
            // 设置默认数据
            base.MainForm.Title = "商品消费明细账本";
            base.MainForm.PageTitle.Text = "商品消费明细账本";
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            // Shows the queried period as "begin 至 end", taken from the begindate and enddate page
            // parameters.
            TextLabel searchTime = new TextLabel()
            {
                Label = "查询时间:",
                Width = 200,
                Name = "searchTime",
                Text = $"{PageParams.GetValue<string>("begindate")} 至 {PageParams.GetValue<string>("enddate")}",
            };
            // Each header label is registered in the form's Controls and also placed on the
            // SecondLeft bar. Later labels follow the same two-step pattern.
            base.MainForm.Controls.Add(searchTime);
            base.MainForm.SecondLeft.Items.Add(searchTime);
            // Header filters mirror the column branch: the goods name in mode 0, and card number,
            // card state and holder otherwise.
            if (queryDataFlag == 0)
            {
                TextLabel searchPName = new TextLabel()
                {
                    Label = "商品:",
                    Width = 150,
                    Name = "searchPName",
                    Text = PageParams.GetValue<string>("pfullname"),
                };
                base.MainForm.Controls.Add(searchPName);
                base.MainForm.SecondLeft.Items.Add(searchPName);
            }
            else
            {
                TextLabel searchCardno = new TextLabel()
                {
                    Label = "会员卡号:",
                    Width = 150,
                    Name = "searchCardno",
                    Text = PageParams.GetValue<string>("cardno"),
                };
                base.MainForm.Controls.Add(searchCardno);
                base.MainForm.SecondLeft.Items.Add(searchCardno);
                TextLabel searchCardStateName = new TextLabel()
                {
                    Label = "会员卡状态:",
                    Width = 150,
                    Name = "searchCardStateName",
                    Text = PageParams.GetValue<string>("cardstatename"),
                };
                base.MainForm.Controls.Add(searchCardStateName);
                base.MainForm.SecondLeft.Items.Add(searchCardStateName);
                TextLabel searchHoldername = new TextLabel()
                {
                    Label = "持卡人:",
                    Width = 150,
                    Name = "searchHoldername",
                    Text = PageParams.GetValue<string>("holdername"),
                };
                base.MainForm.Controls.Add(searchHoldername);
                base.MainForm.SecondLeft.Items.Add(searchHoldername);
            }

            GraspButton queryBillButton = new GraspButton()
            {
                Text = "查看单据",
                Name = "queryBillButton",
            };
            // Both the button and a row double click are wired to the same handler, so they behave
            // the same way.
            queryBillButton.Click += new EventHandler(this.queryBillButtonClick);
            base.MainForm.Controls.Add(queryBillButton);

            base.MainForm.BottomLeft.Items.Add(queryBillButton);
            // Grid options are set in DoLoaded, which runs once the grid raises Loaded, not here
            // during page setup.
            this.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(this.queryBillButtonClick);
        }
        public void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowGrouping = true;
            this.MainForm.Grid.AllowCollapse = true;
        }

        /// <summary>
        /// 事件_查询单据点击按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryBillButtonClick(object sender, System.EventArgs e)
        {
           
                // Passes the whole data of the selected row to the shared bill viewer.
                BillRunner.ShowBillHelper.ShowBill(this.MainForm.Grid.SelectedRowData);
        }

        private void RefreshSearchCond()
        {
            
        }
    
    }
}
