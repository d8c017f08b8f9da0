/*
 * Drives a paged query screen for transfer application bills. Initialize shows or hides each
 * toolbar button according to a permission flag, and the do* handlers respond to the form's
 * buttons and grid events. Bulk actions read the grid's selected rows and keep only those whose
 * ischeck flag is set. They then test each row's billstate or billover against what the action
 * allows, ask for confirmation, call the service proxy and refresh the pager afterwards. Accept,
 * reject, delete and invalidate go through ExecuteChangeBillState with a numeric operation code,
 * while stop and release-stop go through ExecuteBillOverStatusChange. Add, modify and double-click
 * open the bill page in an MDI window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;
using System.Collections;
using CarpaServer.Stock.Proxy;
using CarpaClient.Vch;
using Carpa.Net;
namespace CarpaClient.Stock
{
    public class PosAllotApplyQueryAction : ReportBasePager<PosAllotApplyQueryForm,PosAllotApplyQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // Each button's visibility follows one permission flag. Accept and Rejected read the
            // same flag, so they always appear or disappear together.
            Form.Export.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_EXPORT;
            Form.Modify.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_EDIT;
            Form.Add.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_VCHTYPE;
            Form.Delete.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_DEL;
            Form.Accept.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT;
            Form.Rejected.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_ACCEPTANDREJECT;
            Form.Invalid.IsVisible = Limit.LIMIT_PRICE_POS_ALLOTAPPLY_INVAILD;

        }

        internal void doInput(object sender, EventArgs e)
        {
            // Opens the query condition page as a modal dialog. The Ok handler attached after it
            // has an empty body, so confirming the dialog triggers nothing in this class.
            PageAction page = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyQueryConditionAction));
            page.ExecuteModal();
            page.Form.Ok += delegate(object senderOk, System.ComponentModel.CancelEventArgs eOk)
            {
            };
        }

        internal void doAccept(object sender, EventArgs e)
        {
            this.ExecuteChangeBillState(2);
        }

        internal void doRejected(object sender, EventArgs e)
        {
            this.ExecuteChangeBillState(3);
        }

        internal void doAdd(object sender, EventArgs e)
        {
            PageAction page = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyBillAction));
            page.ExecuteMDI();
        }

        internal void doModify(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            // A selected row holding at least one value is required; otherwise an alert is shown
            // and no page opens.
            if (UIUtils.CheckAlert(ho == null|| !(ho.Count>0), "请选择需要修改的数据！"))
                return;
            PageAction page = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyBillAction));
            // The same bill id is stored under two key spellings, lowercase and mixed case.
            page.PageParams["billnumberid"] = ho.GetValue<string>("billnumberid");
            page.PageParams["BillnumberId"] = ho.GetValue<string>("billnumberid");
            page.ExecuteMDI();
        }
        internal void doDelete(object sender, EventArgs e)
        {
            this.ExecuteChangeBillState(-1);
        }

        internal void doInvalid(object sender, EventArgs e)
        {
            this.ExecuteChangeBillState(4);
        }
        internal void doCheck(object sender, EventArgs e)
        {
        }

        internal void doExport(object sender, EventArgs e)
        {
            Form.grid.ExportXls();
        }
        /// <summary>
        /// The operation codes passed in are 2 accept, 3 reject, -1 delete and 4 invalidate. Each
        /// code picks the billstate values a row may have, and a single disallowed row cancels the
        /// whole batch before anything is sent.
        /// </summary>
        private void ExecuteChangeBillState(int operBillSate)
        {
            // Only rows in this selection whose ischeck flag is true are collected below; the
            // others are ignored.
            IList selectedList = Form.grid.SelectedItems;
            if (UIUtils.CheckAlert(selectedList == null || !(selectedList.Count > 0), "没有选择调货申请单，请确认后重试！"))
                return;
            string temp = string.Empty;
            string billids = string.Empty;
            string state = string.Empty;
            string node = string.Empty;
            foreach (IHashObject ho in selectedList)
            {
                int billState = ho.GetValue<int>("billstate");
                if (ho.GetValue<bool>("ischeck"))
                {
                    // Ids are joined with a trailing comma. For example, rows 11 and 12 give
                    // "11,12,", which is trimmed to "11,12" before the service call.
                    billids += ho.GetValue<string>("billnumberid") + ",";
                    switch (operBillSate)
                    {
                        case 2:
                        case 3:
                            state = operBillSate == 2 ? "接受" : "拒绝";
                            node = "原始";
                            // Accept and reject allow only billstate 0. Any other row's billcode
                            // goes into temp, and a non-empty temp later blocks the operation.
                            if(!billState.Equals(0))
                                temp += ho.GetValue<string>("billcode");
                            break;
                        case -1:
                        case 4:
                            state = operBillSate == 4 ? "作废/反作废" : "删除";
                            node = "原始，已作废，已拒绝";
                            // Delete and invalidate allow billstate 0, 3 or 4. For example, a
                            // checked row with billstate 2 adds its code to temp, and the alert
                            // then stops every selected bill.
                            if (!billState.Equals(0) && !billState.Equals(4) && !billState.Equals(3))
                                temp += ho.GetValue<string>("billcode");
                            break;
                        case 5:
                            state = "生成调拨单";
                            node = "已接受";
                            // Code 5 allows only billstate 2.
                            if (!billState.Equals(2))
                                temp += ho.GetValue<string>("billcode");
                            break;
                        default:
                            break;
                    }
                }
            }
            // Stops when no row in the selection had ischeck set.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(billids), "请勾选需要执行的调货申请单！"))
                return;
            // node and state come from the switch case, which is the same for every row because
            // operBillSate does not change inside the loop.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(temp), string.Format("只有{0}单据才能执行{1}操作，请确认后重试！", node, state)))
                return;
            string message = string.Format("请您确定是否要{0}该调货申请单？", state);
            MessageBox.Confirm(message, delegate(bool result)
            {
                if (!result)
                    return;
                // Each returned row stands for a bill that failed and carries an errcode. A null
                // or empty list is treated as full success.
                IList idList =  Service.ExecuteBillState(billids.TrimEnd(','), operBillSate);
                if (idList != null && idList.Count > 0)
                {
                    string temp1 = string.Empty;
                    foreach (IHashObject ho in idList)
                    {
                        temp1 += ho.GetValue<string>("errcode") + ",";
                    }
                    UIUtils.CheckAlert(true, string.Format("单据[{0}]操作失败，请确认单据状态后重试！", temp1.TrimEnd(',')));
                }
                else
                {
                    UIUtils.CheckAlert(true, "操作已完成！");
                }
                // The pager reloads after both outcomes so the grid shows the new states.
                Form.grid.Pager.Refresh();
            });
        }

        internal void doRowDoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses modify, so the same selected-row check applies.
            this.doModify(sender, e);
        }
        /// <summary>
        /// 内部方法(1-中止；0-解除中止)
        /// </summary>
        /// <param name="state">1-中止；0-解除中止</param>
        private void ExecuteBillOverStatusChange(int state)
        {
            string operateState = string.Empty;
            string temp = string.Empty;
            // state chooses the action name and the billover test: 1 stops bills that are not yet
            // stopped, and 0 releases stopped ones. The only callers are doStop and doFreeStop.
            if (state == 1)
            {
                operateState = "中止";
                temp = "未中止";
            }
            else if (state == 0)
            {
                operateState = "解除中止";
                temp = "已中止";
            }
           
            IList selectedList = Form.grid.SelectedItems;
            if(UIUtils.CheckAlert(selectedList == null || !(selectedList.Count>0), "没有选择调货申请单！"))
                return;
            string billids = string.Empty;
            string over = string.Empty;
            string notice = string.Empty;
            foreach (IHashObject ho in selectedList)
            {
                if (ho.GetValue<bool>("ischeck"))
                {
                    billids += ho.GetValue<string>("billnumberid") + ",";
                    // A row whose billover already equals the requested state is collected in
                    // over, which blocks the batch. For example, stopping a row whose billover is
                    // 1 is blocked.
                    if (ho.GetValue<int>("billover") == state)
                    {
                        over += ho.GetValue<string>("billover") + ",";
                    }

                    // Only rows with billstate 2 or 4 may be stopped or released; any other
                    // checked row blocks the batch.
                    if (ho.GetValue<int>("billstate") != 2 && ho.GetValue<int>("billstate") != 4)
                    {
                        notice += ho.GetValue<string>("billover") + ",";
                    }
                }
            }
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(billids), string.Format("请勾选需要{0}的调货申请单！", operateState)))
                return;
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(over), string.Format("只有{0}单据才能执行操作，请确认后重试！", temp)))
                return;
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(notice), "只有已接受的单据才能执行操作，请确认后重试！"))
                return;
            if (state == 1)
            {
                // Stopping first asks for a reason in a modal dialog. The service is called only
                // after that dialog's Ok fires and the user then confirms.
                var action = ObjFty.New<StopReasonAction>();
                action.ExecuteModal();
                // 处理ok事件
                EventHandler<CancelEventArgs> okHandler = (sender1, e1) =>
                {
                    // 得到所有的窗口数据
                    var model = action.Form.SaveData();
                    // The reason falls back to an empty string when the dialog data has no
                    // stopreason value.
                    var stopreason = model.GetValue<string>("stopreason", "");
                    //执行异步方法
                    MessageBoxConfirm.ConfirmOk(string.Format("请您确定是否要{0}调货申请单？", operateState), delegate()
                    {
                        // The call is asynchronous. A positive result is reported as success and
                        // anything else as partial failure, and the pager reloads inside the
                        // callback in both cases.
                        Service.ExecuteBillOverStatus(billids, (int)state, stopreason, delegate(int result)
                        {
                            if (result > 0)
                            {
                                MessageBox.Show("操作已完成！");
                            }
                            else
                            {
                                MessageBox.Show(string.Format("部分单据{0}失败，请稍后再试！",operateState));
                            }
                            Form.grid.Pager.Refresh();
                        });
                       
                    });
                };
                action.Form.Ok += okHandler;
            }
            else if (state == 0)
            {
                string message = string.Format("请您确定是否要{0}调货申请单？", operateState);
                MessageBox.Confirm(message, delegate(bool result)
                {
                    if (!result)
                        return;
                    // Releasing needs no reason, so an empty string is passed. The completion
                    // alert and the refresh follow this call without checking any result.
                    Service.ExecuteBillOverStatus(billids, state, string.Empty);
                    UIUtils.CheckAlert(true, "操作已完成！");
                    Form.grid.Pager.Refresh();
                });
                
            }
        }
        /// <summary>
        /// 终止说明
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStopDetail(object sender, EventArgs e)
        {
            IHashObject ho = Form.grid.SelectedRowData;
            if (ho == null)
                return;
            // Stop details open only for rows with billstate 2 or 4, the same rule
            // ExecuteBillOverStatusChange applies.
            if (ho.GetValue<int>("billstate") != 2 && ho.GetValue<int>("billstate") != 4)
            {
                UIUtils.CheckAlert(true, "只有已接受的单据才能执行操作，请确认后重试！");
                return;
            }
            else
            {
                // The page's url, width and height come from CommonUtils.doReturnVchUrl. The page
                // receives the bill id, ifstopdetails set to true and showsourcebill set to "1".
                Carpa.Collections.IHashObject Url = CarpaClient.Common.CommonUtils.doReturnVchUrl(22);
                Carpa.Collections.HashObject dformData = new HashObject();
                dformData.Add("ifstopdetails", true);
                dformData.Add("billnumberid", ho["billnumberid"]);
                dformData.Add("showsourcebill", "1");
                Form dform = PageManager.ShowModal(Url["url"].ToString(), 
                    dformData, Convert.ToDouble(Url["width"]), Convert.ToDouble(Url["height"]));
                // When the dialog closes, dform_Closed reloads the current grid page.
                dform.Closed += new EventHandler(dform_Closed);//当关闭时执行
            }
        }

        void dform_Closed(object sender, EventArgs e)
        {
            Form.grid.Pager.RefreshPage();
        }

        internal void doStop(object sender, EventArgs e)
        {
            this.ExecuteBillOverStatusChange(1);
        }

        internal void doFreeStop(object sender, EventArgs e)
        {
            this.ExecuteBillOverStatusChange(0);
        }
        /// <summary>
        /// 中止的单据显示红色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Rows with billover 1 get red text, and every other row has its text colour set
            // explicitly to null.
            IHashObject ho = Form.grid.GetRowData(e.RowIndex);
            if (ho.GetValue<int>("billover") == 1)
                e.TextColor = "red";
            else
                e.TextColor = null;
        }

        public PosAllotApplyQueryAction(PosAllotApplyQueryForm form) : base(form) { }
        public PosAllotApplyQueryAction() { }

        protected override PosAllotApplyQueryForm CreateForm()
        {
            PosAllotApplyQueryForm form = GamlReader.LoadForm<PosAllotApplyQueryForm>("Stock/PosAllotApplyQuery.gaml");
            return form;
        }
    }
}
