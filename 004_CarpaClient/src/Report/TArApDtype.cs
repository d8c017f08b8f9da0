/*
 * Shows a department-level receivable and payable report as a tree grid with four total columns
 * per department. InitPage sets the title, adds three bottom buttons and binds the tree and grid
 * to dtypeid. Initialize marks the page as a tree and selects grid config 266. The condition
 * button runs a modal input page, merges its result into PageParams and reloads the current page.
 * Both detail buttons pass those PageParams plus the selected dtypeid to a TBookArAp view, with
 * different cmode values.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient;
using System.Windows.Controls;
using System.IO.IsolatedStorage;
using System.Windows;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClient.Common;
using GraspControls;


namespace CarpaClient.Report
{
    public class TArApDtype : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.TArApDtypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            MainAction.isTree = true;
            MainForm.Grid.ConfigID = 266;
        }

        public override int Limit()
        {
            int resultlimit = 0;
            resultlimit = 269;
            return resultlimit;
        }
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Re-runs Initialize, so the tree flag and grid config id are set again whenever
            // columns are requested.
            this.Initialize();
            IList<Column> columns = new List<Column>();
            // The first column shows department code and name and is keyed on dtypeid, which the
            // detail buttons read from the selected row.
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TotalColumn("应收发生额", "artotal", true, true));
            columns.Add(HHColumn.TotalColumn("应付发生额", "aptotal", true, true));
            columns.Add(HHColumn.TotalColumn("预收发生额", "yartotal", true, true));
            columns.Add(HHColumn.TotalColumn("预付发生额", "yaptotal", true, true));
            return columns;
        }
        /// <summary>
        /// 查询条件设置
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BillPost;
            // Forces a bill date range on the condition input.
            mode.Lable.Add(InputUnit.强制单据日期段);
            action.PageParams["mode"] = mode;
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject mm = action.result;
                // Merging the input result into PageParams makes the new conditions the page's
                // query parameters, and the detail views inherit them because they copy
                // PageParams.
                mm.CopyTo(this.PageParams);
                // Row and page are captured before the refresh, so the same page is reloaded and
                // the callback reselects the previously selected row index.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(
                   this.PageParams, pageindex,
                   delegate()
                   {
                       CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                   }
               );
                MainAction.UpdateLable(action.result);
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// 往来帐款明细
        /// </summary>
        internal void DoBtypeDetail(object sender, EventArgs e)
        {

            // Returns early when the helper rejects the grid's current selection.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            if (rowdata == null) return;
            IHashObject param = new HashObject();
            this.PageParams.CopyTo(param);
            // A copy of PageParams keeps the report's conditions, and cmode and dtypeid are set
            // only for the opened view; DoEtypeDetail sends the same keys with cmode 1.
            param["cmode"] = 0;
            param["dtypeid"] = rowdata.GetValue<string>("dtypeid");
            TBookArAp dialogAction = new TBookArAp();
            param.CopyTo(dialogAction.PageParams);
            dialogAction.ExecuteMDI();
        }
        internal void DoEtypeDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject rowdata = MainForm.Grid.SelectedRowData;
            IHashObject param = new HashObject();
            this.PageParams.CopyTo(param);
            param["cmode"] = 1;
            param["dtypeid"] = rowdata.GetValue<string>("dtypeid");
            TBookArAp dialogAction = new TBookArAp();
            // Assigns the param object itself as the view's PageParams, whereas DoBtypeDetail
            // copies its keys into the view's existing PageParams.
            dialogAction.PageParams = param;
            dialogAction.ExecuteMDI();
        }
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            IsShowTree();
        }
        public override void IsShowTree()
        {
            // Called before every data bind, so the board display is reapplied each time the grid
            // is rebound.
            CarpaClient.Common.ReportCommon.IsShowBoard(MainForm, true);
        }
        protected override void InitPage()
        {
            Form.Title = "部门应收应付";
            MainForm.PageTitle.Text = Form.Title;
            GraspButton btnQuery = new GraspButton();
            btnQuery.Text = "查询条件";
            btnQuery.Name = "ConditionQuery";
            btnQuery.Click += new EventHandler(DoConditionQuery);
            // Each button is added both to the form's Controls and to the BottomLeft bar.
            MainForm.Controls.Add(btnQuery);
            MainForm.BottomLeft.Items.Add(btnQuery);

            GraspButton btnBtypeDetail = new GraspButton();
            btnBtypeDetail.Text = "单位明细";
            btnBtypeDetail.Name = "BtypeDetail";
            btnBtypeDetail.Click += new EventHandler(DoBtypeDetail);
            MainForm.Controls.Add(btnBtypeDetail);
            MainForm.BottomLeft.Items.Add(btnBtypeDetail);

            GraspButton btnEtypeDetail = new GraspButton();
            btnEtypeDetail.Text = "职员明细";
            btnEtypeDetail.Name = "EtypeDetail";
            btnEtypeDetail.Click += new EventHandler(DoEtypeDetail);
            MainForm.Controls.Add(btnEtypeDetail);
            MainForm.BottomLeft.Items.Add(btnEtypeDetail);


            MainForm.BaseInfoTreeView.TypeName = "dtype";
            // Tree navigation and drill-down use dtypeid as both the parent id parameter and the
            // row type id field, matching the dtypeid key the detail handlers read.
            MainForm.Grid.ParentIdParam = "dtypeid";
            MainForm.Grid.TypeIdField = "dtypeid";
            CarpaClient.Common.ReportCommon.ForBack(MainForm, false, "", "");
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeDataBind);

        }
    }
}
