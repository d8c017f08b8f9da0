/*
 * List page for sale period groups (name, year, comment), with Add, Modify and Delete buttons and
 * a row double-click. Editing opens SalePeriodItemEditAction modally with the selected row as its
 * PageParams. When that form closes, the grid refreshes its current page and reselects the
 * previous row index. Operator limit 771 gates the actions: Active for edit and delete, Add for
 * new. Before editing or deleting, the service is asked whether the group is deleted or used in a
 * sale plan. A group used in a sale plan opens read-only and cannot be deleted.
 */
using CarpaClientScheme.Report;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using System.Collections.Generic;
using System;
using Carpa.Collections;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
using CarpaClient.BillRunner;
using System.ComponentModel;
using CarpaServer.Report.SalePeriod.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Report.SalePeriod
{
    ///<summary>
    ///说明:销售时段划分,修改，删除，添加行单击，新增，修改，删除按钮
    ///</summary>
    public class SalePeriodGroup : ReportPage<SalePeriodGroupServiceProxy>
    {

        private int limit = 0;
        public override int Limit()
        {
            // The same number 771 is passed literally to every LimitUtils call in this class.
            limit = 771;
            return limit;
        }
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Delete;
        }
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.TextColumn("时段组名称", "spgName", true, true));
            columns.Add(HHColumn.TextColumn("年份", "spgYear", true, true));
            columns.Add(HHColumn.TextColumn("备注", "spgComment", true, true));
            return columns;

        }
        protected override void InitPage()
        {
            // Each button is added both to the form's Controls and to the BottomLeft bar.
            GraspButton Add = new GraspButton();
            Add.Text = "新增";
            Add.Name = "Add";
            Add.Click += DoAddClick;
            this.MainForm.Controls.Add(Add);
            this.MainForm.BottomLeft.Items.Add(Add);

            GraspButton Modify = new GraspButton();
            Modify.Text = "修改";
            Modify.Name = "Modify";
            this.MainForm.Controls.Add(Modify);
            Modify.Click += DoModifyClick;
            this.MainForm.BottomLeft.Items.Add(Modify);

            GraspButton Del = new GraspButton();
            Del.Text = "删除";
            Del.Name = "Del";
            this.MainForm.Controls.Add(Del);
            Del.Click += DoDelClick;
            this.MainForm.BottomLeft.Items.Add(Del);

            MainForm.Title = MainForm.PageTitle.Text = "销售时段划分";
            MainForm.PrintReport.ReportName = "销售时段划分查询";

            ((DataGrid)MainForm.Grid).RowDoubleClick += DoGridRowDoubleClick;
            ((DataGrid)MainForm.Grid).RowEnterPress += DoGridRowEnterPress;
            ((DataGrid)MainForm.Grid).ShowFooter = false;
            ((XWGrid)MainForm.Grid).AllowExpression = false;
        }

        void DoGridRowEnterPress(object sender, CancelEventArgs e)
        {
            // Cancelling the Enter press means Enter on a row opens nothing; only a double-click
            // edits.
            e.Cancel = true;
        }

        //业务单据编辑,查看
        private void EditPageAction(bool bView)
        {
            // With no selected row, editing silently does nothing.
            IHashObject row = ((DataGrid)MainForm.Grid).SelectedRowData;
            if (row == null)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();

            // A row without vchcode is checked and edited under "0".
            string vchcode = row.GetValue<string>("vchcode", "0");
            bool isSPGDeleted = Service.IsSalePeriodGroupDeleted(vchcode);
            UIUtils.CheckError(isSPGDeleted, "销售计划组不存在，可能已经被删除！");
            // True when the group is used in a sale plan; in that case the edit form opens in View
            // status.
            bool isDeleted = Service.IsSPGInSalePlan(vchcode);

            // The row and page are captured before the modal opens so the refresh after closing
            // can return to them.
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int pageIndex = MainForm.Grid.Pager.PageIndex;

            SalePeriodItemEditAction action = new SalePeriodItemEditAction();
            action.PageParams = row;
            // For example, a double-click by an operator without the Active right passes bView
            // true, so the status is View even for an unused group.
            action.PageParams["status"] = (isDeleted || bView) ? NormaleStatus.View : NormaleStatus.Modify;

            action.ExecuteModal();
            // Refreshes the page with the current PageParams once the edit form closes, then
            // reselects the old row index.
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
            };

        }

        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            // The two-argument form's result decides view-only versus modify. The calls with a
            // third argument true below discard their return value.
            bool viwe = LimitUtils.Limit(771, OperatorLimit.Active);
            if (!viwe)
            {
                EditPageAction(true);
            }
            else EditPageAction(false);
        }

        private void DoModifyClick(object sender, EventArgs e)
        {
            LimitUtils.Limit(771, OperatorLimit.Active, true);

            EditPageAction(false);

        }


        private void DoDelClick(object sender, EventArgs e)
        {
            LimitUtils.Limit(771, OperatorLimit.Active, true);

            IHashObject row = ((DataGrid)MainForm.Grid).SelectedRowData;
            if (row == null)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();

            // Unlike editing, delete defaults vchcode to "" and stops when it is empty, so a row
            // without a code is never sent to DeleteData.
            string vchcode = row.GetValue<string>("vchcode", "");
            if (string.IsNullOrEmpty(vchcode))
            {
                return;
            }
            bool isSPGDeleted = Service.IsSalePeriodGroupDeleted(row.GetValue<string>("vchcode", "0"));
            UIUtils.CheckError(isSPGDeleted, "销售计划组不存在，可能已经被删除！");
            bool isDeleted = Service.IsSPGInSalePlan(row.GetValue<string>("vchcode", "0"));
            // Deletion is refused with this message when the group appears in a sale plan.
            UIUtils.CheckError(isDeleted, "该销售计划组在销售计划单中被使用，不能被删除！");
            // After confirmation, the current row index, row count and page index are handed to
            // the refresh callback, which runs after DeleteData completes.
            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
            {
                IHashObject data = new HashObject();
                data["rowindex"] = MainForm.Grid.SelectedRowIndex;
                data["rowcount"] = MainForm.Grid.RowCount;
                data["pageindex"] = MainForm.Grid.Pager.PageIndex;
                Service.DeleteData(vchcode, () => { BusinessComm.DelectToRefreshGrid(MainForm.Grid, PageParams, data); });
            });
        }


        private void DoAddClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(771, OperatorLimit.Add, true);

            SalePeriodItemEditAction action = new SalePeriodItemEditAction();
            IHashObject row = new HashObject();
            action.PageParams["status"] = NormaleStatus.New;
            action.PageParams = row;

            // Add reuses the edit form modally; the refresh below runs on close.
            action.ExecuteModal();

            action.Form.Closed += (sender1, e1) =>
            {
                // Here the indexes are read when the form closes, whereas editing reads them
                // before opening.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => { ReportCommon.SelectOldIndex(MainForm.Grid, rowindex); });
            };
        }



    }
}
