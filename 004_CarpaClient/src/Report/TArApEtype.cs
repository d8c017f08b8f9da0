/*
 * Shows employees in a tree, each with four totals: receivables, payables, advance receipts and
 * advance payments. Initialize marks the main action as a tree report. The tree, parent parameter
 * and type field are all keyed on "etypeid", and every bind calls IsShowTree to show the board.
 * InitPage adds three buttons. One re-runs the report with new conditions while keeping the
 * current page and row. One opens a TListArApEtype window for the selected employee. The third
 * opens a modal TArApEtypeBook for that employee, in receivable or payable mode. Both drill-down
 * buttons reject category rows and only act after their own dialog returns OK.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClientScheme;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Report.Proxy;
using GraspControls;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Common;


namespace CarpaClient.Report
{
    public class TArApEtype : ReportPage<TArApEtypeServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 265;
        }

        public override int Limit()
        {
            int returnValue = 0;
            returnValue = 270;
            return returnValue;
        }

        protected override IList<Column> AppendGridColumns()
        {
            this.Initialize();
            // Holds one employee column and four total columns bound to receivables, payables,
            // yreceivables and ypayables.
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "", "etypeid", true, true, "*@#$%8",false));
            columns.Add(HHColumn.TotalColumn("应收发生额", "receivables", true, true));
            columns.Add(HHColumn.TotalColumn("应付发生额", "payables", true, true));
            columns.Add(HHColumn.TotalColumn("预收发生额", "yreceivables", true, true));
            columns.Add(HHColumn.TotalColumn("预付发生额", "ypayables", true, true));
            return columns;
        }

        #region Events
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // The condition dialog is set to the COMMON data mode and is given the Etype label
            // through the "mode" parameter.
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.COMMON;
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Etype);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject result = action.result;
                result.CopyTo(this.PageParams);
                // The tree is refreshed first, and the grid page reload follows.
                ReportCommon.RefreshTree(MainForm, false, "", "");
                // The row and page are captured before reloading. For example, with row 3 selected
                // on page 2, RefreshPage reloads page 2, and the callback then reselects row 3.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageidx = MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(PageParams, pageidx, delegate()
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
                // The label text is rebuilt from the same dialog result that was copied into
                // PageParams.
                MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        internal void DoTheDetail(object sender, EventArgs e)
        {

            // Nothing happens unless the grid row check passes.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            // Rows with sonnum above zero are category nodes and are refused here. Only leaf
            // employees go on to the dialog.
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "不能查看某类职员的详情！");
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.COMMON;
            mode.Lable.Add(CarpaClientScheme.Input.InputUnit.Etype);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The order matters. The current PageParams go in first, the dialog result
                // overwrites any shared keys, and the selected row's etypeid overwrites both.
                IHashObject hs = new HashObject();
                this.PageParams.CopyTo(hs);
                action.result.CopyTo(hs);
                hs["etypeid"] = data.GetValue<string>("etypeid");
                // The detail list is opened as an MDI window, not as a modal dialog.
                var pa = new TListArApEtype { PageParams = hs };
                pa.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoBtypeDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }
            IHashObject data = this.MainForm.Grid.SelectedRowData;
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "不能查看某类职员的详情！");
            // The style dialog's selected index picks the book mode.
            CarpaClient.Report.ReportPage.TGetListStyleFrmAction action = new CarpaClient.Report.ReportPage.TGetListStyleFrmAction();
            action.Form.Ok += delegate(object serder1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject ho = new HashObject();
                this.PageParams.CopyTo(ho);
                ho["etypeid"] = data.GetValue<string>("etypeid");
                ho["cmode"] = action.Form.CheckWitch.SelectedIndex;
                // For example, index 0 gives cmode 0 and ptype "R", and index 1 gives cmode 1 and
                // ptype "P".
                ho["ptype"] = action.Form.CheckWitch.SelectedIndex == 0 ? "R" : "P";
                TArApEtypeBook p = new TArApEtypeBook();
                // The parameters are copied into the book page before ExecuteModal so that they
                // are present when it loads.
                ho.CopyTo(p.PageParams);
                p.ExecuteModal();
            };
            action.ExecuteModal();
        }


        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            this.IsShowTree( );            
        }
        #endregion
        
        /// <summary>
        /// 是否显示树型结构
        /// </summary>
        public override void IsShowTree()
        {
            // The board is always shown for this report, whatever the tree state.
            ReportCommon.IsShowBoard(MainForm, true);
        }

        protected override void InitPage()
        {
            // The title is also reused as the visible page heading.
            this.Form.Title = "职员应收应付";
            MainForm.PageTitle.Text = this.Form.Title;

            #region ConditionQuery

            GraspButton btnCondition = new GraspButton();
            btnCondition.Text = "查询条件";
            btnCondition.Name = "ConditionQuery";
            btnCondition.Click += new System.EventHandler(DoConditionQuery);
            MainForm.Controls.Add(btnCondition);
            MainForm.BottomLeft.Items.Add(btnCondition);

            #endregion

            GraspButton Order = new GraspButton();
            Order.Text = "应收应付详情";
            Order.Width = 90;
            Order.Name = "TheDetail";
            Order.Click += new System.EventHandler(DoTheDetail);
            MainForm.Controls.Add(Order);
            MainForm.BottomLeft.Items.Add(Order);


            GraspButton BtypeDetail = new GraspButton();
            BtypeDetail.Text = "单位明细";
            BtypeDetail.Name = "BtypeDetail";
            BtypeDetail.Click += new System.EventHandler(DoBtypeDetail);
            MainForm.Controls.Add(BtypeDetail);
            MainForm.BottomLeft.Items.Add(BtypeDetail);

            // The tree type, grid parent parameter and type field all use the employee key, so
            // tree navigation and grid rows line up on "etypeid".
            MainForm.BaseInfoTreeView.TypeName = "etype";
            MainForm.Grid.ParentIdParam = "etypeid";
            MainForm.Grid.TypeIdField = "etypeid";

            ReportCommon.ForBack(MainForm, false, "", "");
            // Hooking BeforeDataBind makes IsShowTree run on every grid bind.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);
        }
    }
}
