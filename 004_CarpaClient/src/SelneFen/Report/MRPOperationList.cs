namespace SelneFen.Report
{
    using Galbenia;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using SelneFen;
    using SelneFen.Common;
    using SelneFen.Other;
    using SelneFen.Report;
    using SelneFen;
    using SelneFen.Common;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;

    public class MRPOperationList : CarpaClientScheme.Report.ReportPage<MRPOperationListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override int Limit()
        {
            return 780;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }

        //////////////////////////////////////////////
        // OVERRIDABLE METHODS
        //////////////////////////////////////////////

        protected override IList<Column> AppendGridColumns()
        {
            ////设置数据网格
            MainForm.Grid.ConfigID = 1126;
            MainForm.Grid.ShowFooter = false;
            MainForm.Grid.PagerShowAll = true;

            ////网格列最终显示
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.DateColumn("日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("MRP单号", "number"));
            columns.Add(HHColumn.TextColumn("分析单据类型", "mrptype"));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "操作员编号,操作员全名", "etypeid"));
            // vchcode is kept as a hidden column because view and delete read the run id from the
            // selected row data.
            columns.Add(HHColumn.TextColumnVis("vchcode", false, true));  
            return columns;
        }

        //////////////////////////////////////////////
        // INIT METHODS
        //////////////////////////////////////////////

        ////初始化页面
        protected override void InitPage()
        {
            ////初始化参数
            Form.Title = "MRP运算";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;

            ////设置TreeView
            MainForm.BaseInfoTreeView.IsVisible = false;

            ////条件查询
            GraspButton btnConditionQuery = new GraspButton();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += this.DoConditionQuery;
            MainForm.Controls.Add(btnConditionQuery);
            MainForm.BottomLeft.Items.Add(btnConditionQuery);

            ////MRP运算新增
            GraspButton btnAdd = new GraspButton();
            btnAdd.Text = "新增";
            btnAdd.Name = "AddMrp";
            btnAdd.Click += this.DoAdd;
            MainForm.Controls.Add(btnAdd);
            MainForm.BottomLeft.Items.Add(btnAdd);

            ////单据查看
            GraspButton btnView = new GraspButton();
            btnView.Text = "查看";
            btnView.Name = "ViewMrp";
            btnView.Click += this.DoView;
            MainForm.Controls.Add(btnView);
            MainForm.BottomLeft.Items.Add(btnView);

            GraspButton btnDel = new GraspButton();
            btnDel.Text = "删除";
            btnDel.Name = "DelMrp";
            btnDel.Click += this.DoDel;
            MainForm.Controls.Add(btnDel);
            MainForm.BottomLeft.Items.Add(btnDel);

            ////网格事件
            MainForm.Grid.RowDoubleClick += this.DoRowDoubleClick;
            MainForm.Grid.RowEnterPress += this.DoRowEnterPress;
        }

        ////单据查询
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.Period;
            mode.Lable.Add(InputUnit.Coop);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (sender1, e1) =>
            {
                // The chosen period and partner are merged into PageParams, which every later
                // refresh also passes, so the filter stays in effect for add and delete refreshes
                // too.
                IHashObject temp = action.result;
                temp.CopyTo(PageParams);
                ////刷新数据网格
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int page = MainForm.Grid.Pager.PageIndex;
                // The refresh is asynchronous; reselection must happen in the callback, after the
                // new rows are loaded.
                MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                ////更新标签内容
                MainAction.UpdateLable(this.PageParams);
            };
            action.ExecuteModal();
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            ////先将未清理的报出
            AppUtilsClient.CheckActiveThrowMessage();

            ////权限
            if (LimitUtils.Limit(780, OperatorLimit.New))
            {
                MRPOperationAction action = new MRPOperationAction();
                action.PageParams["state"] = "new";
                action.Form.Ok += (sender1, e1) =>
                {
                    ////刷新网格数据
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int page = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });
                };
                action.ExecuteModal();
            }
        }

        ////查看单据
        internal void DoView(object sender, EventArgs e)
        {
            this.ShowMrpReport();
        }

        ////删除单据
        internal void DoDel(object sender, EventArgs e)
        {
           IHashObject temp = MainForm.Grid.SelectedRowData;
           // Nothing is selected on an empty grid, so the handler returns silently.
           if (temp == null || temp.Count == 0)
           {
               return;
           }

            ////先将未清理的报出
            AppUtilsClient.CheckActiveThrowMessage();

            ////权限
            if (LimitUtils.Limit(780, OperatorLimit.Del))
            {
                ////MRP运算不存在，可能已经被删除！
                UIUtils.CheckError(!Service.IsExistMrp(temp.GetValue<int>("vchcode")), "MRP运算不存在，可能已经被删除！");

                GraspMessageBox.ConfirmOk("MRP运算删除后不能恢复，确认删除吗？", () =>
                {
                    // The row data is captured before the confirmation, so the run deleted is the
                    // one selected when Delete was pressed, even if the selection changes while
                    // the dialog is open.
                    Service.DeleteMrp(temp.GetValue<int>("vchcode"), (returnValue) =>
                    {
                        // A negative return value means the delete did not go through; the grid is
                        // left as is so the current page and selection stay unchanged.
                        if (returnValue < 0)
                        {
                            return;
                        }

                        ////刷新数据网格
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int page = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, page, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                    });
                });
            }
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            this.ShowMrpReport();
        }

        internal void DoRowEnterPress(object sender, CancelEventArgs e)
        {
            this.ShowMrpReport();
        }

        private void ShowMrpReport()
        {
           IHashObject temp = MainForm.Grid.SelectedRowData;

           // Double-click, Enter and the View button all come here; with no selected row none of
           // them does anything.
           if (temp == null || temp.Count == 0)
           {
               return;
           }

            ////MRP运算不存在，可能已经被删除！
            UIUtils.CheckError(!Service.IsExistMrp(temp.GetValue<int>("vchcode")), "MRP运算不存在，可能已经被删除！");

            MRPOperationAction action = new MRPOperationAction();
            // All columns of the selected row, including the hidden vchcode, are copied so the run
            // screen can load that run; "state" is set afterwards so it overrides any same-named
            // value from the row.
            temp.CopyTo(action.PageParams);
            action.PageParams["state"] = "view";
            action.ExecuteModal();
        }
    }
}
