/*
 * Runs an order query report page with two modes, chosen by the page parameter vchtype: 7 selects
 * one set of config ids, titles, captions and permission ids, and any other value selects the
 * second set. InitPage builds the filter dropdowns, buttons and grid event wiring, and
 * AppendGridColumns builds the column list, adding approver columns when the service reports order
 * audit as on. Row actions read vchcode and vchtype from the selected grid row, ask the service
 * whether the order may change, then open a bill or call the service. After a change the grid
 * reloads at its current page index and reselects the old row. PageParams is shared state that
 * carries filter, audit and condition values into every reload.
 */
namespace CarpaClient.Report
{
    using CarpaClient.BillRunner;
    using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaServer.Report.Proxy;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using CarpaClient.Report.ReportPage;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;
    using InputMode = CarpaClientScheme.Input.InputMode;
    using Label = Galbenia.Windows.Controls.Label;

    public class QryDataOrderQuery : ReportPage<QryDataOrderQueryServiceProxy>
    {
        /// <summary>
        /// Re-read from PageParams on every access. Only a vchtype of exactly 7 makes this true,
        /// and every other value takes the second branch in each mode test below.
        /// </summary>
        private bool IsBuy
        {
            get
            {
                return (base.PageParams.GetValue<int>("vchtype") == 7);
            }
        }

        public override void Initialize()
        {
            // The grid must be a Galbenia DataGrid; otherwise the as-cast yields null and setting
            // ConfigID throws NullReferenceException.
            base.Initialize();
            (base.MainForm.Grid as DataGrid).ConfigID = this.IsBuy ? 0xd5 : 0xf2;
        }

        public override int Limit()
        {
            int num = 0;
            // Returns one of two fixed ids by mode and uses nothing else from the page.
            num = this.IsBuy ? 0xd4 : 0xf1;
            return num;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Initialize runs first, so the grid's ConfigID is set by the time the column list is
            // built and returned.
            this.Initialize();
            IList<Column> list = new List<Column>();
            // Base-info columns take their display fields as a comma-separated list
            // (code,fullname) and bind by the id field named in the third argument.
            list.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            list.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            list.Add(HHColumn.DateColumn("日期", "date", true, true));
            list.Add(HHColumn.DateTimeColumn("存盘时间", "savedate", true, true));
            list.Add(HHColumn.TextColumn("订单编号", "number", true, true, 0, 0));
            list.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人姓名", "etypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.DtypeColumn("dusercode,dfullname", "", "dtypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.DateColumn("交货日期", "todate", true, true));
            list.Add(HHColumn.IntColumn("打印次数", "printnum", true, true));
            list.Add(HHColumn.TotalColumn("折前金额", "total", true, true));
            list.Add(HHColumn.TotalColumn("折后金额", "discounttotal", true, true));
            list.Add(HHColumn.TotalColumn("税后金额", "tax_total", true, true));
            // The orderover1 flag is shown with the texts 是 and 否 instead of a raw boolean.
            list.Add(HHColumn.BoolColumn("是否完成", "orderover1", "是", "否", true, true));
            // The deposit column caption switches with the mode, while the bound field stays
            // djTotal in both.
            list.Add(HHColumn.TotalColumn(this.IsBuy ? "付订金" : "收订金", "djTotal", true, true));
            list.Add(HHColumn.TextColumn("附加说明", "comment", true, true, 0, 0));
            list.Add(HHColumn.TextColumn("摘要", "summary", true, true, 0, 0));
            // This is a synchronous service call made while the columns are built. The status and
            // four approver columns exist only when it returns true, so other code cannot expect
            // to find them otherwise.
            if (base.Service.CheckOrderAudit(this.IsBuy))
            {
                TextColumn item = HHColumn.TextColumn("状态", "statename", true, true, 0, 0) as TextColumn;
                list.Add(item);
                // Each approver column shows efullname but binds to inputno2 through inputno5.
                // AllowExpand is turned off on each one; the as-cast must succeed, or the property
                // set throws.
                XWBaseInfoColumn column2 = HHColumn.EtypeColumn("efullname", "二级审核人", "inputno2", true, true, "*@#$%8", false) as XWBaseInfoColumn;
                column2.AllowExpand = false;
                list.Add(column2);
                XWBaseInfoColumn column3 = HHColumn.EtypeColumn("efullname", "三级审核人", "inputno3", true, true, "*@#$%8", false) as XWBaseInfoColumn;
                column3.AllowExpand = false;
                list.Add(column3);
                XWBaseInfoColumn column4 = HHColumn.EtypeColumn("efullname", "四级审核人", "inputno4", true, true, "*@#$%8", false) as XWBaseInfoColumn;
                column4.AllowExpand = false;
                list.Add(column4);
                XWBaseInfoColumn column5 = HHColumn.EtypeColumn("efullname", "五级审核人", "inputno5", true, true, "*@#$%8", false) as XWBaseInfoColumn;
                column5.AllowExpand = false;
                list.Add(column5);
            }
            // Applied to the finished list, so the audit columns added above are included.
            ReportCommon.ReportIniGridVsfData(list, false);
            return list;
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // Wired to BeforeDataBind in InitPage, so the amount masking below is applied again
            // before every bind and also after each page refresh.
            this.CheckLimit();
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            (base.MainForm.Grid as XWGrid).AllowDistributing = true;
            (base.MainForm.Grid as XWGrid).AllowCollapse = true;
            (base.MainForm.Grid as XWGrid).AllowGrouping = true;
            ReportCommon.SetReportMode(base.MainForm.Grid, 0);
            ReportCommon.ReportVisbleVsfData(base.MainForm.Grid, true);
        }

        private void CheckLimit()
        {
            // Only one of these two checks can apply, because they test IsBuy and !IsBuy. Each
            // checks its own permission id against QueryCost with a third argument of 0. When
            // permission is denied, the same three amount fields are handed to ReplaceToMack.
            if (this.IsBuy && !LimitUtils.Limit(0x193, OperatorLimit.QueryCost, 0))
            {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "total", "discounttotal", "tax_total" });
            }
            if (!this.IsBuy && !LimitUtils.Limit(0x34e, OperatorLimit.QueryCost, 0))
            {
                ReportCommon.ReplaceToMack(base.MainForm.Grid, new string[] { "total", "discounttotal", "tax_total" });
            }
        }

