/*
 * Lists production plan bills in a paged report grid and lets the user filter, view, add, copy,
 * modify and delete them. InitPage creates the bottom-left buttons and wires each to one handler,
 * and grid double-click routes to the same view handler. The handlers read "vchcode" from the
 * selected grid row, check rights and bill state through the page's service proxy, and then open
 * the bill or call the server. After a server change or a new query, LoadBrGridData refreshes the
 * current page. The hintStr field carries the action-specific suffix that CheckBomExist appends to
 * its message, so it must be set before that check.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.BillRunner;

using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaClientScheme.Input;
using CarpaServer.Report.Proxy;
using GraspControls;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// 生产计划单查询
    /// </summary>
    public class ProductionPlane : ReportPage<ProductionPlaneServiceProxy>
    {
        /// <summary>
        /// 生产计划单查询
        /// </summary>
        public override int Limit()
        {
            // The same right number is checked again in DoModify and DoDelete through
            // LimitUtils.Limit.
            return 760;
        }

        /// <summary>
        /// 操作限制类型
        /// </summary>
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.WTools;
        }

        /// <summary>
        /// Builds the grid's column list and also switches the main action to a flat, non-tree
        /// display and picks the stored grid layout by ConfigID. The "vchcode" column must stay,
        /// because every handler that acts on a bill reads that key from SelectedRowData.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            MainForm.Grid.ConfigID = 1083;
            IList<Column> columns = new List<Column>();
            columns.Add(HHColumn.IntColumn("vchtype", "vchtype", false, true));
            columns.Add(HHColumn.IntColumn("vchcode", "vchcode", false, true));
            columns.Add(HHColumn.TextColumn("单据编号", "number", true, true, HorizontalAlignment.Left,0));
            columns.Add(HHColumn.DateColumn("单据日期", "date", true, true));
            columns.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("附加说明", "comment", true, true, HorizontalAlignment.Left, 0));

            return columns;
        }
        #region --Actions--
        /// <summary>
        /// 装入表格数据
        /// </summary>
        public void LoadBrGridData()
        {
            // Both the selected row and the page index are captured before the refresh, so the
            // user stays on the same page and row after a reload.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;//记忆选中的行
            int pageIndex = this.MainForm.Grid.Pager.PageIndex;
            // The callback runs once the refresh completes and puts the selection back on the
            // remembered row index.
            this.MainForm.Grid.Pager.RefreshPage(this.MainForm.Grid.Form.PageParams, pageIndex, new Action(()=>ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex)));// 如果是当前的，则重新设定位置

        }
        /// <summary>
        /// 双击查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            this.DoBillView(sender, e);
        }
        /// <summary>
        /// 当前页面的Loaded事件
        /// </summary> 
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Grid features are switched on only after the grid has loaded, since this handler is
            // attached to Loaded in InitPage.
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowCollapse = true;
            this.MainForm.Grid.AllowGrouping = true;
        }
        #endregion
        #region --Event--

        /// <summary>
        /// 条件查询
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Opens a modal condition dialog that shows only the employee and period inputs, with
            // labels for department, employee and period.
            var action = new InputBasePageAction();
            action.Form.Etype.Label = "经手人";
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.OnlyPart;
            mode.Units.Add(InputUnit.Etype);
            mode.Units.Add(InputUnit.Period);
            mode.Lable.Add(InputUnit.Dept);
            mode.Lable.Add(InputUnit.Etype);
            mode.Lable.Add(InputUnit.Period);

            action.PageParams["mode"] = mode;
            // On OK, the dialog's result is merged into PageParams first, so the reload that
            // follows queries with the new conditions, and the page label is then updated from the
            // same parameters.
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                //把条件依次添加到当前PageParams中
                IHashObject ret = action.result;
                ret.CopyTo(this.PageParams);
                //重新装载主表
                this.LoadBrGridData();
                this.MainAction.UpdateLable(PageParams);
            });
            action.ExecuteModal();          
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        internal void DoBillView(object sender, EventArgs e)
        {
            // A selected index of -1 means no row is selected, so nothing is opened.
            if (this.MainForm.Grid.SelectedRowIndex == -1)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            IHashObject arguments = new HashObject();
            // The bill type is fixed here rather than read from the row; only "vchcode" comes from
            // the selected row.
            arguments["vchtype"] = 156;
            arguments["vchcode"] = this.MainForm.Grid.SelectedRowData.GetValue<int>("vchcode");
            // Opens the bill in the HALT state with no owning page, unlike add and modify, which
            // pass this page.
            ShowBillHelper.ShowBill(arguments, BillOpenState.HALT, null);
        }
        /// <summary>
        /// 处理【新增】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAdd(object sender, EventArgs e)
        {
            // The rights check runs before the log entry, so a refused add is not logged.
            if (!LimitUtils.Limit(156, OperatorLimit.AoB, 1))
            {
                return;
            }
            BusinessComm.WriteLog(this.Form.Title, "新增", "", 0);
            IHashObject arguments = new HashObject();
            arguments["vchtype"] = 156;
            // A vchcode of 0 asks ShowBill for a new, unsaved bill.
            arguments["vchcode"] = 0;
            ShowBillHelper.ShowBill(arguments, BillOpenState.NEW, this);
        }
        /// <summary>
        /// 处理【复制】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCopy(object sender, EventArgs e)
        {
            // An empty grid has no row to copy, so the method stops before any row check.
            if (this.MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            // The active-state check runs before the rights check and the confirmation prompt.
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(156, OperatorLimit.AoB, 1))
            {
                return;
            }
            // Confirm is callback based: the copy is only built and sent when the user answers
            // yes.
            GraspMessageBox.Confirm("是否复制选中的单据？", new MessageBoxConfirmClosedHandler(onOK =>
            {
                if (onOK)
                {
                    IHashObject selectedRowData = this.MainForm.Grid.SelectedRowData;
                    IHashObject para = new HashObject();
                    para["nwork"] = 2;
                    para["vchtype"] = 156;
                    para["vchcode"] = 0; //添加
                    // The copied bill is dated with the login date, formatted as year-month-day
                    // with dashes, and not with the source bill's date.
                    para["billdate"] = Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd");//单据日期要求显示当前系统日期
                    para["billnumber"] = "";
                    para["number"] = "";
                    para["computer"] = "";
                    IHashObject parm = new HashObject();
                    parm["para"] = para;
                    parm["billautonumber"] = SysCon.BillAutoNumber;
                    parm["MacAddress"] = AppUtilsClient.MacAddress;
                    parm["billdate"] = Convert.ToDateTime(UserInfo.LoginDate).ToString("yyyy-MM-dd");
                    // Only this key points at the source bill; the inner para block carries
                    // vchcode 0, so the copy is saved as a new bill.
                    parm["vchCode"] = selectedRowData["vchcode"];
                    parm["nVchType"] = 156; //单据类型
                    parm["inputNo"] = UserInfo.UserID;
                    BomPtypeDetServiceProxy proxy = new BomPtypeDetServiceProxy();
                    //复制单据
                    proxy.BomBillCopy(parm, new Carpa.Net.WebServiceSucceedEventHandler<int>((result) =>
                    {
                        // A result of -1 reports that the source bill could not be copied, for
                        // example because it was deleted; otherwise the grid is reloaded to show
                        // the new copy.
                        UIUtils.CheckError(result == -1, "单据复制失败，该单据可能已经被删除！");
                        this.LoadBrGridData();
                    }));
                }
            }));
        }
        /// <summary>
        /// 处理【修改】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoModify(object sender, EventArgs e)
        {
           // The log entry is written before any row or rights check, so it is recorded even when
           // modification is refused.
           BusinessComm.WriteLog(this.Form.Title, "修改", "", 0);
            //判断资源
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            //获取一条记录
            IHashObject selectedRowData = this.MainForm.Grid.SelectedRowData;
            if (selectedRowData == null)
            {
                return;
            }
            //判断权限
            if (!LimitUtils.Limit(760, OperatorLimit.RoW, 1))
            {
                return;
            }
            int vchCode = selectedRowData.GetValue<int>("vchcode");
            // A plan that the server reports as executed gets an error telling the user to use
            // view instead.
            if (this.Service.IsHasExec(vchCode))
            {
                UIUtils.CheckError(true, "该生产计划单已经被执行，请选择 [查看单据]！");
            }
            // Sets the suffix for the not-found message just before CheckBomExist reads it.
            hintStr = "不能修改!";
            //检验
            CheckBomExist(vchCode);
            // The whole selected row is passed as the bill arguments, not a new HashObject as in
            // view and add.
            ShowBillHelper.ShowBill(selectedRowData, BillOpenState.MODIFY, this);
        }
       
        /// <summary>
        /// 处理【删除】按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDelete(object sender, EventArgs e)
        {
            // As in DoModify, the log entry comes before all checks.
            BusinessComm.WriteLog(this.Form.Title, "删除", "", 0); 
            //判断资源
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0))
            {
                return;
            }
            //获取一条记录
            IHashObject selectedRowData = this.MainForm.Grid.SelectedRowData;
            if (selectedRowData == null)
            {
                return;
            }

            //判断当前状态
            AppUtilsClient.CheckActiveThrowMessage();
            if (!LimitUtils.Limit(760, OperatorLimit.RoW, 1))
            {
                return;
            }
            int vchcode = selectedRowData.GetValue<int>("vchcode");
            // The suffix must be set before CheckBomExist so a missing plan reports that it cannot
            // be deleted.
            hintStr = "不能删除!";
            //检验
            CheckBomExist(vchcode);
            GraspMessageBox.Confirm("该生产计划单删除后不能恢复，确认删除吗？", new MessageBoxConfirmClosedHandler(onOK =>
            {
                if (onOK)
                {
                    //执行其他操作
                    IHashObject obj = new HashObject();
                    // The delete request starts from a copy of the current query parameters, then
                    // sets mode "D" and passes the bill code under the "etypeid" key.
                    this.PageParams.CopyTo(obj);
                    obj["cmode"] = "D";
                    obj["etypeid"] = vchcode;
                    this.Service.GetProductPlaneD(obj, new Carpa.Net.WebServiceSucceedEventHandler<int>((result) =>
                    {
                        // The server signals why a delete was refused: -1 means the plan is
                        // already used by another bill and -2 means MRP has used it; the grid is
                        // reloaded afterwards.
                        UIUtils.CheckError(result == -1, "该生产计划单已经被调用，不能删除！");
                        UIUtils.CheckError(result == -2, "该生产计划单已经被MRP运算调用，不能删除！");
                        this.LoadBrGridData();
                    }));
                }
            }));
        }
        /// <summary>
        /// 检验
        /// </summary>
        public void CheckBomExist(int vchcode)
        {
            // Asks the server whether the plan still exists; if it does not, the error message
            // ends with the current hintStr, for example "不能修改!" when called from DoModify.
            if (!this.Service.IsHasPlan(vchcode))
            {
                UIUtils.CheckError(true, "该生产计划单已经不存在，" + this.hintStr);
            }
        }
        /// <summary>
        /// Shared between DoModify, DoDelete and CheckBomExist; it starts empty, so a call to
        /// CheckBomExist before either handler sets it ends the message without a suffix.
        /// </summary>
        string hintStr = "";
        #endregion

        #region --Override--
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void InitPage()
        {
            this.Form.Title = "生产计划单查询";
            this.MainForm.PageTitle.Text = this.Form.Title;
            this.MainForm.Grid.ShowFooter = false;
            // The employee label on the page is renamed to match the condition dialog's employee
            // label.
            this.Form.FindControl<TextLabel>("EtypeLable").Label = "经手人：";
            //--创建Grasp按钮
            GraspButton button = new GraspButton();
            button.Text = "查询条件";
            button.Name = "ConditionQuery";
            button.Click += new EventHandler(this.DoConditionQuery);
            this.MainForm.Controls.Add(button);
            this.MainForm.BottomLeft.Items.Add(button);

            GraspButton button2 = new GraspButton();
            button2.Text = "查看单据";
            button2.Name = "BillView";
            button2.Click += new EventHandler(this.DoBillView);
            this.MainForm.Controls.Add(button2);
            this.MainForm.BottomLeft.Items.Add(button2);

            GraspButton button3 = new GraspButton();
            button3.Text = "新增";
            button3.Name = "bAdd";
            button3.Click += new EventHandler(this.DoAdd);
            this.MainForm.Controls.Add(button3);
            this.MainForm.BottomLeft.Items.Add(button3);

            GraspButton button4 = new GraspButton();
            button4.Text = "复制";
            button4.Name = "bCopy";
            button4.Click += new EventHandler(this.DoCopy);
            this.MainForm.Controls.Add(button4);
            this.MainForm.BottomLeft.Items.Add(button4);
            GraspButton button5 = new GraspButton();
            button5.Text = "修改";
            button5.Name = "bModify";
            button5.Click += new EventHandler(this.DoModify);
            this.MainForm.Controls.Add(button5);
            this.MainForm.BottomLeft.Items.Add(button5);
            
            GraspButton button6 = new GraspButton();
            button6.Text = "删除";
            button6.Name = "bDelete";
            button6.Click += new EventHandler(this.DoDelete);
            this.MainForm.Controls.Add(button6);
            this.MainForm.BottomLeft.Items.Add(button6);
            // Loaded enables grid features, and double-clicking a row opens it read-only through
            // DoBillView.
            this.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            this.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoRowDoubleClick);
        }
        #endregion
    }
}
