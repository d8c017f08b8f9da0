/*
 * Lists fixed-asset reduction records in a report grid and opens a modal FixedMinusAction dialog
 * to view, add or modify a record. Double-clicking a row opens it read-only, and the bottom-left
 * buttons open the condition query, add, modify and delete actions. The row-based actions read
 * "fixedminusid" from the selected row and check with Service.CheckFixedFixedMinus that the record
 * still exists. After a dialog's Ok or a successful delete, the grid reloads its current page
 * using PageParams and reselects the earlier row index. PageParams is shared state: it holds cmode
 * and the query filters, and every refresh sends it to the service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Galbenia.Windows.Common;
using CarpaClientScheme.Input;
using Carpa.Collections;
using System.Windows;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Carpa.Net;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient;
using InputMode = CarpaClientScheme.Input.InputMode;

namespace CarpaClient.Report
{
    public class FixedMinusList : ReportPage<FixedMinusListServiceProxy>
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public string StartDate
        { get { return PageParams.GetValue<string>("StartDate", string.Empty); } }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate
        { get { return PageParams.GetValue<string>("EndDate", string.Empty); } }

        /// <summary>
        /// Read from PageParams with a default of 0. The value -1 selects the maintenance variant,
        /// and any other value selects the query-only variant.
        /// </summary>
        public int cmode
        { get { return PageParams.GetHashObject<int>("cmode", 0); } }

        /// <summary>
        /// Returns the page's permission code. When cmode is -1 it returns 743, and for any other
        /// value, such as 0, it returns 742.
        /// </summary>
        public override int Limit()
        {
            if (cmode == -1)
            {
                return 743;
            }

            return 742;
        }

        /// <summary>
        /// The page itself is gated only on Show permission. Editing actions check their own
        /// permissions on code 743 in their handlers.
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Show;
        }

        /// <summary>
        /// Each field name here must match a key in the rows the service returns, or the column
        /// shows empty. "netvalue" uses TotalColumn, while the two dates use DateColumn.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> ret = new List<Column>();
            ret.Add(CarpaClient.Common.HHColumn.TextColumn("固定资产编号", "fixedassetscode", true, true, HorizontalAlignment.Left));
            ret.Add(CarpaClient.Common.HHColumn.TextColumn("固定资产名称", "fixedassetsname", true, true, HorizontalAlignment.Left));
            ret.Add(CarpaClient.Common.HHColumn.TextColumn("规格型号", "standard", true, true, HorizontalAlignment.Left));
            ret.Add(CarpaClient.Common.HHColumn.DateColumn("入账日期", "indate", true, true));
            ret.Add(CarpaClient.Common.HHColumn.TextColumn("减少方式", "fixedchangename", true, true, HorizontalAlignment.Left));
            ret.Add(CarpaClient.Common.HHColumn.DateColumn("减少日期", "date", true, true));
            ret.Add(CarpaClient.Common.HHColumn.TotalColumn("净值", "netvalue", true, true));
            ret.Add(CarpaClient.Common.HHColumn.TextColumn("减少原因", "minusreason", true, true, HorizontalAlignment.Left));

            return ret;
        }

        protected override void InitPage()
        {
            // The title is assigned to both the window and the page header. When cmode is -1 it
            // reads "固定资产减少", otherwise "固定资产减少查询".
            MainForm.Title = MainForm.PageTitle.Text = cmode == -1 ? "固定资产减少" : "固定资产减少查询";
            MainForm.Grid.RowDoubleClick += new EventHandler(DoGridRowDoubleClick);

            // Each button is added to MainForm.Controls and also placed in the BottomLeft toolbar.
            // Its Name gives it an identifier on the form.
            GraspControls.GraspButton btnConditionQuery = new GraspControls.GraspButton();
            btnConditionQuery.Text = "查询条件";
            btnConditionQuery.Name = "ConditionQuery";
            btnConditionQuery.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(btnConditionQuery);
            MainForm.BottomLeft.Items.Add(btnConditionQuery);

            GraspControls.GraspButton btnAdd = new GraspControls.GraspButton();
            btnAdd.Text = "新增";
            btnAdd.Name = "Add";
            btnAdd.Click += new EventHandler(DoAddClick);
            MainForm.Controls.Add(btnAdd);
            MainForm.BottomLeft.Items.Add(btnAdd);

            GraspControls.GraspButton btnModify = new GraspControls.GraspButton();
            btnModify.Text = "修改";
            btnModify.Name = "Modify";
            MainForm.Controls.Add(btnModify);
            btnModify.Click += new EventHandler(DoModifyClick);
            MainForm.BottomLeft.Items.Add(btnModify);

            GraspControls.GraspButton btnDel = new GraspControls.GraspButton();
            btnDel.Text = "删除";
            btnDel.Name = "Del";
            MainForm.Controls.Add(btnDel);
            btnDel.Click += new EventHandler(DoDelClick);
            MainForm.BottomLeft.Items.Add(btnDel);
        }

        /// <summary>
        /// Viewing has no permission check of its own. It opens the dialog in "V" mode with the
        /// selected record's id.
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject hoSelectRow = MainForm.Grid.SelectedRowData;
            //选择所用行为当前事件的数据源
            if (hoSelectRow == null)
                return;

            string strFixedMinusID = hoSelectRow.GetValue<string>("fixedminusid", string.Empty);
            if (string.IsNullOrEmpty(strFixedMinusID))
            { return; }

            // If the record no longer exists, the UIUtils.CheckError call receives a message
            // saying the record may already have been deleted.
            UIUtils.CheckError(Service.CheckFixedFixedMinus(strFixedMinusID), "该固定资产减少信息不存在，可能已经被删除");

            FixedMinusAction faAction = new FixedMinusAction();
            faAction.PageParams = new HashObject
            {
                {"Mode","V"},
                {"FixedMinusID",strFixedMinusID}
            };
            faAction.ExecuteModal();

            // On Ok, writes a "查看" log entry under the page title, then refreshes the current
            // page.
            faAction.Form.Ok += (sender1, e1) =>
            {
                CarpaClient.Common.BusinessComm.WriteLog(MainForm.Title, "查看");
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                // The row index and page index are captured before the reload. The callback can
                // then reselect the same position once the new page data arrives.
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => this.MainForm.Grid.SelectOldIndex(rowindex));                
            };
        }

        private void DoModifyClick(object sender, EventArgs e)
        {
            // Modify checks Update on code 743 whatever cmode is. Without that permission it
            // returns before reading the grid.
            if (!CarpaClient.Common.LimitUtils.Limit(743, OperatorLimit.Update))
            {
                return;
            }

            IHashObject hoSelectRow = MainForm.Grid.SelectedRowData;
            //选择所用行为当前事件的数据源
            if (hoSelectRow == null)
                return;

            string strFixedMinusID = hoSelectRow.GetValue<string>("fixedminusid", string.Empty);
            if (string.IsNullOrEmpty(strFixedMinusID))
            { return; }

            UIUtils.CheckError(Service.CheckFixedFixedMinus(strFixedMinusID), "该固定资产减少信息不存在，可能已经被删除");

            FixedMinusAction faAction = new FixedMinusAction();
            faAction.PageParams = new HashObject
            {
                {"Mode","M"},
                {"FixedMinusID",strFixedMinusID}
            };
            faAction.ExecuteModal();

            // On Ok, reloads the same page and reselects the row, so the edited values show
            // without changing position.
            faAction.Form.Ok += (sender1, e1) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => this.MainForm.Grid.SelectOldIndex(rowindex));
            }; 
        }

        private void DoDelClick(object sender, EventArgs e)
        {
            // Delete checks the same Update permission on 743 as modify does. There is no separate
            // delete permission.
            if (!CarpaClient.Common.LimitUtils.Limit(743, OperatorLimit.Update))
            {
                return;
            }

            // The handler stops early when AppUtilsClient.CheckGridRow rejects the grid's current
            // row state for the -1 argument.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid, -1))
            {
                return;
            }

            IHashObject hoSelectRow = MainForm.Grid.SelectedRowData;
            //选择所用行为当前事件的数据源
            if (hoSelectRow == null)
                return;

            string FixedMinusID = hoSelectRow.GetValue<string>("fixedminusid", string.Empty);

            if (string.IsNullOrEmpty(FixedMinusID))
            { return; }

            UIUtils.CheckError(Service.CheckFixedFixedMinus(FixedMinusID), "该固定资产减少信息不存在，可能已经被删除");

            // The delete request is sent only after the user confirms the warning that deleted
            // data cannot be restored.
            GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！", () =>
            {
                IHashObject ho = new HashObject();
                ho["FixedMinusID"] = FixedMinusID;
                // RetMsg starts empty in the request. The service's message is then read back
                // under the "@retmsg" key.
                ho["RetMsg"] = string.Empty;

                this.Service.DelFixedMinus(ho, (DelResult) =>
                {
                    // A negative result means the delete failed. For example, -1 shows the
                    // returned message and leaves the grid as it is, while 0 or more counts as
                    // success and refreshes the page.
                    int result = DelResult.GetValue<int>("result");
                    if (result < 0)
                    {
                        GraspMessageBox.Show(DelResult.GetValue<string>("@retmsg", string.Empty));
                        return;
                    }
                    else
                    {
                        GraspMessageBox.Show("固定资产减少记录删除成功！");
                        //刷新当前行
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int pageIndex = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => this.MainForm.Grid.SelectOldIndex(rowindex));
                    }
                });
            });
        }

        private void DoAddClick(object sender, EventArgs e)
        {
            // Adding needs Add permission on code 743.
            if (!CarpaClient.Common.LimitUtils.Limit(743, OperatorLimit.Add))
            {
                return;
            }

            FixedMinusAction faAction = new FixedMinusAction();
            // Mode "A" with FixedMinusID "0" tells the dialog to create a new record rather than
            // load an existing one.
            faAction.PageParams = new HashObject
            {
                {"Mode","A"},
                {"FixedMinusID","0"}
            };
            faAction.ExecuteModal();
            faAction.Form.Ok += (sender1, e1) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => this.MainForm.Grid.SelectOldIndex(rowindex));          
            };
        }

        /// <summary>
        /// Opens the shared input page in Query mode to collect filter conditions.
        /// </summary>
        void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction vcAction = new InputBasePageAction();
            InputMode curmode = new CarpaClientScheme.Input.InputMode();
            curmode.DataMode = InputDataMode.Query;
            vcAction.PageParams["mode"] = curmode;
            vcAction.ExecuteModal();

            vcAction.Form.Ok += (sender1, e1) =>
            {
                // Copying the dialog's result into PageParams keeps the filters for this refresh
                // and for every later refresh. The StartDate and EndDate properties read any
                // matching keys from there.
                vcAction.result.CopyTo(PageParams);
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () => this.MainForm.Grid.SelectOldIndex(rowindex));                   
            };
        }
    }


}
