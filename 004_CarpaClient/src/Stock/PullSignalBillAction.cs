/*
 * Manages a paged list of goods-request bills. Initialize shows the Modify, Add and Delete buttons
 * according to their limit flags and stores the billtype page parameter in the hidden BillType
 * field. Accept, reject, delete, void and un-void map to state codes 2, 3, -1, 4 and 0 and all
 * pass through ExecuteChangeBillState. That method checks the ticked rows, asks for confirmation,
 * sends the comma-joined ids to Service.ExecuteBillState, reports failures and refreshes the grid.
 * Add and Modify open DeliveryApplyBillAction as an MDI page and reload the grid when it closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using System.Text;
using Galbenia.Common;
using CarpaClient;
using CarpaServer.Stock.Proxy;
using CarpaClient.Utils;
using System.Windows.Browser;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class PullSignalBillAction : ReportBasePager<PullSignalBillForm, PullSignalBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Modify.IsVisible = Limit.LIMIT_ERP_GETGOODS_BILL_EDIT;

            this.Form.Add.IsVisible = Limit.LIMIT_ERP_GETGOODS_BILL;
            this.Form.Delete.IsVisible = Limit.LIMIT_ERP_GETGOODS_BILL_DEL;
            // No default is given here, unlike other GetValue calls in this code.
            this.Form.BillType.Value = this.PageParams.GetValue<string>("billtype");
        }

        #region 根据模块编码决定是否进行操作
        /// <summary>
        /// 根据模块编码决定是否导出Excel
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_ERP_GETGOODS_BILL_EXPORT;
        }
        /// <summary>
        /// 根据模块编码决定是否打印
        /// </summary>
        /// <returns>布尔值</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_ERP_GETGOODS_BILL_PRINT;
        }
        #endregion

        /// <summary>
        /// The hovered row's tooltip is set by SetTipListTraveler.
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doInput(object sender, EventArgs e)
        {
            PageAction executor = ObjectFactory.Create<PageAction>(typeof(PullSignalInputAction));
            executor.ExecuteModal();
            executor.Form.Ok+=new EventHandler<System.ComponentModel.CancelEventArgs>((object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
            });

        }

        internal void doAccept(object sender, EventArgs e)
        {
            // Code 2 selects the 接受 branch of the state check.
            ExecuteChangeBillState(2);
        }

        internal void doRejected(object sender, EventArgs e)
        {
            // Code 3 selects the 拒绝 branch.
            ExecuteChangeBillState(3);
        }

        internal void doAdd(object sender, EventArgs e)
        {
            PageAction executor = ObjectFactory.Create<PageAction>(typeof(DeliveryApplyBillAction));
            ActionFormEvent formEvent = new ActionFormEvent();
            // This page's own PageParams, including billtype, are handed to the new bill page.
            formEvent.doExecuteMDI(executor, PageParams, this.Form);

            // The refresh hook is registered after the page opens, so the grid reloads when that
            // page is closed.
            formEvent.doClosedRefreshPage(this.Form.grid, executor);//新增页面关闭后重新加载当前页
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doModify(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;

            // The message covers both no selection and an empty row.
            UIUtils.CheckError(row == null || row.Count <= 0, "请选择需要修改的数据！");
            PageAction executor = ObjectFactory.Create<PageAction>(typeof(DeliveryApplyBillAction));

            // The bill id goes under three keys, two of which differ only in letter case. The
            // row's billstatestr is passed as billstatename.
            executor.PageParams["billnumberid"] = row.GetValue<string>("billnumberid");
            executor.PageParams["BillnumberId"] = row.GetValue<string>("billnumberid");
            executor.PageParams["frombillid"] = row.GetValue<string>("billnumberid");
            executor.PageParams["billstatename"] = row.GetValue<string>("billstatestr");
            ActionFormEvent formEvent = new ActionFormEvent();
            formEvent.doExecuteMDI(executor, PageParams, this.Form);

            // Unlike doAdd, the selected row index is also given to the refresh-on-close hook.
            formEvent.doClosedRefreshPage(this.Form.grid, executor, this.Form.grid.SelectedRowIndex);
        }
      
        internal void doDelete(object sender, EventArgs e)
        {
            // Code -1 selects the 删除 branch.
            ExecuteChangeBillState(-1);

        }

        internal void doInvalid(object sender, EventArgs e)
        {
            // Code 4 selects the 作废 branch.
            ExecuteChangeBillState(4);
        }

        internal void doReInvalid(object sender, EventArgs e)
        {
            // Code 0 selects the 反作废 branch.
            ExecuteChangeBillState(0);
        }

        /// <summary>
        /// Checks every selected row against the states allowed for operBillSate and collects the
        /// ids of ticked rows. After the user confirms, it sends one request for all of them.
        /// Failed bills come back as a list of errcode values.
        /// </summary>
        private void ExecuteChangeBillState(int operBillSate)
        {
            IList result = this.Form.grid.SelectedItems;
            // At least one grid row must be selected.
            UIUtils.CheckError(result == null || result.Count < 1, "没有选择要货申请单，请确认后重试！");
          
            StringBuilder errorbills = new StringBuilder();
            StringBuilder billids = new StringBuilder();

            string action = string.Empty;
            string operBill = string.Empty;
            string ktypeid = string.Empty;

            int billstate = 0;
            int execstate = 0;

            // Each selected row is visited. Only rows whose ischeck is true add an id and take
            // part in the state check.
            foreach (IHashObject row in result)
            {
                billstate = row.GetValue<int>("billstate", 0);
                execstate = row.GetValue<int>("execstate", 0);
                ktypeid = row.GetValue<string>("ktypeid");

                // This check runs for every selected row, ticked or not, and only for accept: each
                // one needs an outbound warehouse.
                UIUtils.CheckError(string.IsNullOrEmpty(ktypeid) && operBillSate == 2, "单据[" + row.GetValue<string>("billcode") + "]出库仓库不能为空！");

                if (row.GetValue<bool>("ischeck"))
                {
                    // Each id is followed by a comma, so ids "a" and "b" give "a,b,". The trailing
                    // comma is trimmed before the service call.
                    billids.Append(row.GetValue<string>("billnumberid") + ",");

                    //billstate单据状态
                    switch (operBillSate)
                    {
                        // Accept needs billstate 0 or 3 and an execstate other than 6 or 7. For
                        // example, billstate 2 with execstate 0 records the bill code as an error.
                        case 2:
                            action = "接受";
                            operBill = "原始，已拒绝";
                            if (!(billstate == 0 || billstate == 3) || (execstate == 6 || execstate == 7)) errorbills.Append(row.GetValue<string>("billcode"));
                            break;
                        // Reject needs billstate 0 or 2 and an execstate other than 6 or 7.
                        case 3:
                            action = "拒绝";
                            operBill = "原始，已接受";
                            if (!(billstate == 0 || billstate == 2) || (execstate == 6 || execstate == 7)) errorbills.Append(row.GetValue<string>("billcode"));
                            break;
                        // Void needs billstate 0, 2 or 3 and an execstate other than 6 or 7.
                        case 4:
                            action = "作废";
                            operBill = "原始，已接受，已拒绝";
                            if (!(billstate == 0 || billstate == 2 || billstate == 3) || (execstate == 6 || execstate == 7)) errorbills.Append(row.GetValue<string>("billcode"));
                            break;
                        // Un-void needs only billstate 4. execstate is not checked here.
                        case 0:
                            action = "反作废";
                            operBill = "已作废";
                            if (!(billstate == 4)) errorbills.Append(row.GetValue<string>("billcode"));
                            break;
                        // Delete needs billstate 0, 3 or 4 and an execstate other than 6 or 7.
                        case -1:
                            action = "删除";
                            operBill = "原始，已拒绝，已作废";
                            if (!(billstate == 0 || billstate == 3 || billstate == 4) || (execstate == 6 || execstate == 7)) errorbills.Append(row.GetValue<string>("billcode"));
                            break;
                    }

                }
            }

            // Codes are appended with no separator, but the buffer is only tested for emptiness.
            // action and operBill depend only on operBillSate, so the message is the same
            // whichever row failed.
            UIUtils.CheckError(!string.IsNullOrEmpty(errorbills.ToString()), string.Format("只有{0}且执行状态为未引用 的单据才能执行{1}操作，请确认后重试！", operBill, action));

            // This catches the case where rows were selected but none were ticked.
            UIUtils.CheckError(string.IsNullOrEmpty(billids.ToString()), "请勾选需要执行的要货申请单！");

            Galbenia.Windows.Common.MessageBox.Confirm(string.Format("请您确定是否要{0}该要货申请单？", action), delegate(bool confirmed) 
            {
                if (confirmed)
                {
                    // The service gets all ids in one call. A non-empty result lists the bills
                    // that failed.
                    IList billstates = this.Service.ExecuteBillState(billids.ToString().TrimEnd(','), operBillSate);
                    if (billstates != null && billstates.Count > 0)
                    {
                        string errcode = string.Empty;
                        foreach (IHashObject row in billstates)
                        {
                            // Failed codes are joined with commas, so "X1" and "X2" give "X1,X2".
                            errcode += row.GetValue<string>("errcode") + ",";
                        }
                        UIUtils.CheckAlert(true, string.Format("单据[{0}]操作失败，请确认单据状态后重试！", errcode.TrimEnd(',')));
                    }
                    else
                    {
                        UIUtils.CheckAlert(true, "操作已完成！");
                    }
                    // The grid reloads after success or failure, but not when the user cancels.
                    this.Form.grid.Pager.Refresh();                        
                }
            }
            );
        }

        /// <summary>
        /// 双击打开单行单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click behaves exactly like the Modify button.
            this.doModify(sender, e); 
        }
        /// <summary>
        ///  标红显示作废单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = this.Form.grid.GetRowData(e.RowIndex);
            // Rows with billover equal to 1 get red text. Every other value keeps the default
            // color.
            if (row.GetValue<int>("billover") == 1)
                e.TextColor = "red";
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="form">整单表单</param>
        public PullSignalBillAction(PullSignalBillForm form):base(form)
        {
        }
        /***** 需要手动添加的代码 *****/
        public PullSignalBillAction()
        {
        }

        /// <summary>
        /// The layout path is relative and must match where the gaml file lives.
        /// </summary>
        protected override PullSignalBillForm CreateForm()
        {
            //需要加载的gaml文件
            return GamlReader.LoadForm<PullSignalBillForm>("Stock/PullSignalBill.gaml");
        }


    }
}
