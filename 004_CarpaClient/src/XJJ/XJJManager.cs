/*
 * Runs the cash voucher issue management report page. It builds a grid of vouchers with a status
 * filter and buttons to add, add in batch, modify, delete and void. Each action first checks that
 * the app is active and checks the user's permission under the same limit number that Limit()
 * returns. Actions that open an input page refresh the grid and write a log entry when that page's
 * Ok fires. Voiding instead patches the selected row in place. The filter and the query conditions
 * are passed to the grid's pager through PageParams.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Common;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Report;
using Galbenia.Windows.Controls;
using System.Collections;
using CarpaClient;
using Carpa.Collections;
using System.Windows.Browser;
using CarpaServer.Common.Proxy;
using GraspControls;
using CarpaClientScheme.Report;
using System.Windows;

namespace CarpaClient.XJJ
{
    public class XJJManager : ReportPage<XJJManagerServiceProxy>
    {
        public override string HelpFileName()
        {
            return "现金券发放管理";
        }

        public override int Limit()
        {
            // The same value 848 is passed to every LimitUtils.Limit call below, so a change here
            // must also be made in those calls.
            return 848;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }

        public override void Initialize()
        {
            base.Initialize();
            // The grid's configuration ID is set after base initialization.
            this.MainForm.Grid.ConfigID = 1230;
        }

        protected override IList<Column> AppendGridColumns()
        {

            // The summary text is cleared before the columns are supplied.
            this.MainForm.Grid.SummaryText = "";
            // The second argument of each column is the field key the data is bound to. The keys
            // createData, startData and enddata must match the returned fields exactly as spelled.
            return new List<Column>
            {
              HHColumn.TextColumn("现金券号","number",true,true,HorizontalAlignment.Left),
              HHColumn.TotalColumn("金额","total",true,true),
              HHColumn.XJtypeColumn("xjfullname","现金券类型","xjtypeid",true,true),
              HHColumn.TextColumn("绑定会员","cardno",true,true,HorizontalAlignment.Left),
              HHColumn.EtypeColumn("efullname","发放人","etypeid",true,true,"*@#$%8"),
              HHColumn.DateColumn("发放日期","createData",true,true),
              HHColumn.DateColumn("开始日期","startData",true,true),
              HHColumn.DateColumn("结束日期","enddata",true,true),
              HHColumn.TextColumn("状态","state",true,true,HorizontalAlignment.Left),
              HHColumn.TextColumn("指定门店","menname",true,true,HorizontalAlignment.Left)
            };

        }

        protected override void InitPage()
        {
            MainForm.Title = "现金券发放管理";
            this.MainForm.PageTitle.Text = "现金券发放管理";
            this.MainForm.BaseInfoTreeView.IsVisible = false;

            // The position of each item is what gets sent as the filter, so the order of these
            // five statuses must not change without also changing how the filter value is read.
            // The order is all, available, used, voided, expired, at indexes 0 to 4.
            DropDownEdit dd = new DropDownEdit();
            dd.Label = "状态";
            dd.Name = "Filter";
            dd.SelectedIndex = 0;
            dd.DropDownStyle = DropDownStyle.DropDownList;
            // The handler is attached before the items are added.
            dd.Change += new EventHandler(DoFilter);
            dd.Items.Add(new ListItem { Text = "全部" });
            dd.Items.Add(new ListItem { Text = "可用" });
            dd.Items.Add(new ListItem { Text = "已使用" });
            dd.Items.Add(new ListItem { Text = "作废" });
            dd.Items.Add(new ListItem { Text = "过期" });
            // Each control is added both to the form's Controls and to a toolbar area. DoFilter
            // finds the dropdown again by its name "Filter".
            this.MainForm.Controls.Add(dd);
            this.MainForm.SecongRight.Items.Add(dd);

            GraspButton btnCond = new GraspButton();
            btnCond.Text = "查询条件";
            btnCond.Name = "CondButton";
            btnCond.Click += new EventHandler(CondButtonClick);
            this.MainForm.Controls.Add(btnCond);
            this.MainForm.BottomLeft.Items.Add(btnCond); 

            GraspButton btnAddNew = new GraspButton();
            btnAddNew.Text = "新增";
            btnAddNew.Name = "AddNew";
            btnAddNew.Click += new EventHandler(AddNewClick);
            this.MainForm.Controls.Add(btnAddNew);
            this.MainForm.BottomLeft.Items.Add(btnAddNew);

            GraspButton btnAddMode = new GraspButton();
            btnAddMode.Text = "批量新增";
            btnAddMode.Name = "AddMode";
            btnAddMode.Click += new EventHandler(AddMoreClick);
            this.MainForm.Controls.Add(btnAddMode);
            this.MainForm.BottomLeft.Items.Add(btnAddMode); 

            GraspButton btnModify = new GraspButton();
            btnModify.Text = "修改";
            btnModify.Name = "Modify";
            btnModify.Click += new EventHandler(DoModifyClick);
            this.MainForm.Controls.Add(btnModify);
            this.MainForm.BottomLeft.Items.Add(btnModify);

            GraspButton btnDel = new GraspButton();
            btnDel.Text = "删除";
            btnDel.Name = "Delete";
            btnDel.Click += new EventHandler(DoDelClick);
            this.MainForm.Controls.Add(btnDel);
            this.MainForm.BottomLeft.Items.Add(btnDel);

            GraspButton btnStop = new GraspButton();
            btnStop.Text = "作废";
            btnStop.Name = "Stop";
            btnStop.Click += new EventHandler(DoStopClick);
            this.MainForm.Controls.Add(btnStop);
            this.MainForm.BottomLeft.Items.Add(btnStop);

            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowGrouping = true;
            this.MainForm.Grid.AllowCollapse = true;
        }

        #region 事件
        //查询
        internal void DoFilter(object sender, EventArgs e)
        {
            // The selected index, not the text, is stored as the filter. Choosing "已使用" stores 2.
            PageParams["filter"] = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            // The row and page are saved before the refresh, so the user stays on the same page.
            // After reload the old row is selected again and focus returns to the filter.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex
                , () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
        }

        //修改
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject hash = this.MainForm.Grid.SelectedRowData;
            // The status starts as READ and is then set by the check below.
            XJJInputAction action = new XJJInputAction() { Status = BaseTypePageStatus.READ };
            // The edit view opens only when the user has modify permission and the voucher is
            // "可用". Any other state, or no permission, opens the voucher read-only.
            if (LimitUtils.Limit(848, OperatorLimit.Modify, 0) && hash.GetValue<string>("state") == "可用")
                action.Status = BaseTypePageStatus.EDIT;
            else
                action.Status = BaseTypePageStatus.READ;

            // A result of -2 from ChechXJ means the voucher was not found. The message then says
            // it cannot be modified or cannot be viewed, following the status chosen above.
            if (Service.ChechXJ(hash.GetValue<int>("xid", 0)) == -2)
                UIUtils.CheckError(true, "没有找到该现金券相关信息，" + (action.Status == BaseTypePageStatus.EDIT ? "不能修改" : "不能查看"));
            // xid is passed as a string to the input page.
            action.PageParams["xid"] = hash.GetValue<string>("xid");
            action.TargetForm = Form;
            action.ExecuteModal();
            // The grid is refreshed and a log entry is written only when the input page reports
            // Ok.
            action.Form.Ok += (sender1, e1) =>
            {
                ReportCommon.RefreshGridData(this.MainForm.Grid);
                BusinessComm.WriteLog(MainForm.Title, "修改");
            };
        }

        //新增
        internal void AddNewClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // The add permission is checked with 1 as the third argument; the double-click path
            // uses 0.
            if (!LimitUtils.Limit(848, OperatorLimit.Add, 1))
                return;
            XJJInputAction action = new XJJInputAction() { Status = BaseTypePageStatus.NEW };
            action.TargetForm = Form;
            action.ExecuteModal();
            action.Form.Ok += (send, arg) =>
            {
                ReportCommon.RefreshGridData(this.MainForm.Grid);
                BusinessComm.WriteLog(Form.Title, "新增");
            };
        }

        //批量新增
        internal void AddMoreClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(848, OperatorLimit.Add, 1))
                return;
            // Batch add opens a different input page but refreshes the grid and writes an "add"
            // log entry in the same way.
            XJJInputMoreAction action = new XJJInputMoreAction();
            action.TargetForm = Form;
            action.ExecuteModal();
            action.Form.Ok += (send, arg) =>
                {
                    ReportCommon.RefreshGridData(this.MainForm.Grid);
                    BusinessComm.WriteLog(Form.Title, "新增");
                };
        }

        //修改
        internal void DoModifyClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(848, OperatorLimit.Modify, 1);
            IHashObject hash = this.MainForm.Grid.SelectedRowData;
            // Only "可用" vouchers can be modified. "已使用" gets its own message, and any other state
            // is named in the general message.
            if (hash.GetValue<string>("state") != "可用")
            {
                if (hash.GetValue<string>("state") == "已使用")
                    UIUtils.CheckError(true, "该现金券已被使用，不能修改！");
                UIUtils.CheckError(true, "该现金券已经" + hash.GetValue<string>("state") + "，不能修改！");
            }
            // Before the edit page opens, the service is asked whether the voucher still exists.
            if (Service.ChechXJ(hash.GetValue<int>("xid", 0)) == -2)
                UIUtils.CheckError(true, "没有找到该现金券相关信息，不能修改！");
            XJJInputAction action = new XJJInputAction() { Status = BaseTypePageStatus.EDIT };
            action.PageParams["xid"] = hash.GetValue<string>("xid");
            action.TargetForm = Form;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                ReportCommon.RefreshGridData(this.MainForm.Grid);
                BusinessComm.WriteLog(MainForm.Title, "修改");
            };
        }

        //删除
        internal void DoDelClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(848, OperatorLimit.Modify, 1);
            IHashObject rowdata = this.MainForm.Grid.SelectedRowData;
            // On the client, only used vouchers are blocked from deletion; voided or expired ones
            // can still be deleted. The server result is checked again after the user confirms.
            if (rowdata.GetValue<string>("state") == "已使用")
                UIUtils.CheckError(true, "该现金券已被使用，不能删除！");
            GraspMessageBox.Confirm("是否删除该现金券？", (onOK) =>
            {
                if (onOK)
                {
                    int xid = rowdata.GetValue<int>("xid", 0);
                    // In the service's callback, -1 means the voucher has been used and -2 means
                    // it was not found. The whole grid is reloaded after a delete.
                    Service.DelXJInfo(xid, (iRet) =>
                    {
                        UIUtils.CheckError(iRet == -1, "该现金券已被使用，不能删除！");
                        UIUtils.CheckError(iRet == -2, "没有找到该现金券相关信息，不能删除！");
                        ReportCommon.RefreshGridData(this.MainForm.Grid);
                        BusinessComm.WriteLog(MainForm.Title, "删除");
                    });
                }
            });
        }

        //作废
        internal void DoStopClick(object sender, EventArgs e)
        {
            if (this.MainForm.Grid.SelectedRowData == null)
                return;
            AppUtilsClient.CheckActiveThrowMessage();
            LimitUtils.Limit(848, OperatorLimit.Modify, 1);
            // The row index is captured before the confirmation, because the callback patches the
            // row at this index.
            int rowIndex = this.MainForm.Grid.SelectedRowIndex;
            IHashObject rowdata = this.MainForm.Grid.FindRowData(rowIndex);
            // Only "可用" vouchers can be voided, with the same message pattern used for modify.
            if (rowdata.GetValue<string>("state") != "可用")
            {
                if (rowdata.GetValue<string>("state") == "已使用")
                    UIUtils.CheckError(true, "该现金券已被使用，不能作废！");
                UIUtils.CheckError(true, "该现金券已经" + rowdata.GetValue<string>("state") + "，不能作废！");
            }

            GraspMessageBox.Confirm("是否作废该现金券？", (onOK) =>
            {
                if (onOK)
                {
                    int xid = rowdata.GetValue<int>("xid", 0);
                    Service.StopXJ(xid, (iRet) =>
                    {
                        UIUtils.CheckError(iRet == -1, "该现金券已被使用，不能作废！");
                        UIUtils.CheckError(iRet == -2, "没有找到该现金券相关信息，不能作废！");
                        // The row is not reloaded from the server. Its state is set to "作废" in the
                        // local row data and written back to the same grid row.
                        rowdata["state"] = "作废";
                        this.MainForm.Grid.ModifyRowData(rowIndex, rowdata);
                        BusinessComm.WriteLog(MainForm.Title, "作废");
                    });
                }
            });
        }

        //查询条件
        internal void CondButtonClick(object sender, EventArgs e)
        {
            // Opens the shared input page in bill mode with the cash voucher label and type 10.
            InputSpecialPageAction iaction = new InputSpecialPageAction();
            CarpaClientScheme.Input.InputMode im = new CarpaClientScheme.Input.InputMode() { DataMode = CarpaClientScheme.Input.InputDataMode.BILL }; ;
            im.Lable.Add(CarpaClientScheme.Input.InputUnit.XJJ);
            iaction.PageParams["mode"] = im;
            iaction.PageParams["type"] = 10;
            // The Ok handler is attached before the page is shown. On Ok, the chosen conditions
            // are copied into this page's PageParams, so the next grid refresh and later filter
            // refreshes use them, and the main action's label is updated.
            iaction.Form.Ok += (send, arg) =>
            {
                iaction.result.CopyTo(PageParams);
                ReportCommon.RefreshGridData(this.MainForm.Grid);
                MainAction.UpdateLable(PageParams);
            };
            iaction.ExecuteModal();
        }
        #endregion
    }
}
