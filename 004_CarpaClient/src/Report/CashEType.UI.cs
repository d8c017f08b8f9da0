/*
 * Defines a report page that lists one row per employee with a collected total and a blank numeric
 * column, and lets the user re-query it from two buttons. InitPage sets the title, hides the
 * base-info tree, adds both buttons and hooks the grid's Loaded event. The grid columns come from
 * AppendGridColumns. Both query handlers open a dialog and, on Ok, write new conditions into
 * PageParams. They then refresh the current pager page with those parameters and reselect the row
 * that was selected before the refresh.
 */
namespace CarpaClient.Report
{
    using CarpaClient.Common;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using Galbenia.Windows.Controls;
    using GraspControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    public class CashEType : ReportPage<global::CarpaServer.Report.Proxy.CashETypeServiceProxy>
    {
        public string NewGroupID = "";

        /// <summary>
        /// Returns the same fixed value whatever the page parameters hold.
        /// </summary>
        public override int Limit()
        {
            int num = 0x115;
            return num;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Tree mode is switched off before the columns are built, so the grid is a flat list.
            base.MainAction.isTree = false;
            base.MainForm.Grid.ConfigID = 0x10f;
            // The third column has an empty caption and is bounded to plus or minus 1,000,000,000.
            // Zero values show as blank.
            IList<Column> list = new List<Column> {
                            CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8", false),
                            CarpaClient.Common.HHColumn.TotalColumn("收款总额", "alltotal", true, true),
                            new XWNumberColumn { Caption = "", ColumnName = "DistributingColumn", TextAlign = HorizontalAlignment.Center, Width = new DataGridLength(100.0), MaxValue = new decimal?(1000000000M), MinValue = new decimal?(-1000000000M), DisplayEmptyForZero = true, AllowDisplayNumberFormat = true, TypeName = "total" }};
            return list;
        }

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The dialog is configured with an InputBus data mode that carries only the start-date
            // input, and with type 3.
            InputSpecialPageAction queryAction = new InputSpecialPageAction();
            //参数，固定
            InputMode item = new InputMode() {
                DataMode = InputDataMode.InputBus
            };
            item.Lable.Add(InputUnit.permStartDate);
            queryAction.PageParams["mode"] = item;
            queryAction.PageParams["type"] = 3;
            // Conditions are copied into PageParams before RefreshPage so the reload uses them.
            // The selected row index and page index are captured first so the callback can restore
            // the selection, for example row 7 on page 2.
            queryAction.Form.Ok += delegate(object sender1, CancelEventArgs e1) {
                queryAction.result.CopyTo(base.PageParams);
                int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                });
                // The condition label is refreshed from the same PageParams that drove the reload.
                base.MainAction.UpdateLable(base.PageParams);
            };
            queryAction.ExecuteModal();
        }

        internal void DoMyQuery(object sender, EventArgs e)
        {
            CarpaClient.Report.ReportPage.MyQueryAction queryAction = new CarpaClient.Report.ReportPage.MyQueryAction();
            queryAction.Form.Ok += delegate(object sender2, CancelEventArgs e2) {
                // A reflag of -1 leaves the group ID and the grid untouched.
                if (queryAction.reflag == -1) {
                    return;
                }
                // An empty group ID becomes "0", so "groupid" never holds an empty string.
                queryAction.szGroupId = (queryAction.szGroupId == string.Empty) ? "0" : queryAction.szGroupId;
                this.NewGroupID = queryAction.szGroupId;
                base.PageParams["groupid"] = this.NewGroupID;
                int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                });
            };
            string erroptionStr = string.Empty;
            // The ref string is not read afterwards. The handler attached above runs when that
            // dialog's Ok fires.
            queryAction.GroupShow(ref erroptionStr, false, "A", 1);
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            base.MainForm.Grid.AllowDistributing = false;
            base.MainForm.Grid.AllowCollapse = false;
            base.MainForm.Grid.AllowGrouping = false;
        }

        protected override void InitPage()
        {
            base.Form.Title = "制单人收款统计";
            base.MainForm.PageTitle.Text = base.Form.Title;
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            base.MainForm.BaseInfoTreeSpacer.IsVisible = false;


            GraspButton button = new GraspButton {
                Text = "查询条件",
                Name = "ConditionQuery"
            };
            button.Click += new EventHandler(this.DoConditionQuery);
            base.MainForm.Controls.Add(button);
            base.MainForm.BottomLeft.Items.Add(button);
            GraspButton button2 = new GraspButton {
                Text = "我的查询",
                Name = "MyQuery"
            };
            button2.Click += new EventHandler(this.DoMyQuery);
            base.MainForm.Controls.Add(button2);
            base.MainForm.BottomLeft.Items.Add(button2);
            base.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
        }
    }
}