        internal void DoGridDoubleClick(object sender, EventArgs e)
        {
            // Double-click opens the selected order read-only, through the same path as the view
            // button and the Enter key.
            this.DisDJ(BillOpenState.View, null);
        }

        /// <summary>
        /// Opens a modal input page for the date range and user type, then merges the user's input
        /// into the page query.
        /// </summary>
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputBasePageAction action = new InputBasePageAction();
            action.Form.DataPanel.Caption = "交货日期";
            InputMode mode = new InputMode();
            // The dialog is set up with a left data mode and three units: from-date, to-date and
            // the user-type button.
            mode.DataMode = InputDataMode.Left;
            mode.Units.Add(InputUnit.FromDate);
            mode.Units.Add(InputUnit.ToDate);
            mode.Units.Add(InputUnit.TypeButtonIsUsers);
            action.PageParams["mode"] = mode;
            // The code runs when the dialog's Ok fires. It captures the selected row and page
            // index before the reload, so SelectOldIndex can restore the same position once the
            // new data arrives.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject result = action.result;
                // The dialog's values are written into PageParams. The reload below passes
                // PageParams to the pager, so the new conditions apply to it.
                result.CopyTo(base.PageParams);
                // The Filter value and dropdown are reset to show all before the reload, so an old
                // completion filter does not combine with the new conditions.
                this.CancleFilter();
                int rowindex = base.MainForm.Grid.SelectedRowIndex;
                int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
                });
            };
            action.ExecuteModal();
        }

        internal void DoViewBill(object sender, EventArgs e)
        {
            this.DisDJ(BillOpenState.View, null);
        }

        internal void DoNewAdd(object sender, EventArgs e)
        {
            this.DisDJ(BillOpenState.New, null);
        }

        internal void DoModify(object sender, EventArgs e)
        {
            // The row check runs first. When the grid has no valid selected row, nothing below
            // runs and no service call is made.
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                if (selectedRowData != null)
                {
                    int num2;
                    // Both keys default to 0 when the row lacks them, so the service calls below
                    // then receive 0.
                    int incode = selectedRowData.GetValue<int>("vchcode", 0);
                    int value = selectedRowData.GetValue<int>("vchtype", 0);
                    int num4 = base.Service.CanChangeOrder(incode, value);
                    // A result of -3 also satisfies num4 < 0. The specific MRP check therefore
                    // comes first, so its message is the one chosen for -3.
                    UIUtils.CheckError((num4 == -3), "订单已经被MRP运算调用，不能修改！");
                    UIUtils.CheckError(num4 < 0, "订单已经被执行，请选择 [查看单据]！");
                    // The audit state is checked only after the change check. States 1 and 2 block
                    // modifying, and any other value lets DisDJ open the bill in Modify mode.
                    num2 = base.Service.GetAuditState(value, incode);
                    UIUtils.CheckError(num2 == 1, "订单已经开始审核，不能修改！");
                    UIUtils.CheckError(num2 == 2, "订单已经审核完成，不能修改！");
                    this.DisDJ(BillOpenState.Modify, null);
                }
            }
        }

        /// <summary>
        /// Opens a bill window for the given state. Modify and View copy four keys from a row, and
        /// New sends only the vchtype for the current mode.
        /// </summary>
        public void DisDJ(BillOpenState state, IHashObject billDate = null)
        {
            // A caller-supplied billDate replaces the grid's selected row as the source of keys.
            // The row check below still looks at the grid either way.
            IHashObject selectedRowData = billDate ?? base.MainForm.Grid.SelectedRowData;
            if ((state == BillOpenState.Modify) || (state == BillOpenState.View))
            {
                // For View and Modify, a failed row check returns silently, and no window opens.
                if (!AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
                {
                    return;
                }
                IHashObject obj3 = new HashObject();
                obj3["vchcode"] = selectedRowData.GetValue<int>("vchcode");
                obj3["vchtype"] = selectedRowData.GetValue<int>("vchtype");
                // The row field "state" is forwarded under the key orderauditstate. The order
                // number defaults to an empty string when the row has none.
                obj3["orderauditstate"] = selectedRowData.GetValue<int>("state");
                obj3["number"] = selectedRowData.GetValue<string>("number", string.Empty);
                ShowBillHelper.ShowBill(obj3, state, null);
            }
            else
            {
                IHashObject obj4 = new HashObject();
                // New bills get their vchtype only from the mode, so a buy page always creates
                // VchType.OrderBy and any other page VchType.OrderSl.
                obj4["vchtype"] = this.IsBuy ? VchType.OrderBy : VchType.OrderSl;
                ShowBillHelper.ShowBill(obj4, state, null);
            }
        }

        /// <summary>
        /// Deletes the selected order after a chain of gates: row check, active check, ModiOrDel
        /// permission with id 7 or 8 by mode, and, on the non-buy page only, an extra QueryCost
        /// permission.
        /// </summary>
        internal void DoDelete(object sender, EventArgs e)
        {
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                AppUtilsClient.CheckActiveThrowMessage();
                if (LimitUtils.Limit(this.IsBuy ? 7 : 8, OperatorLimit.ModiOrDel, 1))
                {
                    // The third argument here is 1, while CheckLimit passes 0. When the call
                    // returns false the method stops without deleting.
                    if (!this.IsBuy && !LimitUtils.Limit(0x355, OperatorLimit.QueryCost, 1))
                    {
                        return;
                    }
                    IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                    if (selectedRowData != null)
                    {
                        // vchcode is read as a string. An empty value skips everything, and any
                        // other non-numeric text makes int.Parse below throw FormatException.
                        string value = selectedRowData.GetValue<string>("vchcode", string.Empty);
                        if (value != "")
                        {
                            int num2;
                            int num3;
                            int incode = int.Parse(value);
                            int vchtype = selectedRowData.GetValue<int>("vchtype", 0);
                            // This reverses DoModify's order: the audit state (1 = started, 2 =
                            // done) is checked before CanChangeOrder, whose codes -3, -2 and -1
                            // each have their own message.
                            num2 = base.Service.GetAuditState(vchtype, incode);
                            UIUtils.CheckError(num2 == 1, "订单已经开始审核，不能删除！");
                            UIUtils.CheckError(num2 == 2, "订单已经审核完成，不能删除！");
                            num3 = base.Service.CanChangeOrder(incode, vchtype);
                            UIUtils.CheckError((num3 == -3), "订单已经被MRP运算调用，不能删除！");
                            UIUtils.CheckError((num3 == -2), "订单已经完成，不能被删除！");
                            UIUtils.CheckError(num3 == -1, "订单已经被执行，不能删除！");
                            // Nothing is deleted until the user confirms. A negative
                            // CanModiOrderBill result on the whole row aborts silently.
                            GraspMessageBox.Confirm("订单删除后不能恢复，确认删除吗？", delegate (bool Ok) {
                                if (!Ok)
                                {
                                    return;
                                }
                                if (base.Service.CanModiOrderBill(selectedRowData) < 0)
                                {
                                    return;
                                }
                                // The grid reloads only when the delete call returns 0; any other
                                // return leaves the grid as it is.
                                if (base.Service.DeleteDlyOrderForm(incode, vchtype) == 0)
                                {
                                    this.RefershForm();
                                }
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes an order, then looks up its deposit voucher and offers to red-reverse it. The
        /// outcome is reported through a chain of message boxes and callbacks.
        /// </summary>
        private void UserDeleteOrderForm(int vchtype, int vchcode)
        {
            bool isChecked = false;
            bool result = false;
            int sfVchcode = 0;
            // The delete happens first, whatever the user later decides about the voucher. Its
            // success is kept in result for the refresh at the end.
            if (base.Service.DeleteDlyOrderForm(vchcode, vchtype) == 0)
            {
                result = true;
            }
            IHashObject obj2 = base.Service.GetOrderInfo(vchcode);
            // The plain refresh after a successful delete sits in the else branch, so it happens
            // only when GetOrderInfo returns null. When info exists, the refresh happens inside
            // the reversal callback.
            if (obj2 != null)
            {
                // sfVchcode is the voucher's own vchcode, not the deleted order's. A value of 0 or
                // less skips the prompt.
                sfVchcode = obj2.GetValue<int>("vchcode");
                // Example: on a buy page the placeholders become 进货, 付过 and the voucher's number,
                // and the log title below becomes 付款单.
                string message = string.Format("此{0}订单{1}订金，付款单的单据编号为{2}，请确认是否红冲该付款单？", this.IsBuy ? "进货" : "销售", this.IsBuy ? "付过" : "收取过", obj2.GetValue<string>("number"));
                string messageTitle = this.IsBuy ? "付款单" : "收款单";
                // True when the current user is either the voucher's inputno or its postno. This
                // choice decides which of the two permission ids is checked once the user
                // confirms.
                bool isSelfVch = (obj2.GetValue<string>("inputno") == UserInfo.UserID) || (obj2.GetValue<string>("postno") == UserInfo.UserID);
                if (sfVchcode > 0)
                {
                    // The limit checks run only after the user agrees in the confirm box.
                    GraspMessageBox.Confirm(message, delegate (bool Ok) {
                        if (!Ok)
                        {
                            return;
                        }
                        if (isSelfVch)
                        {
                            if (!LimitUtils.Limit(0x194, OperatorLimit.QueryCost, 1))
                            {
                                return;
                            }
                        }
                        else if (!LimitUtils.Limit(0x1b5, OperatorLimit.QueryCost, 1))
                        {
                            return;
                        }
                        // The log entry is written before CreateRed is called, so it is recorded
                        // even when the reversal later fails.
                        BusinessComm.WriteLog(messageTitle, "红冲", string.Empty, 0);
                        // CreateRed reports back through this callback. Its "result" code picks a
                        // message, and each listed code's message box refreshes the form when it
                        // closes.
                        base.Service.CreateRed(sfVchcode, string.Empty, delegate (IHashObject redResult) {
                            int num;
                            string str;
                            // All twelve handlers start null, so each if-null test always assigns
                            // once. Every handler sets isChecked and refreshes the form.
                            MessageBoxShowClosedHandler handler = null;
                            MessageBoxShowClosedHandler handler2 = null;
                            MessageBoxShowClosedHandler handler3 = null;
                            MessageBoxShowClosedHandler handler4 = null;
                            MessageBoxShowClosedHandler handler5 = null;
                            MessageBoxShowClosedHandler handler6 = null;
                            MessageBoxShowClosedHandler handler7 = null;
                            MessageBoxShowClosedHandler handler8 = null;
                            MessageBoxShowClosedHandler handler9 = null;
                            MessageBoxShowClosedHandler handler10 = null;
                            MessageBoxShowClosedHandler handler11 = null;
                            MessageBoxShowClosedHandler handler12 = null;
                            try
                            {
                                // Codes come in pairs with shared texts: -9/-109, -14/-114,
                                // -16/-116 and -100/-101. Then come -199, -5, -54, and 0 for
                                // success. Each of these returns right after showing its box, so
                                // the refresh after the catch is skipped for them.
                                num = redResult.GetValue<int>("result");
                                if (num == -9)
                                {
                                    string text = "数据库操作错误!";
                                    if (handler == null)
                                    {
                                        handler = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text, handler);
                                    return;
                                }
                                else if (num == -109)
                                {
                                    string text2 = "数据库操作错误!";
                                    if (handler2 == null)
                                    {
                                        handler2 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text2, handler2);
                                    return;
                                }
                                else if (num == -14)
                                {
                                    string text3 = "对不起,这张单据的日期小于";
                                    if (handler3 == null)
                                    {
                                        handler3 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text3, handler3);
                                    return;
                                }
                                else if (num == -114)
                                {
                                    string text4 = "对不起,这张单据的日期小于";
                                    if (handler4 == null)
                                    {
                                        handler4 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text4, handler4);
                                    return;
                                }
                                else if (num == -16)
                                {
                                    string text5 = "对不起,这张单据已经是红冲";
                                    if (handler5 == null)
                                    {
                                        handler5 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text5, handler5);
                                    return;
                                }
                                else if (num == -116)
                                {
                                    string text6 = "对不起,这张单据已经是红冲";
                                    if (handler6 == null)
                                    {
                                        handler6 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text6, handler6);
                                    return;
                                }
                                else if (num == -100)
                                {
                                    string text7 = "对不起,这张单据不能反冲!";
                                    if (handler7 == null)
                                    {
                                        handler7 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text7, handler7);
                                    return;
                                }
                                else if (num == -101)
                                {
                                    string text8 = "对不起,这张单据不能反冲!";
                                    if (handler8 == null)
                                    {
                                        handler8 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text8, handler8);
                                    return;
                                }
                                else if (num == -199)
                                {
                                    string text9 = "对不起,数量全部结算而金额未全部结算，不能红冲。请先进行调价处理";
                                    if (handler9 == null)
                                    {
                                        handler9 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text9, handler9);
                                    return;
                                }
                                else if (num == -5)
                                {
                                    string text10 = "红冲失败,系统不允许0成本出入库!";
                                    if (handler10 == null)
                                    {
                                        handler10 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text10, handler10);
                                    return;
                                }
                                else if (num == -54)
                                {
                                    string text11 = "红冲失败,系统不允许0成本出库!";
                                    if (handler11 == null)
                                    {
                                        handler11 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text11, handler11);
                                    return;
                                }
                                else if (num == 0)
                                {
                                    string text12 = "单据红字反冲成功!";
                                    if (handler12 == null)
                                    {
                                        handler12 = delegate {
                                            isChecked = true;
                                            this.RefershForm();
                                        };
                                    }
                                    GraspMessageBox.Show(text12, handler12);
                                    return;
                                }
                                else
                                {
                                    // Any other code leads to the product name being looked up in
                                    // the base-info cache from the returned @szptypeido. A null
                                    // lookup result makes ToString throw, and the catch below
                                    // handles it.
                                    str = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", redResult.GetValue<string>("@szptypeido"), "pfullname").ToString();
                                    switch (num)
                                    {
                                        case -110:
                                            // -110 and -1 prefix the product name onto their
                                            // messages. Example: for -1 the text is the name
                                            // followed by 库存数量不够,不能进行红冲.
                                            UIUtils.CheckError(true, str + "商品已经分类或删除,不能进行红冲");
                                            break;

                                        case -1:
                                            UIUtils.CheckError(true, str + "库存数量不够,不能进行红冲");
                                            break;

                                        default:
                                            // The generic failure message is shown only while
                                            // isChecked is still false, that is, before any
                                            // success or error box has closed.
                                            UIUtils.CheckError(!isChecked, str + "单据红字反冲失败！");
                                            break;
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Any exception thrown inside the try, from the lookup or from the
                                // checks, is shown as an alert with its message.
                                UIUtils.CheckAlert(true, exception.Message);
                            }
                            // Reached only for the switch codes or after a caught exception. It
                            // refreshes when the earlier delete returned 0.
                            if (result)
                            {
                                this.RefershForm();
                            }
                        });
                    });
                }
            }
            else if (result)
            {
                this.RefershForm();
            }
        }

        /// <summary>
        /// Resets the filter on this page, then reloads every open MDI form whose title equals this
        /// page's title. Buy and sale pages have different titles, so only pages of the same mode
        /// are touched.
        /// </summary>
        public void RefershForm()
        {
            this.CancleFilter();
            foreach (Form form in PageManager.MDIForms)
            {
                if (form.Title == base.MainForm.Title)
                {
                    // Every form with a matching title must be a ReportBasePageForm; any other
                    // form type makes this cast throw InvalidCastException.
                    ReportBasePageForm reform = (ReportBasePageForm) form;
                    int rowindex = ((DataGrid)reform.Grid).SelectedRowIndex;
                    int pageIndex = reform.Grid.Pager.PageIndex;
                    // This overload gets no PageParams, unlike the other reloads in this class.
                    // Each form keeps its own page index and reselects its own row.
                    reform.Grid.Pager.RefreshPage(pageIndex, () => {
                        ReportCommon.SelectOldIndex(reform.Grid, rowindex);
                    });
                }
            }
        }

        internal void DoFinish(object sender, EventArgs e)
        {
            // Forces an order to finished. The state check and the finish call are both
            // asynchronous, and each next step runs in the previous step's callback.
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                if (selectedRowData != null)
                {
                    AppUtilsClient.CheckActiveThrowMessage();
                    // Read without a default. An empty string skips the action, and a non-numeric
                    // value makes int.Parse throw.
                    string str = selectedRowData.GetValue<string>("vchcode");
                    int num = selectedRowData.GetValue<int>("vchtype", 0);
                    if (str != "")
                    {
                        int incode = int.Parse(str);
                        // Only -2 (already finished) blocks here. Every other result goes on to
                        // the confirmation.
                        base.Service.CanChangeOrder(incode, num, delegate (int result) {
                            UIUtils.CheckError(result == -2, "订单已经被完成，不能再强制完成！");
                            GraspMessageBox.Confirm("订单完成后不能恢复，确认要强制完成吗？", delegate (bool Ok) {
                                if (Ok)
                                {
                                    IHashObject obj2 = new HashObject();
                                    obj2["vchcode"] = incode;
                                    // userover takes the page's vchtype, not the row's. On a buy
                                    // page it is 7 whatever the row holds.
                                    obj2["userover"] = base.PageParams.GetValue<int>("vchtype");
                                    // The grid reloads in the finish callback with the current
                                    // PageParams, and the row is reselected. The Filter value is
                                    // not reset here.
                                    base.Service.UserFinishOrderForm(obj2, returnValue => {
                                        int rowindex = base.MainForm.Grid.SelectedRowIndex;
                                        int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                                        base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, () => {
                                            ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
                                        });
                                    });
                                }
                            });
                        });
                    }
                }
            }
        }

        internal void DoExectude(object sender, EventArgs e)
        {
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                // Opens the execution status page for the selected order. The new page gets its
                // own PageParams built from three keys.
                IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                if (selectedRowData != null)
                {
                    IHashObject obj2 = new HashObject();
                    obj2["vchtype"] = base.PageParams.GetValue<int>("vchtype");
                    obj2["vchcode"] = selectedRowData.GetValue<int>("vchcode");
                    // flag is copied as-is from this page's parameters, with no default, so
                    // whatever this page holds under flag is passed on.
                    obj2["flag"] = base.PageParams["flag"];
                    new ExecStatusQuery { PageParams = obj2 }.ExecuteMDI();
                }
            }
        }

        internal void DoBillCopy(object sender, EventArgs e)
        {
            // Copies the selected order into a new bill of a type the user picks in a modal
            // dialog.
            if (AppUtilsClient.CheckGridRow(base.MainForm.Grid, -1, 0))
            {
                AppUtilsClient.CheckActiveThrowMessage();
                CopyOrderAction action = new CopyOrderAction();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    // A vchtype of 0 or less from the dialog means no copy is made.
                    if (action.vchtype > 0)
                    {
                        // The selected row is read when Ok fires, not when the button was clicked.
                        // The row selected at that moment is the one copied.
                        IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
                        int incode = selectedRowData.GetValue<int>("vchcode");
                        int vchtype = action.vchtype;
                        // Permission is checked against the target bill type chosen in the dialog,
                        // not against this page's mode.
                        if (LimitUtils.Limit(vchtype, OperatorLimit.ModiOrDel, 1))
                        {
                            base.Service.OrderCopy(vchtype, incode, AppUtilsClient.MacAddress, result => {
                                // errornum defaults to 0. Only -1 blocks, with the message that
                                // orders containing head-office products cannot become purchase
                                // orders.
                                int num = result.GetValue<int>("errornum", 0);
                                UIUtils.CheckError(num == -1, "订单包含总店商品不能复制成进货订单！");
                                GraspMessageBox.Confirm("您已经成功复制，是否需要进行修改？", delegate (bool Ok) {
                                    // Choosing yes opens the new bill, found by newid, in Modify
                                    // mode with iscopy set. Either answer then resets the filter
                                    // and reloads the grid.
                                    if (Ok)
                                    {
                                        IHashObject obj2 = new HashObject();
                                        obj2["vchtype"] = vchtype;
                                        obj2["vchcode"] = result.GetValue<int>("newid", 0);
                                        obj2["iscopy"] = true;
                                        ShowBillHelper.ShowBill(obj2, BillOpenState.Modify, null);
                                    }
                                    this.CancleFilter();
                                    int rowindex = base.MainForm.Grid.SelectedRowIndex;
                                    int pageIndex = base.MainForm.Grid.Pager.PageIndex;
                                    base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                                        ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
                                    });
                                });
                            });
                        }
                    }
                };
                action.ExecuteModal();
            }
        }

        internal void DoMyAudit(object sender, EventArgs e)
        {
            MyAuditAction action = new MyAuditAction();
            // Opens the audit list with OrderType 1 and vchtype 7 or 8 by mode, the same ids used
            // for the delete permission.
            action.PageParams["OrderType"] = 1;
            action.PageParams["vchtype"] = this.IsBuy ? 7 : 8;
            action.ExecuteMDI();
        }

        internal void DoSelectionChanged(object sender, EventArgs e)
        {
        }

        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            // Key code 13 is Enter, which opens the selected order read-only like a double-click.
            if (e.PlatformKeyCode == 13)
            {
                this.DisDJ(BillOpenState.View, null);
            }
        }

        internal void DoPrint(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Wired to the printnum column. A print count of zero shows as blank, and every other
            // text passes through unchanged.
            e.Text = (e.Text == "0") ? "" : e.Text;
        }

        /// <summary>
        /// Index 0 of the Filter dropdown is the 全部显示 item, value 0, so the parameter and the
        /// control agree after the reset.
        /// </summary>
        private void CancleFilter()
        {
            base.PageParams["Filter"] = 0;
            base.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex = 0;
        }

        private void DoGridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                // A missing rebulidstate defaults to "1", so only rows with an explicit "0" are
                // drawn in blue.
                if (rowData.GetValue<string>("rebulidstate", "1") == "0")
                {
                    e.TextColor = "#0000FF";
                }
            }
        }

        private void DoAuditStatusChange(object sender, EventArgs e)
        {
            // Passing false means the focus returns to the audit dropdown after the reload.
            this.SetFilterCoditon(false);
        }

        internal void DoFilterChange(object sender, EventArgs e)
        {
            // Index 2 is the third item, 已经完成订单, whose Value is 1. Picking it resets the audit
            // filter to index 0, show all.
            if (base.Form.FindControl<DropDownEdit>("Filter").SelectedIndex == 2)
            {
                base.Form.FindControl<DropDownEdit>("AuditStatus").SelectedIndex = 0;
            }
            this.SetFilterCoditon(true);
        }

        /// <summary>
        /// Stores the selected indices, not the items' Value fields. Example: choosing 未完成订单 stores
        /// Filter = 1 although that item's Value is 2.
        /// </summary>
        private void SetFilterCoditon(bool IsFilter)
        {
            base.PageParams["Filter"] = base.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
            base.PageParams["Audit"] = base.MainForm.FindControl<DropDownEdit>("AuditStatus").SelectedIndex;
            int rowindex = base.MainForm.Grid.SelectedRowIndex;
            int pageIndex = base.MainForm.Grid.Pager.PageIndex;
            // The reload uses the current page index and PageParams. The callback then reselects
            // the old row and puts focus back on the dropdown that triggered the change.
            base.MainForm.Grid.Pager.RefreshPage(base.PageParams, pageIndex, delegate {
                ReportCommon.SelectOldIndex(base.MainForm.Grid, rowindex);
                if (IsFilter)
                {
                    base.MainForm.FindControl<DropDownEdit>("Filter").Focus();
                }
                else
                {
                    base.MainForm.FindControl<DropDownEdit>("AuditStatus").Focus();
                }
            });
        }

        protected override void InitPage()
        {
            // The title set here is also the key RefershForm uses to find pages of the same mode.
            base.Form.Title = this.IsBuy ? "进货订单查询" : "销售订单查询";
            base.MainForm.PageTitle.Text = base.Form.Title;
            base.MainForm.Grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(this.DoGridRowRendering);
            Label item = new Label();
            item.Text = this.IsBuy ? "上年付订金订单" : "上年收订金订单";
            // Both controls are inserted at index 0, so the image button inserted later ends up
            // before the label.
            base.MainForm.FirstRight.Items.Insert(0, item);
            base.MainForm.Controls.Add(item);
            ImageButton button = new ImageButton();
            button.Image = "Images/common/blue.png";
            button.UrlKind = UrlKind.Relative;
            base.MainForm.FirstRight.Items.Insert(0, button);
            base.MainForm.Controls.Add(button);
            DropDownEdit edit = new DropDownEdit();
            edit.Label = "状态过滤";
            edit.Name = "AuditStatus";
            edit.SelectedIndex = 0;
            // The audit dropdown is shown only when the service reports audit on for vchtype 7 or
            // 8. Its values 0 to 5 match the item order.
            edit.IsVisible = base.Service.GetVchTypeAuditState(this.IsBuy ? 7 : 8);
            edit.DropDownStyle = DropDownStyle.DropDownList;
            // The name AuditStatus is the string the FindControl lookups in this class use to
            // reach this dropdown.
            edit.Change += new EventHandler(this.DoAuditStatusChange);
            ListItem item2 = new ListItem();
            item2.Text = "全部显示";
            item2.Value = 0;
            edit.Items.Add(item2);
            ListItem item3 = new ListItem();
            item3.Text = "显示普通单据";
            item3.Value = 1;
            edit.Items.Add(item3);
            ListItem item4 = new ListItem();
            item4.Text = "不显示普通单据";
            item4.Value = 2;
            edit.Items.Add(item4);
            ListItem item5 = new ListItem();
            item5.Text = "显示未审核单据";
            item5.Value = 3;
            edit.Items.Add(item5);
            ListItem item6 = new ListItem();
            item6.Text = "显示审核中单据";
            item6.Value = 4;
            edit.Items.Add(item6);
            ListItem item7 = new ListItem();
            item7.Text = "显示审核完成单据";
            item7.Value = 5;
            edit.Items.Add(item7);
            base.MainForm.Controls.Add(edit);
            base.MainForm.SecongRight.Items.Add(edit);
            DropDownEdit edit2 = new DropDownEdit();
            edit2.Label = "过滤";
            edit2.Name = "Filter";
            // The items are added with values 0, 2, 1, so each item's index and Value differ for
            // the last two. SetFilterCoditon sends the index.
            edit2.SelectedIndex = 0;
            edit2.DropDownStyle = DropDownStyle.DropDownList;
            edit2.Change += new EventHandler(this.DoFilterChange);
            ListItem item8 = new ListItem();
            item8.Text = "全部显示";
            item8.Value = 0;
            edit2.Items.Add(item8);
            ListItem item9 = new ListItem();
            item9.Text = "未完成订单";
            item9.Value = 2;
            edit2.Items.Add(item9);
            ListItem item10 = new ListItem();
            item10.Text = "已经完成订单";
            item10.Value = 1;
            edit2.Items.Add(item10);
            base.MainForm.Controls.Add(edit2);
            base.MainForm.SecongRight.Items.Add(edit2);
            GraspButton button3 = new GraspButton();
            button3.Text = "查看单据";
            button3.Name = "ViewBill";
            button3.Click += new EventHandler(this.DoViewBill);
            base.MainForm.Controls.Add(button3);
            base.MainForm.BottomLeft.Items.Add(button3);
            GraspButton button4 = new GraspButton();
            button4.Text = "新增";
            button4.Name = "NewAdd";
            button4.Click += new EventHandler(this.DoNewAdd);
            base.MainForm.Controls.Add(button4);
            base.MainForm.BottomLeft.Items.Add(button4);
            GraspButton button5 = new GraspButton();
            button5.Text = "查询条件";
            button5.Name = "ConditionQuery";
            button5.Click += new EventHandler(this.DoConditionQuery);
            base.MainForm.Controls.Add(button5);
            base.MainForm.BottomLeft.Items.Add(button5);
            GraspButton button6 = new GraspButton();
            button6.Text = "修改";
            button6.Name = "Modify";
            button6.Click += new EventHandler(this.DoModify);
            base.MainForm.Controls.Add(button6);
            base.MainForm.BottomLeft.Items.Add(button6);
            GraspButton button7 = new GraspButton();
            button7.Text = "删除";
            button7.Name = "Delete";
            button7.Click += new EventHandler(this.DoDelete);
            base.MainForm.Controls.Add(button7);
            base.MainForm.BottomLeft.Items.Add(button7);
            GraspButton button8 = new GraspButton();
            button8.Text = "强制完成";
            button8.Name = "Finish";
            button8.Click += new EventHandler(this.DoFinish);
            base.MainForm.Controls.Add(button8);
            base.MainForm.BottomLeft.Items.Add(button8);
            GraspButton button9 = new GraspButton();
            button9.Text = "执行情况";
            button9.Name = "Exectude";
            button9.Click += new EventHandler(this.DoExectude);
            base.MainForm.Controls.Add(button9);
            base.MainForm.BottomLeft.Items.Add(button9);
            GraspButton button10 = new GraspButton();
            button10.Text = "订单复制";
            button10.Name = "BillCopy";
            button10.Click += new EventHandler(this.DoBillCopy);
            base.MainForm.Controls.Add(button10);
            base.MainForm.BottomLeft.Items.Add(button10);
            GraspButton button11 = new GraspButton();
            button11.Text = "我的审核";
            button11.Name = "MyAudit";
            button11.Click += new EventHandler(this.DoMyAudit);
            base.MainForm.Controls.Add(button11);
            base.MainForm.BottomLeft.Items.Add(button11);
            // Enabled by the same service check that decides whether the approver columns are
            // added.
            button11.IsEnabled = base.Service.CheckOrderAudit(this.IsBuy);
            // These grid events connect double-click, bind, load, selection and Enter to the
            // handlers above. DoBeforeBind reapplies amount masking on every bind.
            base.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridDoubleClick);
            base.MainForm.Grid.BeforeDataBind += new EventHandler(this.DoBeforeBind);
            base.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);
            base.MainForm.Grid.SelectionChanged += new EventHandler(this.DoSelectionChanged);
            base.MainForm.Grid.KeyDown += new KeyEventHandler(this.DoKeyDown);
            (base.MainForm.Grid.FindColumn("printnum") as XWNumberColumn).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(this.DoPrint);
            // The grid gets keyboard focus once setup ends, so Enter can open the selected row
            // right away.
            base.MainForm.Grid.Focus();
        }
    }
}
