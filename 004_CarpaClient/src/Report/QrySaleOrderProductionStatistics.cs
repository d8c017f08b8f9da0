/*
 * Shows a sales-order production statistics report per product: ordered, dispatched,
 * finished-into-stock, completed, force-completed and outstanding quantities. InitPage sets the
 * title and, on first load only, builds the condition labels, the filter dropdown and the bottom
 * buttons, and wires the grid events. PageParams is the shared state: the condition dialog copies
 * its result into it and the filter writes "finished" into it, then the pager reloads the current
 * page and reselects the previous row. The Details button or a row double-click opens a detail
 * page seeded with a copy of PageParams plus the selected product.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using GraspControls.Tc;

#endregion

namespace CarpaClient.Report
{
    public class QrySaleOrderProductionStatistics : ReportPage<QrySaleOrderProductionStatisticsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 1123;//网格对齐的唯一标识
        }

        public override int Limit()
        {
            int type = 525;
            return type;
        }

        /// <summary>
        /// Paired with Limit, which returns a fixed number; this declares that number as a
        /// browse-level limit.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.BrowseLimit;
        }

        /// <summary>
        /// Calls Initialize again, which re-sets ConfigID, and clears the data source and existing
        /// columns, so the returned list replaces the grid's columns instead of being added after
        /// old ones.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            Initialize();
            MainForm.Grid.DataSource = null;
            MainForm.Grid.Columns.Clear();
            return GetColumns(false);
        }

        /// <summary>
        /// The first column is one product column covering code, full name and unit. It is followed
        /// by six quantity columns shown in list order, so field qty6 appears before qty7 and qty2.
        /// </summary>
        public IList<Galbenia.Windows.Controls.Column> GetColumns(bool dynamic = false)
        {
            var columns = new List<Galbenia.Windows.Controls.Column>();

            var col = HHColumn.PtypeColumn("pusercode,pfullname,unit1", "商品编号,商品全名,单位", tagName4UserDefineItem: "*@#$%8");
            columns.Add(col);

            columns.Add(HHColumn.QtyColumn("订货数量", "qty1"));
            columns.Add(HHColumn.QtyColumn("派工数量", "qty6"));
            columns.Add(HHColumn.QtyColumn("完工入库数量", "qty7"));
            columns.Add(HHColumn.QtyColumn("完成数量", "qty2"));
            columns.Add(HHColumn.QtyColumn("强制完成数量", "qty3"));
            columns.Add(HHColumn.QtyColumn("未完成数量", "qty5"));
            return columns;
        }

        #region override



        //绑定对话框表单之前
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Runs before each bind, so the labels show the current PageParams conditions every
            // time the grid reloads.
            ShowLable();
            // The as-cast yields null when the column is missing or of another type; unit2 is then
            // left enabled.
            var total = MainForm.Grid.FindColumn("$ptype$ptypeid") as XWBaseInfoColumn;
            if (total != null)
                total.DisableFields = "unit2";
        }
        /// <summary>
        /// True until the condition dialog is first opened. InitPage uses it to create controls and
        /// subscribe grid events once; later calls only reapply the grid template.
        /// </summary>
        private bool IsFirstLoad = true;

        #region 窗体加载事件

        internal void DoLoaded(object sender, EventArgs e)
        {
            // Turns on distributing, grouping and collapsing, then switches the grid into
            // Excel-style report mode once it has loaded.
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowGrouping = true;
            this.MainForm.Grid.AllowCollapse = true;
            ReportCommon.SetReportMode(MainForm.Grid, ReportMode.ExcelReport);
        }
        #endregion

        #region 标签显示
        void ShowLable()
        {
            // These four labels are created in InitPage's first-load block, so this runs after
            // InitPage has built them.
            this.MainForm.FindControl<TextLabel>("PtypeLable").IsVisible = true;
            this.MainForm.FindControl<TextLabel>("BtypeLable").IsVisible = true;
            this.MainForm.FindControl<TextLabel>("EtypeLable").IsVisible = true;
            this.MainForm.FindControl<TextLabel>("KtypeLable").IsVisible = true;
            if (this.MainForm.FindControl<GraspButton>("Details") != null)
            {
                this.MainForm.FindControl<GraspButton>("Details").IsVisible = true;
            }
            // Each label shows the full-name value stored in PageParams under the matching key.
            this.MainForm.FindControl<TextLabel>("PtypeLable").Text = PageParams.GetValue<string>("pfullname");
            this.MainForm.FindControl<TextLabel>("BtypeLable").Text = PageParams.GetValue<string>("bfullname");
            this.MainForm.FindControl<TextLabel>("EtypeLable").Text = PageParams.GetValue<string>("efullname");
            this.MainForm.FindControl<TextLabel>("KtypeLable").Text = PageParams.GetValue<string>("kfullname");
        }
        #endregion

        void ShowTitle()
        {
            // The window title copies the page title, and the print report name is that title with
            // 表 appended.
            MainForm.PageTitle.Text = "销售订单生产统计";
            Form.Title = MainForm.PageTitle.Text;
            MainForm.PrintReport.ReportName = Form.Title + "表";
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // A double-click goes through the same path as the Details button, including its
            // selection and limit checks.
            DoDetailClick(sender, e);
        }
        #endregion

        #region 条件查询
        //条件查询
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Cleared as soon as the dialog opens, whether or not the user confirms it.
            IsFirstLoad = false;
            var page = new InputBasePageAction();

            // Uses a clone of the registered product selector mode before adding the
            // present-can-sale unit.
            page.Form.Ptype.Mode = GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            page.Form.Ptype.Mode.Units.Add(SelectorUnit.PresentCanSaleUnit);
            page.Form.Etype.Label = "经手人";
            // The input mode lists the units the condition dialog offers and is handed over
            // through PageParams["mode"].
            var localmode = new InputMode();
            localmode.DataMode = InputDataMode.輸入;
            localmode.Units.Add(InputUnit.InputSaleUnit);
            localmode.Units.Add(InputUnit.InputProductScheduleUnit);
            localmode.Units.Add(InputUnit.InputProduceUnit);
            localmode.Units.Add(InputUnit.InputOfferUnit);
            localmode.Lable.Add(InputUnit.showhh);
            page.PageParams["mode"] = localmode;

            page.Form.Ok += (sender1, e1) =>
            {
                var p = page.result;
                // The dialog result overwrites matching keys in PageParams, so the next query and
                // the labels use the new conditions.
                p.CopyTo(PageParams);
                IsFirstLoad = false;

                // Row and page are captured before Render and Refresh, so the same page can be
                // reloaded and the old row reselected afterwards.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                var index = MainForm.Grid.Pager.PageIndex;
                MainForm.FormPanle.Render();
                MainForm.Refresh();

                MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
                 {
                     ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                 });
                MainAction.UpdateLable(p);
            };

            page.ExecuteModal();
        }
        #endregion

        #region  明细账本

        private void DoDetailClick(object sender, EventArgs e)
        {
            var selectedItemData = MainForm.Grid.SelectedRowData;

            // Nothing happens when no row is selected, or when the row index is negative.
            if (selectedItemData == null || MainForm.Grid.SelectedRowIndex < 0)
                return;
            
            // UIUtils.CheckError is given the negated result of the view-limit check, so the
            // detail page opens only when that check passes.
            UIUtils.CheckError(!LimitUtils.Limit(314, OperatorLimit.ViewLimit, 1));
            var page = new QrySaleOrderProductionDetail();

            // The detail page inherits every current condition. Only ptypeid is replaced, and
            // pfullname is looked up from the ptype base-info cache for the selected row.
            this.PageParams.CopyTo(page.PageParams);
            page.PageParams["@szIsQuertJhDate"] = "true";

            page.PageParams["ptypeid"] = selectedItemData["ptypeid"];
            page.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", selectedItemData["ptypeid"].ToString(), "pfullname");

            page.ExecuteMDI();
        }

        #endregion

        //切换过滤筛选条件
        internal void DoFilterChange(object sender, EventArgs e)
        {
            // Item Values 0, 1 and 2 (all, finished orders, unfinished orders) were added in that
            // order, so SelectedIndex equals the Value of the chosen item.
            PageParams["finished"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;

            int rowindex = MainForm.Grid.SelectedRowIndex;
            var index = MainForm.Grid.Pager.PageIndex;
            // After the reload the old row is reselected and focus goes back to the filter, so the
            // user can keep switching it.
            MainForm.Grid.Pager.RefreshPage(PageParams, index, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }


        protected override void InitPage()
        {
            ShowTitle();
            // Title and footer are set on every call, and the controls are built only on the
            // first.
            MainForm.Grid.ShowFooter = true;
            if (IsFirstLoad)
            {
                #region 查询条件标签显示

                // Each label is added both to Form.Controls and to the ThirdLeft strip, followed
                // by a 10-wide spacer panel.
                var lable1 = new TextLabel();
                lable1.Name = "PtypeLable";
                lable1.Label = "商    品:";
                lable1.Width = 150;
                Form.Controls.Add(lable1);
                MainForm.ThirdLeft.Items.Add(lable1);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                var lable2 = new TextLabel();
                lable2.Name = "BtypeLable";
                lable2.Label = "往来单位:";
                lable2.Width = 150;
                Form.Controls.Add(lable2);
                MainForm.ThirdLeft.Items.Add(lable2);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                var lable3 = new TextLabel();
                lable3.Name = "EtypeLable";
                lable3.Label = "经手人:";
                lable3.Width = 150;
                Form.Controls.Add(lable3);
                MainForm.ThirdLeft.Items.Add(lable3);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                var lable4 = new TextLabel();
                lable4.Name = "KtypeLable";
                lable4.Label = "仓    库:";
                lable4.Width = 150;
                Form.Controls.Add(lable4);
                MainForm.ThirdLeft.Items.Add(lable4);
                MainForm.ThirdLeft.Items.Add(new HPanel { Width = 10 });

                var filter = new DropDownEdit();
                filter.Label = "过滤";
                filter.Name = "Filter";
                // SelectedIndex is set before the Change handler is attached.
                filter.SelectedIndex = 0;
                filter.DropDownStyle = DropDownStyle.DropDownList;
                filter.Change += DoFilterChange;
                filter.Items.Add(new ListItem() { Text = "全部显示", Value = 0 });
                filter.Items.Add(new ListItem() { Text = "已经完成订单", Value = 1 });
                filter.Items.Add(new ListItem() { Text = "未完成订单", Value = 2 });
                MainForm.Controls.Add(filter);
                MainForm.ThirdRight.Items.Add(filter);

                #endregion

                #region 底部按钮
                //查询条件
                var conditionQueryButton = new GraspButton();
                conditionQueryButton.Text = "查询条件";
                conditionQueryButton.Name = "ConditionQuery";
                conditionQueryButton.Click += DoConditionQuery;

                MainForm.Controls.Add(conditionQueryButton);
                MainForm.BottomLeft.Items.Add(conditionQueryButton);

                //明细账本
                var detailsButton = new GraspButton();
                detailsButton.Text = "明细账本";
                detailsButton.Name = "Details";
                detailsButton.Click += DoDetailClick;

                MainForm.Controls.Add(detailsButton);
                MainForm.BottomLeft.Items.Add(detailsButton);
                #endregion

                if (IsFirstLoad)
                {
                    // Grid handlers are attached only inside the first-load block, so repeated
                    // InitPage calls do not subscribe them twice.
                    MainForm.Grid.RowDoubleClick += DoGridDoubleClick;
                    MainForm.Grid.BeforeDataBind += DoBeforeBind;
                    MainForm.Grid.Loaded += DoLoaded;
                }
            }
            if (!IsFirstLoad)
            {
                // On later calls the existing controls are kept and only the grid template is
                // reapplied.
                MainForm.Grid.OnApplyTemplate();
            }
        }

    }
}
