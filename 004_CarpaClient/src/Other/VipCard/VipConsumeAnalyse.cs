/*
 * Builds a report page of member-card consumption per product: quantity, pre-discount and
 * post-discount average price and amount. The header labels echo the current date range, card
 * number and holder held in PageParams. The query-condition dialog copies its result into those
 * PageParams, then reloads the grid and rewrites the labels. A product row, picked by button or
 * double-click, opens a date-range prompt and then a product-detail page for the same card.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// 会员卡消费分析
    /// </summary>
    public class VipConsumeAnalyse : ReportPage<VipConsumeAnalyseServiceProxy>
    {
        /// <summary>
        /// 返回安装包文件HelpTopic.manifest内<Help file="??.htm" />标签的属性
        /// </summary>
        public override string HelpFileName()
        {
            return "会员卡消费分析";
        }

        /// <summary>
        /// 限制权限菜单ID
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            return 414;
        }

        /// <summary>
        /// 限制权限类型
        /// </summary>
        /// <returns></returns>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Report;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Assigned after base.Initialize(), so this value is the one the grid keeps.
            MainForm.Grid.ConfigID = 476;
        }
        protected override IList<Column> AppendGridColumns()
        {
            // The product column is bound to "ptypeid", which PtypeButtonClick later reads from
            // the selected row to build the drill-down parameters.
            List<Column> cols = new List<Column>()
            {
                HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false),
                HHColumn.QtyColumn("数量", "qty", true, true),
                HHColumn.PriceColumn("折前销售均价", "price", true, true),
                HHColumn.TotalColumn("折前销售金额", "total", true, true),
                HHColumn.PriceColumn("折后均价", "discountprice", true, true),
                HHColumn.TotalColumn("折后金额", "discounttotal", true, true)
            };

            return cols;
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Title = "会员卡消费分析";
            MainForm.PageTitle.Text = "会员卡消费分析";

            this.MainForm.BaseInfoTreeView.IsVisible = false;

            // The text is formatted from the same keys as in RefreshSearchCond, so the label
            // matches on first display and after each new query.
            TextLabel searchTimeCtrl = new TextLabel
            {
                Label = "查询时间:",
                Width = 200,
                Name = "searchTime",
                Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"))
            };

            this.MainForm.Controls.Add(searchTimeCtrl);
            this.MainForm.SecondLeft.Items.Add(searchTimeCtrl);

            TextLabel searchCardnoCtrl = new TextLabel
            {
                Label = "会员卡卡号:",
                Width = 150,
                Name = "searchCardno",
                Text = PageParams.GetValue<string>("cardno")
            };

            this.MainForm.Controls.Add(searchCardnoCtrl);
            this.MainForm.SecondLeft.Items.Add(searchCardnoCtrl);

            TextLabel searchHoldernameCtrl = new TextLabel
            {
                Label = "持卡人:",
                Width = 250,
                Name = "searchHoldername",
                Text = PageParams.GetValue<string>("holdername")
            };

            this.MainForm.Controls.Add(searchHoldernameCtrl);
            this.MainForm.SecondLeft.Items.Add(searchHoldernameCtrl);

            GraspButton addCtrl = new GraspButton { Text = "查询条件", Name = "addButton" };
            addCtrl.Click += new EventHandler(CondButtonClick);
            this.MainForm.Controls.Add(addCtrl);
            this.MainForm.BottomLeft.Items.Add(addCtrl);

            GraspButton modifyCtrl = new GraspButton { Text = "商品明细", Name = "ptypeButton" };
            modifyCtrl.Click += new EventHandler(PtypeButtonClick);
            this.MainForm.Controls.Add(modifyCtrl);
            this.MainForm.BottomLeft.Items.Add(modifyCtrl);

            // Double-clicking a row runs the same handler as the product-detail button, and the
            // handler never reads its sender.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(PtypeButtonClick);
        }

        private void CondButtonClick(object sender, EventArgs e)
        {
            VipQueryCondAction queryCondAction = new VipQueryCondAction();
            
            // The dialog is given a condition type of 0 before it is shown.
            queryCondAction.PageParams["CondType"] = 0;
            
            queryCondAction.ExecuteModal();

            queryCondAction.Form.Ok += (send, arg) =>
            {
                // The dialog result must be copied into PageParams first, because both the grid
                // reload and RefreshSearchCond read their values from PageParams.
                queryCondAction.result.CopyTo(PageParams);

                this.MainForm.Grid.Pager.Refresh(PageParams);

                RefreshSearchCond();
            };

        }

        /// <summary>
        /// Finds each label by the Name set in InitPage, so renaming a control in one place and not
        /// the other breaks this lookup.
        /// </summary>
        internal void RefreshSearchCond()
        {
            this.MainForm.FindControl<TextLabel>("searchTime").Text = string.Format("{0} 至 {1}", PageParams.GetValue<string>("begindate"), PageParams.GetValue<string>("enddate"));
            this.MainForm.FindControl<TextLabel>("searchCardno").Text = PageParams.GetValue<string>("cardno");
            this.MainForm.FindControl<TextLabel>("searchHoldername").Text = PageParams.GetValue<string>("holdername");
        }

        internal void PtypeButtonClick(object sender, EventArgs e)
        {
            IHashObject data = MainForm.Grid.SelectedRowData;
            // With no selected row the handler returns and no dialog opens.
            if (data == null)
            {
                return;
            }

            // 查询按钮限制
            if (!CarpaClient.Common.LimitUtils.Limit(314, OperatorLimit.EventAction, 1))
                return;

            IHashObject objProc = new HashObject();

            // The card id defaults to "0" and the card number to an empty string when absent; the
            // holder name is passed with no default.
            objProc["cardid"]       = PageParams.GetValue<string>("cardid", "0");
            objProc["cardno"]       = PageParams.GetValue<string>("cardno", "");
            objProc["cardstatename"]= "全部状态";
            objProc["holdername"]   = PageParams.GetValue<string>("holdername");
            objProc["ptypeid"]		= data.GetValue<string>("ptypeid", "");
            // The product's full name comes from the client base-info cache keyed by the row's
            // product id, not from the grid row itself.
            objProc["pfullname"]	= AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data.GetValue<string>("ptypeid", ""), "pfullname").ToString();

            InputBasePageAction inputAction = new InputBasePageAction();
            InputMode know = new InputMode();
            know.DataMode = InputDataMode.Query;

            // The input page runs in query mode; only its begindate and enddate results are used
            // below.
            inputAction.PageParams["mode"] = know;

            inputAction.ExecuteModal();

            inputAction.Form.Ok += (sender1, e1) =>
            {
                // The detail page takes the date range entered in this dialog, not the range
                // currently shown on this report.
                objProc["begindate"] = inputAction.result["begindate"];
                objProc["enddate"] = inputAction.result["enddate"];
                objProc["QueryDataFlag"] = 0;

                // The detail page gets objProc as its PageParams and opens as an MDI child instead
                // of a modal dialog.
                new VipConsumeDetailPtype() { PageParams = objProc }.ExecuteMDI();
            };
        }
    }
}
