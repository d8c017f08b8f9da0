#pragma warning disable 0105
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using GraspControls;
using SelneFen.Common;
using SelneFen.Report.ReportPage;
using CarpaServer.Report.Proxy;
using System.Windows.Controls;
using SelneFen;


namespace SelneFen.Report
{
    /// <summary>
    /// 超期未收款/超期未付款页面
    /// </summary>
    public class ACcountCQARAPQX : CarpaClientScheme.Report.ReportPage<ACcountCQARAPQXServiceProxy>
    {
        /// <summary>
        /// A flag of 0 selects the receivable view and any other value the payable view. It drives
        /// the grid config id, the last column, the page title and the "type" value (4 or 3) sent
        /// on each change.
        /// </summary>
        public bool IsGet { get { return PageParams.GetValue<int>("flag") == 0; } }
        /// <summary>
        /// 表格栏目
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // The grid has a fixed 700 x 430 size, with automatic height turned off.
            MainForm.Grid.AutoHeight = false;
            MainForm.Grid.Width = 700;
            MainForm.Grid.Height = 430;
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = IsGet ? 587 : 356;
            IList<Column> cols = new List<Column>();
            cols.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            cols.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            cols.Add(HHColumn.TextColumn("原因", "delaymode", true, true, System.Windows.HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.TextColumn("delayid", "delayid", false, true, System.Windows.HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.DateColumn("延迟到", "delaydate", true, true));
            cols.Add(HHColumn.TextColumn("单据编号", "number", true, true, System.Windows.HorizontalAlignment.Left, 0));
            cols.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            cols.Add(HHColumn.DateColumn("期限日期", "gatheringdate", true, true));
            cols.Add(HHColumn.TotalColumn("总金额", "total", true, true));
            cols.Add(HHColumn.TotalColumn(IsGet ? "欠款金额" : "未结金额", IsGet ? "artotal" : "aptotal", true, true));
            return cols;
        }

        public void LoadBrGridData()
        {
            // The row and page are captured before the refresh starts. The callback can then
            // reselect the same position once the page has reloaded.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(this.PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
            });
        }

