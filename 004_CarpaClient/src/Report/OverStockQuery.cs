/*
 * Shows overstock statistics per warehouse and product in a flat grid that is not a tree. InitPage
 * adds three header labels, a query-condition button and the grid's BeforeDataBind and Loaded
 * handlers. The condition button opens a modal chooser. On Ok, the chooser's parameters are copied
 * into PageParams, the grid's current page is reloaded with the old row reselected, and the labels
 * are rewritten from PageParams. Before each bind, the overstock amount column is masked unless
 * LimitUtils.Limit(403, Query, 0) returns true.
 */
using SelneFen.Report.ReportPage;
namespace CarpaClient.Report
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Report.ReportPage;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using GraspControls;
    using System.Collections.Generic;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaServer.Common.Proxy;
    using CarpaClientScheme.Input;

    //库存积压统计
    public class OverStockQuery : ReportPage<OverStockQueryServiceProxy>
    {
        /// <summary>
        /// Returns the fixed id 250, the same value used as the grid's ConfigID in
        /// AppendGridColumns.
        /// </summary>
        public override int Limit()
        {
            int funID = 250;

            return funID;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Keeps the grid in flat list mode, so no parent/child levels are loaded.
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 250;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.QtyColumn("数量", "qty", true, true));
            columns.Add(HHColumn.QtyColumn("积压基数", "baseline", true, true));
            columns.Add(HHColumn.QtyColumn("积压量", "overstockqty", true, true));
            columns.Add(HHColumn.TotalColumn("积压金额", "overstocktotal", true, true));

            return columns;
        }

        /// <summary>
        /// 条件查询事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new frmQryOverStockChooseAction();

            action.Form.Ok += (serder1, e1) =>
            {
                // The chooser's values must reach PageParams before RefreshPage and ShowLable,
                // because both read PageParams.
                action.PageParams.CopyTo(PageParams);
                //查询
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;

                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, delegate
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                // Runs right after RefreshPage is started and reads only PageParams, so the labels
                // do not wait for the reload to finish.
                ShowLable();
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 在grid绑定数据之前的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Masking happens here, before binding, so every page the grid loads goes through the
            // same check.
            CheckLimit();
        }

        /// <summary>
        /// 无价格查询下控制转成***
        /// </summary>
        private void CheckLimit()
        {
            if (LimitUtils.Limit(403, OperatorLimit.Query, 0))
                return;
            // Only overstocktotal is masked; the quantity columns stay visible.
            ReportCommon.ReplaceToMack(MainForm.Grid, "overstocktotal");
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            // Fills the labels once when the grid loads, so they show the parameters the page
            // opened with.
            ShowLable();
        }

        public void ShowLable()
        {
            string ktypeid = PageParams.GetValue<string>("ktypeid");
            // An empty ktypeid is looked up as "00000", so the warehouse label still gets a name
            // when no warehouse is chosen.
            this.MainForm.FindControl<TextLabel>("Ktype").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid == "" ? "00000" : ktypeid, "kfullname").ToString();
            this.MainForm.FindControl<TextLabel>("OverStock").Text = PageParams.GetValue<string>("typeitem");
            this.MainForm.FindControl<TextLabel>("EndDate").Text = PageParams.GetValue<string>("date");
        }

        /// <summary>
        /// The labels are named "Ktype", "OverStock" and "EndDate"; ShowLable finds them by these
        /// names, so any rename must be made in both places.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "库存积压统计";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeView.IsVisible = false;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;

            var ktypeLable = new TextLabel();
            ktypeLable.Name = "Ktype";
            ktypeLable.Label = "仓    库：";
            ktypeLable.Width = 150;
            MainForm.Controls.Add(ktypeLable);
            MainForm.ThirdLeft.Items.Add(ktypeLable);
            // A 10-wide HPanel acts as a spacer between the header labels.
            HPanel panel = new HPanel();
            panel.Width = 10;
            MainForm.Controls.Add(panel);
            MainForm.ThirdLeft.Items.Add(panel);
            var OverStockLable = new TextLabel();
            OverStockLable.Name = "OverStock";
            OverStockLable.Label = "积压基数：";
            OverStockLable.Width = 150;
            MainForm.Controls.Add(OverStockLable);
            MainForm.ThirdLeft.Items.Add(OverStockLable);
            HPanel panel1 = new HPanel();
            panel1.Width = 10;
            MainForm.Controls.Add(panel1);
            MainForm.ThirdLeft.Items.Add(panel1);
            var endLable = new TextLabel();
            endLable.Name = "EndDate";
            endLable.Label = "截止日期：";
            endLable.Width = 150;
            MainForm.Controls.Add(endLable);
            MainForm.ThirdLeft.Items.Add(endLable);

            var conditionQuery = new GraspControls.GraspButton() { Text = "查询条件" };
            conditionQuery.Name = "ConditionQuery";
            conditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(conditionQuery);
            MainForm.BottomLeft.Items.Add(conditionQuery);


            // These handlers are attached last, after the controls that ShowLable looks up already
            // exist.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
        }
    }
}
