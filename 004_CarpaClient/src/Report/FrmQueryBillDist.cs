/*
 * Lists logistics distribution bills in a paged grid and lets the user query, view, modify or
 * delete them. Each row action reads the bill's vchcode from the selected row. Query changes come
 * from a modal input dialog and are copied into PageParams. They then reload the current page,
 * reselect the previous row and rewrite the employee label through UpdateLablePHR. View and modify
 * first ask the service whether the bill still exists. Delete asks for confirmation and checks a
 * numeric result code before reloading.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClientScheme.Input;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using GraspControls;
using CarpaClient.BillRunner;
using CarpaServer.Common.Proxy;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class FrmQueryBillDist : ReportPage<CarpaServer.Report.Proxy.FrmQueryBillDistServiceProxy>
    {
        #region Proxy部分
        /// <summary>
        /// Sets grid ConfigID 1063 after base initialization. AppendGridColumns calls this method
        /// again, so the ID is reapplied whenever the columns are built.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 1063;
        }
        #endregion
        #region  页面函数

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Print;
        }

        /// <summary>
        /// 报表打印用户操作类型
        /// </summary>
        public override int Limit()
        {
            int iLimit = 0;
            iLimit = 733;
            return iLimit;
        }
        /// <summary>
        /// 显示帮助文件
        /// </summary>
        public override string HelpFileName()
        {
            return "物流配货单查询";
        }
        /// <summary>
        /// Calls Initialize and InitParam first, so the number filter in PageParams is reset to
        /// empty every time the columns are requested. The three integer columns pass false as
        /// their third argument, unlike the other columns. vchcode is the key later sent to
        /// IsHasDistNdx and DealDistBillDel.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();
            InitParam(PageParams);
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));           
            columns.Add(HHColumn.IntColumn("draft", "draft", false, true));
            columns.Add(HHColumn.IntColumn("uniqueid", "uniqueid", false, true));
            columns.Add(HHColumn.DateColumn("配货日期", "date", true, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            columns.Add(HHColumn.ZCtypeColumn("zcusercode,zcfullname,platenumber", "", "zctypeid", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "配货人编号,配货人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true));
            return columns;
        }



        /// <summary>
        /// 加载主页面数据
        /// </summary>
        public void LoadBrGridData()
        {
            // Clears the number filter, then reloads while keeping the current page and row. For
            // example, if row 5 on page 3 was selected, page 3 is reloaded and row 5 is asked for
            // again.
            InitParam(PageParams);
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
        }
        /// <summary>
        /// 默认查询参数
        /// </summary>

        public void InitParam(IHashObject param)
        {
            // 编号默认为空.
            param["number"] = "";
        }

        /// <summary>
        /// 设置表格控件属性
        /// </summary>
        void DoLoaded(object sender, EventArgs e)
        {
            // Runs when the grid loads: distributing is turned off while collapse and grouping are
            // turned on. The employee label is filled from PageParams, so it shows whatever
            // efullname the parameters hold at that moment.
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowCollapse = true;
            MainForm.Grid.AllowGrouping = true;
            this.UpdateLablePHR(PageParams);
        }

        void DoGridDoubleClick(object sender, EventArgs e)
        {
            DoView(sender, e);
        }
        #endregion
        #region 按钮事件

        /// <summary>
        /// 设置查询条件
        /// </summary>
        void DoConditionQuery(object sender, System.EventArgs e)
        {
            var action = new InputBasePageAction();
            var mode = new InputMode();

            // 设置输入数据类型.
            mode.DataMode = InputDataMode.BillIn;

            // 设置输入单元格.
            mode.Units.Add(InputUnit.Beg);
            mode.Units.Add(InputUnit.Etype);

            // 设置Lable标签上唯一带到页面。
            mode.Lable.Add(InputUnit.Month);
            mode.Lable.Add(InputUnit.Beg);
            mode.Lable.Add(InputUnit.Etype);

            // The Etype input is relabelled before the dialog opens, so the same input unit is
            // presented as the distributing person's name.
            action.Form.Etype.Label = "配货人全名";
            // 设置窗口的参数模式
            action.PageParams["mode"] = mode;

            // Runs only on confirmation: the result is copied into PageParams, and the current
            // page reloads and reselects the row that was selected before.
            action.Form.Ok += (sender1, e1) =>
            {
                var result = action.result;
                result.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });

                // 主页面更新Lable标签显示相关信息。
                MainAction.UpdateLable(result);
                // UpdateLablePHR runs after MainAction.UpdateLable, so EtypeLable ends up with the
                // 配货人: prefix and the efullname from this result, whatever the shared update wrote
                // before it.
                UpdateLablePHR(result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 更新配货单Lable标签
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateLablePHR(IHashObject obj)
        {
            // Looks the label up by name on every call and reads efullname from whichever hash is
            // passed in: PageParams at load, or the dialog result after a query.
            var lb = Form.FindControl<TextLabel>("EtypeLable");
            lb.Label = "配货人:";
            lb.Text = obj.GetValue<string>("efullname");
        }
        void DoView(object sender, EventArgs e)
        {
            // CheckGridRow gates all three row actions; when it fails they return before any
            // permission or service call.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            UIUtils.CheckError(!LimitUtils.Limit(162, OperatorLimit.View, 1));
            // Existence is checked on the server by vchcode before the bill opens, and a false
            // result raises the not-found message through CheckError. The row passed to ShowBill
            // is read inside the callback, when the reply arrives.
            Service.IsHasDistNdx(MainForm.Grid.SelectedRowData.GetValue<int>("vchcode"), (result) =>
            {
                UIUtils.CheckError(!result, "该单据不存在，可能已经被删除！");
                ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.View, null);
            });
        }
        void DoModify(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            UIUtils.CheckError(!LimitUtils.Limit(814, OperatorLimit.View, 1));
            Service.IsHasDistNdx(MainForm.Grid.SelectedRowData.GetValue<int>("vchcode"), (result) =>
            {
                UIUtils.CheckError(!result, "该单据不存在，可能已经被删除！");
                // Unlike DoView, the bill opens in Modify state and MainAction is passed instead
                // of null.
                ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.Modify, MainAction);
            });
        }
        internal void ModifyRec(IHashObject data)
        {
        }
        void DoDel(object sender, System.EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }
            // The active-state check and the 764 permission check run before the confirmation. The
            // record and its vchcode are captured here, so the delete targets the row selected at
            // click time even if the selection changes while the message box is open.
            AppUtilsClient.CheckActiveThrowMessage();
            UIUtils.CheckError(!LimitUtils.Limit(764, OperatorLimit.View, 1));
            IHashObject curRecord = MainForm.Grid.SelectedRowData;
            int SelectedRowIndex = MainForm.Grid.SelectedRowIndex;
            int vchCode = curRecord.GetValue<int>("vchcode");
            GraspMessageBox.Confirm("数据删除后不能恢复，确认删除吗？", (OK) =>
            {
                if (!OK)
                {
                    return;
                }
                IHashObject Params = new HashObject();
                Params["dealoperid"] = UserInfo.UserID;
                Params["vchcode"] = vchCode;
                // The request carries the current user as dealoperid, the captured vchcode and a
                // fixed vchtype of 162, the same number checked for viewing.
                Params["vchtype"] = 162;
                Service.DealDistBillDel(Params, (result) =>
                    {

                        // A nonzero result code is reported with the server's retMsg and the grid
                        // is left unchanged; only a zero result leads to a reload.
                        if (result.GetValue<int>("result") != 0)
                        {
                            UIUtils.CheckError(true, result.GetValue<string>("retMsg"));
                            return;
                        }
                        else
                        {
                            // The row index is read again inside the callback. The RefreshPage
                            // overload used here takes no page index, unlike the query reload.
                            int rowIndex = MainForm.Grid.SelectedRowIndex;
                            MainForm.Grid.Pager.RefreshPage(PageParams,
                                () =>
                                {
                                    ReportCommon.SelectOldIndex(MainForm.Grid, rowIndex);                                  
                                });
                        }
                    });
            });

        }
        protected override void InitPage()
        {
            Form.Title = "物流配货单查询";
            MainForm.PageTitle.Text = Form.Title;

            GraspButton ConditionQuery = new GraspButton();
            ConditionQuery.Text = "查询条件";
            ConditionQuery.Name = "ConditionQuery";
            ConditionQuery.Click += DoConditionQuery;
            MainForm.Controls.Add(ConditionQuery);
            MainForm.BottomLeft.Items.Add(ConditionQuery);

            GraspButton View = new GraspButton();
            View.Text = "查看";
            View.Name = "View";
            View.Click += DoView;
            MainForm.Controls.Add(View);
            MainForm.BottomLeft.Items.Add(View);

            GraspButton Modify = new GraspButton();
            Modify.Text = "修改";
            Modify.Name = "Modify";
            Modify.Click += DoModify;
            MainForm.Controls.Add(Modify);
            // Modify and Delete are enabled from the same codes their handlers check, 814 and 764.
            // Here the last argument is 0, whereas the handlers pass 1, and the handlers repeat
            // the check on each click.
            Modify.IsEnabled = LimitUtils.Limit(814, OperatorLimit.View, 0);
            MainForm.BottomLeft.Items.Add(Modify);

            GraspButton Del = new GraspButton();
            Del.Text = "删除";
            Del.Name = "Del";
            Del.Click += DoDel;
            MainForm.Controls.Add(Del);
            Del.IsEnabled = LimitUtils.Limit(764, OperatorLimit.View, 0);
            MainForm.BottomLeft.Items.Add(Del);

            // A double-click goes through DoGridDoubleClick to DoView, so it always opens the bill
            // in View state, never for editing.
            MainForm.Grid.RowDoubleClick += DoGridDoubleClick;

            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.Focus();
            MainForm.Grid.ShowFooter = false;
        }

        #endregion

    }
}