        internal void DoCancelWarn(object sender, EventArgs e)
        {
            // Nothing happens unless a grid row is selected.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
                return;
            GraspMessageBox.Confirm("当前操作将影响所选条目,您确信要继续吗?", onOk =>
            {
                if (onOk)
                {
                    var param = new HashObject();
                    param["method"] = 0;
                    param["id"] = 0;
                    param["type"] = IsGet ? 4 : 3;
                    // Cancelling identifies the document by its vchcode with id 0. Restoring
                    // instead passes the delayid with an empty typeid.
                    param["typeid"] = MainForm.Grid.SelectedRowData.GetValue<string>("vchcode");
                    param["mode"] = 1;
                    param["todate"] = "";
                    Service.ModifyUnWarnList(param, result =>
                    {
                        // A non-zero result means the change failed. The list is still reloaded
                        // after the message is closed, so both paths end in a refresh.
                        if (result != 0)
                        {
                            GraspMessageBox.Show("数据库操作错误", () =>
                            {
                                LoadBrGridData();
                            });
                            return;
                        }
                        LoadBrGridData();
                    });
                }
            });
        }
        //恢复报警
        internal void DoRestoreWarn(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
                return;
            var data = MainForm.Grid.SelectedRowData;
            var delayid = data.GetValue<int>("delayid");
            // A delayid of 0 means the row has no delay record, so there is nothing to restore.
            // The handler returns silently, without asking the user.
            if (delayid == 0)
                return;
            GraspMessageBox.Confirm("当前操作将影响所选条目,您确信要继续吗?", onOk =>
            {
                if (onOk)
                {
                    var param = new HashObject();
                    param["method"] = 2;
                    param["id"] = delayid.ToString();
                    param["type"] = PageParams.GetValue<int>("flag") == 0 ? 4 : 3;
                    param["typeid"] = "";
                    param["mode"] = 1;
                    param["todate"] = "";
                    AccountCQARAPServiceProxy proxy = new AccountCQARAPServiceProxy();
                    proxy.ModifyUnWarnList(param, result =>
                    {
                        if (result != 0)
                        {
                            GraspMessageBox.Show("数据库操作错误", () =>
                            {
                                LoadBrGridData();
                            });
                            return;
                        }

                        LoadBrGridData();
                    });
                }
            });
        }
        //延迟报警
        internal void DoDelayWarn(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
                return;
            var data = MainForm.Grid.SelectedRowData;
            var modifyWarnParamData = new HashObject();
            modifyWarnParamData["method"] = 1;
            // The selected row's delay id, due date and number are handed to the dialog as its
            // page parameters.
            modifyWarnParamData["id"] = data.GetValue<string>("delayid");
            modifyWarnParamData["typeid"] = "";
            modifyWarnParamData["stmpdate"] = data.GetValue<string>("gatheringdate");
            modifyWarnParamData["number"] = data.GetValue<string>("number");
            modifyWarnParamData["flag"] = PageParams.GetValue<int>("flag");
            var action = new ACcountCQARAPYQSetAction();
            action.PageParams = modifyWarnParamData;
            // The list is refreshed only when the dialog is confirmed with Ok. Closing it any
            // other way leaves the list as it was.
            action.Form.Ok += (sender1, e1) =>
            {
                LoadBrGridData();
            };
            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // This runs before each bind, including every refresh after a change. An empty list
            // disables all three buttons.
            var isenabled = MainForm.Grid.DataSource.Count > 0;
            MainForm.FindControl<GraspButton>("CancelWarn").IsEnabled = isenabled;
            MainForm.FindControl<GraspButton>("RestoreWarn").IsEnabled = isenabled;
            MainForm.FindControl<GraspButton>("DelayWarn").IsEnabled = isenabled;
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
                return;
            var data = MainForm.Grid.SelectedRowData;
            // Only CancelWarn depends on the row. It is disabled when the row already shows
            // "取消报警". The other two buttons keep the state set in DoBeforeBind.
            MainForm.FindControl<GraspButton>("CancelWarn").IsEnabled = data.GetValue<string>("delaymode") != "取消报警";

        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            ReportCommon.SetReportMode(MainForm.Grid);
        }

        protected override void InitPage()
        {
            this.MainForm.Grid.ShowFooter = false;
            Form.Title = IsGet ? "超期应收款" : "超期应付款";
            this.MainForm.PageTitle.Text = this.Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.FindControl<GraspButton>("Help").IsVisible = false;
            this.MainForm.FindControl<GraspXWPrintButton>("Print").IsVisible = false;


            this.MainForm.FindControl<GraspCancelButton>("Close").Text = "关闭";
            // Close confirms the form through DoOk rather than cancelling it.
            this.MainForm.FindControl<GraspCancelButton>("Close").Click += (sender1, e1) => { MainForm.DoOk(); };

            var delWarnButton = new GraspButton { Text = "取消报警", Name = "CancelWarn" };
            delWarnButton.Click += DoCancelWarn;
            // Each button is added to Controls as well as to the bottom bar. The enable logic
            // finds these buttons by Name.
            this.MainForm.Controls.Add(delWarnButton);
            this.MainForm.BottomRightLeft.Items.Add(delWarnButton);

            var resWarnButton = new GraspButton { Text = "恢复报警", Name = "RestoreWarn" };
            resWarnButton.Click += DoRestoreWarn;
            this.MainForm.Controls.Add(resWarnButton);
            this.MainForm.BottomRightLeft.Items.Add(resWarnButton);

            var delaWarnButton = new GraspButton { Text = "延期报警", Name = "DelayWarn" };
            delaWarnButton.Click += DoDelayWarn;
            this.MainForm.Controls.Add(delaWarnButton);
            this.MainForm.BottomRightLeft.Items.Add(delaWarnButton);

            // These handlers keep the button states in step with the data and the selection.
            this.MainForm.Grid.BeforeDataBind += DoBeforeBind;
            this.MainForm.Grid.Loaded += DoLoaded;
            this.MainForm.Grid.SelectionChanged += DoSelectionChanged;
            this.MainForm.Screening.IsVisible = false;
        }

    }
}
#pragma warning restore 0105
