/*
 * Builds a report page that shows, for each unit, its sales quantity, sales amount and receivable
 * and collection totals, either as a tree or as a flat list. InitPage reads the "treeOrList" page
 * parameter to pick the mode. In tree mode it adds a filter drop-down and query and list buttons,
 * and links the tree view and grid to "btypeid". The filter and condition-query handlers write
 * into PageParams and reload the current page, restoring the previous row selection. The list
 * handler opens a style dialog, then opens a new instance of this page in list mode with the
 * parameters copied over.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using GraspControls;
using CarpaServer.Report.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;
using ListItem = Galbenia.Windows.Controls.ListItem;

namespace CarpaClient.Report
{
    public class BtypeSaleSKStatistics : ReportPage<BtypeSaleSKStatisticsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            return 535;
        }

        /// <summary>
        /// The first column is the unit column keyed on "btypeid" and shows the busercode and
        /// bfullname fields. Quantity and eight amount columns follow, each bound by its second
        /// argument to a field in the result rows.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainForm.Grid.ConfigID = 1210;
            IList<Column> columns = new List<Column>();
            columns.Add(CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            columns.Add(CarpaClient.Common.HHColumn.QtyColumn("销售数量", "qty", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("销售金额", "xstotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("此前应收余额", "qctotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("本期产生应收", "ystotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("当前应收余额", "currtotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("本期收款金额", "yktotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("收本期款", "sbqtotal", true, true));
            columns.Add(CarpaClient.Common.HHColumn.TotalColumn("收往期款", "swqtotal", true, true));
            return columns;
        }

        /// <summary>
        /// Opens a modal step-mode input page with a begin-date unit and depot and begin-date
        /// labels. Only when the user confirms are the results copied into PageParams, so
        /// cancelling leaves the current query unchanged.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        { 
            var action1 = new InputBasePageAction();

            var mode = new InputMode();
            mode.DataMode = InputDataMode.Step;
            mode.Units.Add(InputUnit.BeginDate);//开始日期;
            mode.Lable.Add(InputUnit.Depot);//库房;
            mode.Lable.Add(InputUnit.BeginDate); //期初日期;
            action1.PageParams["mode"] = mode;

            action1.Form.Ok += (sender1, e1) =>
            {
                var result1 = action1.result;
                // The tree and grid are refreshed only after the copy, so both reload with the new
                // conditions.
                result1.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm, true);
                // The row and page are captured before RefreshPage rebinds the grid, so the
                // callback can reselect the same row afterwards.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
                MainAction.UpdateLable(result1);
            };
            action1.ExecuteModal();
        }

        /// <summary>
        /// The drop-down index is sent as the "filter" parameter: 0 is "显示全部" and 1 is "数量为0的不显示",
        /// in the order the items are added in InitPage.
        /// </summary>
        internal void DoFilter(object sender, EventArgs e)
        { 
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageindex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageindex, delegate()
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                // Focus is put back on the drop-down after the reload, so the user can change the
                // filter again straight away.
                MainForm.FindControl<DropDownEdit>("Filter").Focus();
            });
        }

        /// <summary>
        /// Returns at once unless CheckGridRow accepts the grid's current row, because the row's
        /// "btypeid" is read next.
        /// </summary>
        internal void DoShowList(object sender, EventArgs e)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            var action1 = new GetListStyleAction();
            IHashObject data = MainForm.Grid.SelectedRowData;
            action1.PageParams["param"] = PageParams;
            action1.PageParams["btypeid"] = data["btypeid"].ToString();
            action1.PageParams["fullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
            action1.Form.Ok += (sender1, e1) =>
            {
                int index = action1.Form.ListStyle.SelectedIndex;
                // A row whose "sonnum" is zero or less has no sub-units. For such a row, choosing
                // the second style (index 1) closes the dialog and reports an error through
                // UIUtils.CheckError.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action1.Form.Close();
                    UIUtils.CheckError(true, "只能对一类单位进行列表!");
                }
                var t = new BtypeSaleSKStatistics();
                PageParams.CopyTo(t.PageParams);
                // The new page is a separate instance. It gets a copy of this page's parameters
                // and is marked as a list, so its InitPage skips the tree-mode controls.
                MainAction.isTree = false;
                t.PageParams["cmode"] = "L";
                t.PageParams["treeOrList"] = TreeOrList.List;
                // Style 0 lists under the current "serachid"; any other style lists under the
                // selected row's unit. For example, with style 0 and an empty "serachid", the
                // title name becomes "全部单位".
                t.PageParams["btypeid"] = (index == 0 ? PageParams.GetValue<string>("serachid") : data["btypeid"].ToString());
                if (index == 0)
                {
                    t.PageParams["bfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部单位" : CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", PageParams.GetValue<string>("serachid"), "bfullname");
                }
                else
                {
                    t.PageParams["bfullname"] = CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data["btypeid"].ToString(), "bfullname");
                }
                // The current filter choice is passed on as "listfilter", so the list page starts
                // with the same filter.
                t.PageParams["listfilter"] = Form.FindControl<DropDownEdit>("Filter").SelectedIndex;
                t.ExecuteMDI();
            };
            action1.ExecuteModal();
        }

        public override string HelpFileName()
        {
            return "单位销售收款统计";
        }

        protected override void InitPage()
        {
            // True only when "treeOrList" is present and equals List. A page opened without that
            // key shows as a tree.
            bool isShowList = (PageParams.ContainsKey("treeOrList") && PageParams.GetValue<TreeOrList>("treeOrList") == TreeOrList.List) ? true : false;

            Form.Title = isShowList ? "单位销售收款统计列表" : "单位销售收款统计";
            MainAction.isTree = !isShowList;
            ReportCommon.IsShowBoard(MainForm, !isShowList);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;
            // Collapse and grouping are turned on here. DoLoaded turns them off again once a
            // tree-mode grid has loaded.
            MainForm.Grid.AllowCollapse = true;
            MainForm.Grid.AllowGrouping = true;
            // The extra controls and handlers below are set up in tree mode only. Their handlers
            // look up the "Filter" control by name, so that name must stay unchanged.
            if (!isShowList)
            {
                var DropFilter = new DropDownEdit();
                DropFilter.Label = "过滤";
                DropFilter.Name = "Filter";
                DropFilter.SelectedIndex = 0;
                DropFilter.DropDownStyle = DropDownStyle.DropDownList;
                DropFilter.Change += DoFilter;
                ListItem item = new ListItem();
                item.Text = "显示全部";
                DropFilter.Items.Add(item);
                ListItem itemq = new ListItem();
                itemq.Text = "数量为0的不显示";
                DropFilter.Items.Add(itemq);
                MainForm.Controls.Add(DropFilter);
                MainForm.ThirdRight.Items.Add(DropFilter);
                var itemc = new Galbenia.Windows.Controls.Button();
                itemc.Text = "查询条件";
                itemc.Name = "ConditionQuery";
                itemc.Click += DoConditionQuery;
                MainForm.Controls.Add(itemc);
                MainForm.BottomLeft.Items.Add(itemc);
                var itemD = new GraspButton();
                itemD.Text = "列表";
                itemD.Name = "ShowList";
                itemD.Click += DoShowList;
                MainForm.Controls.Add(itemD);
                MainForm.BottomLeft.Items.Add(itemD);
                MainForm.BaseInfoTreeView.TypeName = "btype";
                MainForm.Grid.ParentIdParam = "btypeid";
                MainForm.Grid.TypeIdField = "btypeid";
                ReportCommon.ForBack(MainForm, true);
                // Before each data bind, IsShowTree calls ReportCommon.IsTreeHide with "btypeid".
                MainForm.Grid.BeforeDataBind += DoBeforeBind;
                MainForm.Grid.Loaded += DoLoaded;
            }
        }

        /// <summary>
        /// Hooked only in tree mode, so list pages keep the collapse and grouping settings made in
        /// InitPage.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            IsShowTree();
        }

        public override void IsShowTree()
        {
            ReportCommon.IsTreeHide(MainForm, "btypeid");
        }
    }
}
