/*
 * Drives a list page of allot-apply bills that is loaded from a GAML form and bound to a base
 * bill-list action. Initialize shows or hides the toolbar by the page's billstate parameter, the
 * user's limits and system settings. Handlers on the grid open bills, filter the list, and run
 * batch posting, batch deletion, and store-distribution return or acceptance. Batch posting goes
 * from btnAuditing through doCheckEntryCodeBill and doBatchPassAudit to doMessageBoxString.
 * Query-changing handlers merge new keys into a clone of the pager's current query parameters, so
 * filters already in place carry over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Common;
using CarpaClient.Vch;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.Test;
using Galbenia.Windows.Gaml;
using CarpaClient.AC;
using CarpaClient.Plug;
using Carpa.Net;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Stock
{
    /// <summary>
    /// List action for the allot-apply bill page; the generic arguments tie the base class to this
    /// form type and to the service proxy reached through Service.
    /// </summary>
    public class PosAllotApplyBillListAction : CarpaClient.Vch.BillIndexListActionBase<PosAllotApplyBillListForm, CarpaServer.Stock.Proxy.PosAllotApplyBillListServiceProxy>
    {
        /// <summary>
        /// These three overrides give the base list action the form's grid, voucher-type field and
        /// bill text run.
        /// </summary>
        protected override XWGrid Grid { get { return Form.grid; } }
        protected override HiddenField VoucherType { get { return Form.vouchertype; } }
        protected override Run BillRun { get { return Form.bill; } }

        public PosAllotApplyBillListAction(PosAllotApplyBillListForm form) : base(form) { }
        public PosAllotApplyBillListAction() { }
        /// <summary>
        /// Builds the form from its GAML layout when the action is created without a form.
        /// </summary>
        protected override PosAllotApplyBillListForm CreateForm()
        {
            return GamlReader.LoadForm<PosAllotApplyBillListForm>("Stock/PosAllotApplyBillList.gaml");
        }
        /// <summary>
        /// Runs after base initialization and sets the BillType field from page parameters before
        /// the buttons are arranged, because the enabled state of btnCreateVoucher reads that same
        /// string.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string s = PageParams.GetValue<string>("BillType");
            Form.BillType.Value = s;
            // A billstate of "1" gives a mode with delete and post buttons, each gated by its own
            // limit. Red-word, voucher and store-distribution buttons are hidden in that mode.
            if (PageParams.GetValue<string>("billstate") == "1")
            {
                Form.btnAllDel.IsVisible = Limit.LIMIT_VCHMNG_DELETEDRAFT;
                Form.btnAuditing.IsVisible = Limit.LIMIT_PASS;
                Form.btnHiddenZero.IsVisible = false;
                Form.BillState.IsVisible = false;
                Form.OldBill.IsVisible = false;
                Form.btnRedWord.IsVisible = false;
                Form.btnShowRedWord.IsVisible = false;
                Form.btnCreateVoucher.IsVisible = false;
                Form.btnCreateVoucherOneByOne.IsVisible = false;

                Form.btnpsys.IsVisible = false;
                Form.btnpsth.IsVisible = false;
            }
            else
            {
                Form.btnAllDel.IsVisible = false;
                Form.btnAuditing.IsVisible = false;
                Form.BillState.IsVisible = true;
                Form.OldBill.IsVisible = true;
                Form.btnRedWord.IsVisible = true;
                Form.btnShowRedWord.IsVisible = false;
                // Voucher buttons appear only when the accounting system is in use.
                Form.btnCreateVoucher.IsVisible = SysData.isuseacsystem;
                Form.btnCreateVoucherOneByOne.IsVisible = SysData.isuseacsystem;

                Form.btnpsys.IsVisible = true;
                Form.btnpsth.IsVisible = true;
                // Voucher creation is enabled only for a single bill type, a BillType value with
                // no comma, and when postingparameter is 1. For example, "327,328" disables it.
                Form.btnCreateVoucher.IsEnabled = !s.Contains(",") && SysData.postingparameter == 1;
            }

            // The stypeid column follows the IfSType system switch in both modes.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_USETRANSPOS_BILL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_USETRANSPOS_BILL_PRINT;
        }

        /// <summary>
        /// Shows a row tooltip through SetTipListTraveler.
        /// </summary>
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        /// <summary>
        /// Opens the query dialog modally. On Ok, the dialog's saved fields overwrite matching keys
        /// in a copy of the current pager query, and the grid is refreshed with the merged copy.
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyBillQueryAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject qp = action.Form.SaveData(false, true);
                IHashObject pgqp = this.Form.grid.Pager.QueryParams.Clone();
                qp.CopyTo(pgqp);
                this.Form.grid.Pager.Refresh(pgqp);
            };
        }


        /// <summary>
        /// Opens the selected row. The draft opens through doShowBill only when the user has the
        /// draft edit limit for the row's bill type and also the read-only limit that matches the
        /// row. LIMIT_MYSELF_DRAFTREADONLY applies when "checke" equals the current user id, and
        /// LIMIT_DRAFTREADONLY applies otherwise. In every other case the bill opens in audit view,
        /// and the grid refreshes when that view closes.
        /// </summary>
        internal void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject dc = Form.grid.SelectedRowData;
            if (dc == null) return;
            if (!(ClientBillUtils.GetDraftEditLimit(int.Parse(dc.GetValue<string>("billtype")))
                && (dc["checke"].ToString() != UserInfo.UserID || Limit.LIMIT_MYSELF_DRAFTREADONLY)
                && (dc["checke"].ToString() == UserInfo.UserID || Limit.LIMIT_DRAFTREADONLY)))
            {
                ShowBillTraveler sb = new ShowBillTraveler(EShowBillModel.AuditBill);
                sb.ShowBill(Form.grid, dc.GetValue<int>("billtype", 0));
                sb.AfterShowBillFormClosed += form_Closed;
                return;
            }
            // Bill types 327, 328 and 329 each need their own view limit before the original bill
            // can be shown.
            if (dc.GetValue<string>("billtype") == "327")
                UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_BILL_QUERY, "您没有查看该原始单据的权限！");
            if (dc.GetValue<string>("billtype") == "328")
                UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_BACK_BILL_QUERY, "您没有查看该原始单据的权限！");
            if (dc.GetValue<string>("billtype") == "329")
                UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_CHECK_BILL_LOAD, "您没有查看该原始单据的权限！");
            doShowBill(sender, e);
        }

        /// <summary>
        /// Reloads the list after the audit-view form closes, so any change made there appears in
        /// the grid.
        /// </summary>
        private void form_Closed(object sender, EventArgs e)
        {

            Form.grid.Pager.Refresh();
        }

        /// <summary>
        /// Paints the row text red when the row's billover field is 1.
        /// </summary>
        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = Form.grid.GetRowData(e.RowIndex);

            if (row.GetValue<int>("billover") == 1)
                e.TextColor = "red";
        }


        public void doSelAll(object sender, EventArgs e)
        {
            Form.grid.DeselectAll();
        }



        public void DoInitDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            IHashObject custobj = new HashObject();

            bool a = e.Data.Count == 0;
        }

        /// <summary>
        /// Batch-posts the selected rows. The selection must be non-empty and no larger than
        /// draftpassbillcount. Ids are joined with a leading comma that is then cut off: rows 5 and
        /// 7 give ",5,7" and then "5,7".
        /// </summary>
        public void btnAuditing(object sender, EventArgs e)
        {
            IList list = this.Form.grid.SelectedItems;
            UIUtils.CheckError((list.Count <= 0), "请选择要过账的单据！");
            UIUtils.CheckError(list.Count > SysData.draftpassbillcount, string.Format("一次最多能过账{0}张单据！", SysData.draftpassbillcount));
            string billids = string.Empty;
            string SuppliersbilltypeList = ",";
            foreach (IHashObject dr in list)
            {
                billids += "," + dr["billnumberid"].ToString();
                SuppliersbilltypeList += dr.GetValue<string>("billtype") + ",";
            }
            billids = billids.Substring(1);
            // The entry-code check decides which ids get posted. When it reports no blocked bill
            // codes, every selected id is posted unchanged.
            IHashObject entryInfo = doCheckEntryCodeBill(list);

            if (!string.IsNullOrEmpty(entryInfo.GetValue<string>("billcode", string.Empty)))
            {
                // The user is asked whether to go on without the bills that still need barcode
                // matching. Confirming posts only the ids collected in resbillid.
                string info = "单据编号【" + entryInfo.GetValue<string>("billcode") + "】的草稿存在条码商品，请先进行条码对货操作。请确认是否继续？确认则只过账其余单据 ，取消则返回处理后重新过账。 ";
                MessageBox.Confirm(info, ret =>
                {
                    if (ret)
                    {
                        billids = entryInfo.GetValue<string>("resbillid");
                        // When no row qualified for resbillid, nothing is posted.
                        if (billids == string.Empty) return;
                        // A non-empty prompt from GetOMPrompt needs a second confirmation before
                        // posting. An empty prompt posts at once.
                        string tmpOMPrompt = Service.GetOMPrompt(billids);
                        if (string.IsNullOrEmpty(tmpOMPrompt))
                        {
                            doBatchPassAudit(billids);
                            return;
                        }
                        MessageBoxConfirmClosedHandler save = new MessageBoxConfirmClosedHandler(delegate(bool result1)
                        {
                            if (result1)
                            {
                                doBatchPassAudit(billids);
                            }
                        });
                        MessageBox.Confirm(tmpOMPrompt, save);

                    }
                });
            }
            else
            {
                doBatchPassAudit(billids);
            }
        }

        /// <summary>
        /// Sends the ids to the server for posting, with both routes handing the result to
        /// doMessageBoxString. With the accounting system on, template 1 and postingparameter 0, a
        /// template-selection dialog comes first and posting waits for its Ok. The dialog receives
        /// the ids and billflag 1.
        /// </summary>
        private void doBatchPassAudit(string billids)
        {
            if (SysData.isuseacsystem && SysData.template == 1 && SysData.postingparameter == 0)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.AuditingTemplateBatchSelectAction));
                action.PageParams["billids"] = billids;
                action.PageParams["billflag"] = 1;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    Service.ShowWaiting(Form, "正在批量过账");
                    Service.AuditingBill(billids, result => doMessageBoxString(result));
                };
            }
            else
            {
                Service.ShowWaiting(Form, "正在批量过账");
                Service.AuditingBill(billids, doMessageBoxString);
            }
        }

        /// <summary>
        /// Sorts selected rows by barcode use. Only bill types 34 and 400, under
        /// EntrycodEqualToQtyForBuy, and 11, 12 and 402, under EntrycodEqualToQtyForSale, are
        /// examined. Rows that don't use entry codes, or whose GetIsAuditing result is 1, go to
        /// resbillid. The other entry-code rows go to billcode and billid. Each list is
        /// comma-joined, so the first value is stored bare and later ones append ",value". Example:
        /// row A uses codes with IsAuditing 0 and code "X1", and row B doesn't use codes. That
        /// gives billcode "X1" and resbillid equal to B's id.
        /// </summary>
        private IHashObject doCheckEntryCodeBill(IList data)
        {
            IHashObject info = new HashObject();
            info["billcode"] = string.Empty;
            info["billid"] = string.Empty;
            info["resbillid"] = string.Empty;
            string billID;
            int BillType;
            string billCode;
            int IsAuditing;
            foreach (IHashObject item in data)
            {
                billID = item["billnumberid"].ToString();
                BillType = item.GetValue<int>("billtype");
                billCode = item.GetValue<string>("billcode");
                // Rows of any other type are skipped and land in no list, so they are missing from
                // resbillid too.
                if (BillType != 34 && BillType != 400
                    && BillType != 11 && BillType != 12 && BillType != 402)
                    continue;
                if ((BillType == 34 || BillType == 400) && UserConfig.EntrycodEqualToQtyForBuy
                    || (BillType == 11 || BillType == 12 || BillType == 402) && UserConfig.EntrycodEqualToQtyForSale)
                {
                    if (Service.IfUseEntryCode(billID, BillType))  //判断是否使用条码
                    {
                        IsAuditing = Service.GetIsAuditing(item.GetValue<int>("billnumberid", 0));
                        if (IsAuditing == 1)
                            info["resbillid"] = info.GetValue<string>("resbillid", string.Empty) == string.Empty ? billID : info.GetValue<string>("resbillid", string.Empty) + "," + billID;
                        else
                        {
                            info["billcode"] = info.GetValue<string>("billcode", string.Empty) == string.Empty ? billCode : info.GetValue<string>("billcode", string.Empty) + "," + billCode;
                            info["billid"] = info.GetValue<string>("billid", string.Empty) == string.Empty ? billID : info.GetValue<string>("billid", string.Empty) + "," + billID;
                        }
                    }
                    else
                    {
                        info["resbillid"] = info.GetValue<string>("resbillid", string.Empty) == string.Empty ? billID : info.GetValue<string>("resbillid", string.Empty) + "," + billID;
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Batch-deletes the selected rows, with the same count rules as posting. Unless the user
        /// is a super admin, each row's billtype must appear in the set returned by
        /// GetAllBilltypeByDeleteLimit.
        /// </summary>
        public void btnAllDel(object sender, EventArgs e)
        {
            IList data = this.Form.grid.SelectedItems;
            UIUtils.CheckError((data.Count <= 0), "请选择要删除的单据！");
            UIUtils.CheckError(data.Count > SysData.draftpassbillcount, string.Format("一次最多能删除{0}张单据！", SysData.draftpassbillcount));
            string billids = string.Empty;
            string abll = AppUtils.GetAllBilltypeByDeleteLimit();
            for (int i = 0; i < ((ICollection)data).Count; i++)
            {
                billids += "," + ((HashObject)data[i])["billnumberid"];
                UIUtils.CheckError(!UserInfo.IsSuperAdmin && !AppUtils.CheckExists(((HashObject)data[i])["billtype"].ToString(), abll), "你没有权限删除部分或全部单据，请确认！");
            }
            billids = billids.Substring(1);
            string msg = string.Format("确定批量删除单据\n\n如果选中的单据列表中有“审核通过”状态的单据，该状态的单据将不会被删除\n\n是否继续？", UserConfig.IsPosStart ? "或者POS类单据" : "");
            MessageBoxConfirm.ConfirmOk(msg, () =>
            {
                // The server reports -3, -1 or -4 for rows it refuses: POS-terminal uploads,
                // posted bills and paid bills. Any other code counts as success.
                Service.DelBatchBill(billids, r =>
                {
                    if (r == -3)
                    {
                        MessageBox.Show("所选单据不能包含Pos终端上传生成的单据，请重新选择！");
                    }
                    else if (r == -1)
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else if (r == -4)
                    {
                        MessageBox.Show("所选单据不能包含已支付单据,请刷新后重新选择！");
                    }
                    else
                        MessageBox.Show("批量删除草稿成功！", () =>
                        {
                            // When rows remain beyond the deleted count, the current page is
                            // reloaded and its first row selected. Otherwise the pager is
                            // refreshed in full.
                            if (Form.grid.RecordCount > ((ICollection)data).Count)
                                Form.grid.Pager.RefreshPage(() => { Form.grid.SetSelectedRowIndex(0, false); });
                            else
                                Form.grid.Pager.Refresh();
                        });
                });
            });
        }
        /// <summary>
        /// Starts a return against a store-distribution bill. The row must not be in
        /// acceptance-completed state, must carry that bill name, and must have redword "0".
        /// </summary>
        public void doPsBack(Object sender, EventArgs e)
        {
            IHashObject data = ((DataGrid)(this.Form.grid)).SelectedRowData;
            if (data == null || data.Count <= 0) return;
            string billcode = data.GetValue<string>("billcode", "");
            UIUtils.CheckError(data.GetValue<string>("billstatename", "") == "验收过账完成", "该门店配送单已经验收完成！");
            UIUtils.CheckError(data.GetValue<string>("billname", "") != "门店配送单", "门店配送退货只针对门店配送单操作！");
            UIUtils.CheckError(data.GetValue<string>("redword", "") != "0", "红冲单据无法进行该操作！");
            string str = "请您确认是否对门店配送单{" + billcode + "}进行退货？\r\n[整单退货]则自动将单据的未完成数量转为门店配送退货单并保存过账；\r\n[部分退货]则跳转到门店配送退货单界面修改退货数量；\r\n[取消]则不做任何操作；";
            // Button index 0 is the whole-bill return, 1 is the partial return, and 2 is cancel. A
            // result of -1 is ignored like cancel.
            MessageBox.Ask(str, new string[] { "整单退货", "部分退货", "取消" }, true, result =>
            {
                if (result == -1 || result == 2) return;
                Galbenia.Windows.Controls.PageAction action;
                if (result == 0)
                {
                    // A whole-bill return checks the limit, serial use and custom columns for type
                    // "328". The row data, tagged with type "back", is then passed to an
                    // employee-selection dialog, and the grid refreshes on Ok.
                    UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_BACK_BILL_PASS, "您目前没有门店配送单的退货过账权限！\n\n请确认后重试！");
                    Service.CheckSerialIsUsed(data.GetValue<string>("billnumberid", ""));
                    Service.CheckCustom_ColumnTable("328");
                    action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SelectETypeAction));
                    data["type"] = "back";
                    data.CopyTo(action.PageParams);
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) => ((DataGrid)(this.Form.grid)).Pager.Refresh();
                }
                else if (result == 1)
                {
                    // A partial return opens the return-bill page in an MDI window, with the row's
                    // id as an int (-1 if missing) and checkway "1". When that window closes, the
                    // page refreshes at the current selection.
                    UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_BACK_BILL_PASS, "您目前没有门店配送单的退货过账权限！\n\n请确认后重试！");
                    action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DeliveryBackBillAction));
                    data["checkway"] = "1";
                    data["DraftReadOnly"] = 0;
                    data["BillnumberId"] = data.GetValue<int>("billnumberid", -1);
                    data.CopyTo(action.PageParams);
                    ActionFormEvent eve = new ActionFormEvent();
                    eve.doExecuteMDI(action, this.PageParams, this.Form);
                    eve.doClosedRefreshPage(this.Form.grid, action, Form.grid.SelectedRowIndex);
                }
            });

        }
        /// <summary>
        /// Runs the same flow as doPsBack but for acceptance, using type "329", the tag "check" and
        /// the acceptance-bill page.
        /// </summary>
        public void doPsCheck(Object sender, EventArgs e)
        {
            IHashObject data = ((DataGrid)(this.Form.grid)).SelectedRowData;
            if (data == null || data.Count <= 0) return;
            string billcode = data.GetValue<string>("billcode", "");
            UIUtils.CheckError(data.GetValue<string>("billstatename", "") == "验收过账完成", "该门店配送单已经验收完成！");
            UIUtils.CheckError(data.GetValue<string>("billname", "") != "门店配送单", "门店配送验收只针对门店配送单操作！");
            UIUtils.CheckError(data.GetValue<string>("redword", "") != "0", "红冲单据无法进行该操作！");
            string str = "请您确认是否对门店配送单{" + billcode + "}进行验收？\r\n[整单验收]则自动将单据的未完成数量转为验收单并过账；\r\n[部分验收]则跳转到配送验收单界面修改验收数量；\r\n[取消]则不做任何操作；";
            MessageBox.Ask(str, new string[] { "整单验收", "部分验收", "取消" }, true, result =>
            {
                if (result == -1 || result == 2) return;
                Galbenia.Windows.Controls.PageAction action;
                if (result == 0)
                {
                    UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS, "您目前没有对门店配送单的验收过账权限！\n\n请确认后重试！");
                    Service.CheckSerialIsUsed(data.GetValue<string>("billnumberid", ""));
                    Service.CheckCustom_ColumnTable("329");
                    action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SelectETypeAction));
                    data["type"] = "check";
                    data.CopyTo(action.PageParams);
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) => ((DataGrid)(this.Form.grid)).Pager.Refresh();
                }
                else if (result == 1)
                {
                    UIUtils.CheckError(!Limit.LIMIT_ERP_POS_TRANS_CHECK_BILL_PASS, "您目前没有对门店配送单的验收过账权限！\n\n请确认后重试！");
                    action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(DeliveryCheckBillAction));
                    data["checkway"] = "1";
                    data["DraftReadOnly"] = "0";
                    data["BillnumberId"] = data.GetValue<int>("billnumberid", -1);
                    data["DraftReadOnly"] = 0;
                    data.CopyTo(action.PageParams);
                    ActionFormEvent eve = new ActionFormEvent();
                    eve.doExecuteMDI(action, this.PageParams, this.Form);
                    eve.doClosedRefreshPage(Form.grid, action, Form.grid.SelectedRowIndex);
                }
            });
        }
        /// <summary>
        /// Requests red-word rows by setting redword "1" on a cloned query. After the refresh, this
        /// button swaps visibility with btnHiddenZero, so only one of the pair shows.
        /// </summary>
        public void doShowRedWord(object sender, EventArgs e)
        {
            IHashObject qp = ((DataGrid)Form.grid).Pager.QueryParams.Clone();
            qp["redword"] = "1";
            ((DataGrid)Form.grid).Pager.Refresh(qp, () =>
            {
                this.Form.btnShowRedWord.IsVisible = false;
                this.Form.btnHiddenZero.IsVisible = true;
            });
        }

        /// <summary>
        /// Undoes doShowRedWord by querying with redword "0" and swapping the two buttons back.
        /// </summary>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject qp = ((DataGrid)Form.grid).Pager.QueryParams.Clone();
            qp["redword"] = "0";
            ((DataGrid)Form.grid).Pager.Refresh(qp, () =>
            {
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowRedWord.IsVisible = true;
            });
        }

        /// <summary>
        /// Opens the bill-state dialog. Its page parameters override matching keys in a copy of the
        /// current query, and the grid is refreshed with that copy.
        /// </summary>
        public void doBillState(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PosAllotApplyStateAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject qp = action.Form.PageParams;
                IHashObject pgqp = ((DataGrid)Form.grid).Pager.QueryParams.Clone();
                qp.CopyTo(pgqp);
                (Form.grid as DataGrid).Pager.Refresh(pgqp);
            };
        }
        /// <summary>
        /// Handles the batch-post result by its "type" field. "ok" shows the returned bill codes
        /// and then removes the selected rows from the grid without reloading. "error" shows the
        /// server message, and any other type shows nothing.
        /// </summary>
        private void doMessageBoxString(IHashObject result)
        {
            MessageBoxShowClosedHandler mbsc = null;
            var type = result["type"].ToString();
            switch (type)
            {
                case "ok":
                    mbsc = new MessageBoxShowClosedHandler(deleteSelectedItems);
                    MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), mbsc);
                    break;
                case "error":
                    MessageBox.Show(result["message"].ToString());
                    break;
            }
        }

        private void deleteSelectedItems() => this.Form.grid.DeleteSelectedItems();
    }
}
