using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AC
{
    /// <summary>
    /// The rest of the handlers VoucherBillForm wires and the helpers the action's pieces call,
    /// read from their twins: the grid's money keys as Ac_VoucherCommonlyBillAction has them, the
    /// state commands as the query page (VoucherQueryAction) sends them for one voucher, the
    /// stamps as the reply handlers of VoucherBillAction.CommandReplies set them.
    /// </summary>
    public partial class VoucherBillAction
    {
        #region 页面加载与刷新

        /// <summary>Loaded: the page calls the service's getLoadedData, which keeps the proxy (VoucherBillService).</summary>
        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(delegate { });
        }

        /// <summary>The flow number bound: whether a voucher stands before and after this one (as SpecialtyUIVoucherBill does after binding).</summary>
        public void doflowBind(object sender, EventArgs e)
        {
            IsLastOrFirstVoucher(true);
            IsLastOrFirstVoucher(false);
        }

        /// <summary>Another branch (Subsite) gives the voucher the flow number of that branch, as a header change does.</summary>
        public void doRefresh(object sender, EventArgs e)
        {
            DoBillDataChange(sender, e);
        }

        /// <summary>
        /// Asks the server whether this voucher is the first (isPrev) or the last one; the paging
        /// button of that side is enabled only when another voucher stands there.
        /// </summary>
        private void IsLastOrFirstVoucher(bool isPrev)
        {
            IHashObject param = new HashObject();
            param["billnumberid"] = Form.BillNumberId.Value;
            param["vgid"] = Form.VGId.Value;
            param["stypeid"] = Form.Subsite.Value;
            param["fperiod"] = Form.BillFPeriod.Value;
            param["flowno"] = Form.FlowNo.Value;
            param["queryconditions"] = PageParams.GetValue<object>("queryconditions", null);
            Service.IsLastOrFirstVoucher(param, isPrev, delegate(bool isEnd)
            {
                if (isPrev)
                    Form.Left.IsEnabled = !isEnd;
                else
                    Form.Right.IsEnabled = !isEnd;
            });
        }

        /// <summary>
        /// After a state command the page is shown again on the same voucher: its id (which the
        /// service reads), shown as a source bill, and its simple query conditions (group, branch,
        /// flow number, period) as the locate page (FindVoucherAction) hands them.
        /// </summary>
        private void GetParamsForSimpleConditions()
        {
            IHashObject conditions = new HashObject();
            conditions["vgid"] = Form.VGId.Value;
            conditions["stypeid"] = Form.Subsite.Value;
            conditions["flowno"] = Form.FlowNo.Value;
            conditions["fperiod"] = Form.BillFPeriod.Value;
            PageParams["querysimpleconditions"] = conditions;
            PageParams["billnumberid"] = ((EditControl)Form.BillNumberId).Value;
            PageParams["showsourcebill"] = 1;
        }

        /// <summary>
        /// The stamps of the voucher's state (复核, 记账) as the reply handlers set them; once a
        /// handler has set a stamp itself the page leaves it.
        /// </summary>
        internal void CreateVoucherFloatingControl()
        {
            if (!isCreateVoucherFloatingControl)
                return;
            FloatingControlImplement.CreatePopupVoucherReCheck(Form, string.IsNullOrEmpty(Form.Review.Text) ? BillState.未复核 : BillState.复核);
            FloatingControlImplement.CreatePopupVoucherTally(Form, string.IsNullOrEmpty(Form.Accounting.Text) ? BillState.未复核 : BillState.记账);
        }

        /// <summary>After the grid is bound: the footer of the selected row.</summary>
        private void SetGridValue(object grid)
        {
            doSelectionChanged(grid, EventArgs.Empty);
        }

        /// <summary>After the grid is bound: the debit and credit totals.</summary>
        private void SetSumOfGrid()
        {
            DoGridSummaryChanged(Form.Grid, EventArgs.Empty);
        }

        /// <summary>重新计算底部统计基信息: the totals under the grid.</summary>
        private void CalBotton(object grid)
        {
            DoGridSummaryChanged(grid, EventArgs.Empty);
        }

        /// <summary>A cell edited outside binding marks the voucher modified (closing then asks).</summary>
        private void doChanges()
        {
            if (!_ifBinding)
                _modified = true;
        }

        #endregion

        #region 表格

        /// <summary>The selected row's original amount, rate, amount and accounting items shown under the grid.</summary>
        public void doSelectionChanged(object sender, EventArgs e)
        {
            IHashObject row = Form.Grid.SelectedRowData ?? new HashObject();
            Form.Original.Text = row.GetValue<string>("balanceprice", "");
            Form.exchangerate.Text = row.GetValue<string>("rate", "");
            Form.Standard.Text = row.GetValue<string>("lendprice", row.GetValue<string>("loanprice", ""));
            Form.AidFoot.Text = row.GetValue<string>("assist", "");
        }

        /// <summary>Enter in the grid's summary column looks the typed summary up as the header's comment does (SearchExpOrCom, "EXP").</summary>
        public void doExpEnterPress(object sender, SelectorEnterPressEventArgs e)
        {
            SelectorEdit editbase = e.Edit;
            string text = editbase.Text;
            if ((editbase.Text != "" && !editbase.IsTextChanged) || text == "")
            {
                e.Cancel = true;
                return;
            }
            IList re = Service.SearchExpOrCom(text, "EXP");
            if (Convert.ToInt32(re[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            if (Convert.ToInt32(re[0]) == 1)
            {
                editbase.Value = re[2].ToString();
                editbase.Text = re[2].ToString();
                e.Cancel = true;
            }
        }

        public void DoSelectedChange(object sender, ColumnChangeEventArgs e)
        {
            // Clearing the accounting items' cell drops the row's items, as in the template page.
            if (e.Value != null && !string.IsNullOrEmpty(e.Value.ToString()))
                return;
            IHashObject rowdata = e.RowData as IHashObject;
            rowdata["assistitem"] = null;
        }

        /// <summary>Another currency: the row takes that currency's rate, basis and sysrow (GetAccountRateAndSysrow) and its original amount anew.</summary>
        public void getAccountRateAndSysrow(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || e.Value == null || e.Value.ToString() == "")
                return;
            Service.GetAccountRateAndSysrow(e.Value.ToString(), delegate(IHashObject currency)
            {
                row["mcid"] = e.Value;
                row["rate"] = currency["rate"];
                row["basistype"] = currency["basistype"];
                row["sysrow"] = currency["sysrow"];
                SetBalancePrice(row, row.GetValue<object>("lendprice", null) ?? row.GetValue<object>("loanprice", null));
                Form.Grid.ModifyRowData(e.RowIndex, row, true);
            });
        }

        /// <summary>Double-click on the original amount: the original/standard amount page (BalancePriceSelect) of the row; its amounts go back to the row.</summary>
        public void doBalanceprice(object sender, EventArgs e)
        {
            if (Form.Grid.IsReadOnly) return;
            int rowIndex = Form.Grid.SelectedRowIndex;
            IHashObject row = GetRowData(rowIndex);
            if (ContainsValue(row)) return;
            BalancePriceSelectAction action = CarpaClient.Plug.ObjectFactory.Create<BalancePriceSelectAction>(typeof(BalancePriceSelectAction));
            action.PageParams["rowdata"] = row;
            action.PageParams["exchangerate"] = row.GetValue<decimal>("rate", 1);
            action.Form.Ok += delegate(object o, System.ComponentModel.CancelEventArgs ce)
            {
                row["balanceprice"] = action.Form.original.Value;
                string field = row.GetValue<int>("fdc", 1) == 1 ? "lendprice" : "loanprice";
                row[field] = action.Form.standard.Value;
                row[ChangeValue(field)] = null;
                Form.Grid.ModifyRowData(rowIndex, row, true);
            };
            action.ExecuteModal();
        }

        /// <summary>The original amount changed: the amount of the side in use follows it at the row's rate.</summary>
        public void doBpriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || e.Value == null || e.Value.ToString() == "") return;
            rateUse.Rate = row.GetValue<decimal>("rate", 1);
            rateUse.Money = Convert.ToDecimal(e.Value);
            rateUse.IntType = row.GetValue<int>("basistype", 0);
            string field = string.IsNullOrEmpty(row.GetValue<string>("loanprice", "")) ? "lendprice" : "loanprice";
            row[field] = CarpaClient.Math.roundTo(rateUse.GetStandardMoney(), 2);
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>A debit or credit amount changed: the original amount follows it at the row's rate.</summary>
        public void DopriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null || isKeyPress) return;
            SetBalancePrice(row, e.Value);
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>As SpecialtyUIVoucherBill.sumbalanceprice: the original amount of an amount at the row's rate and basis, to 2 places.</summary>
        private void SetBalancePrice(IHashObject row, object amount)
        {
            if (amount == null || string.IsNullOrEmpty(amount.ToString()))
                return;
            rateUse.Rate = row.GetValue<decimal>("rate", 1);
            rateUse.Money = Convert.ToDecimal(amount);
            rateUse.IntType = row.GetValue<int>("basistype", 0);
            row["balanceprice"] = CarpaClient.Math.roundTo(rateUse.GetOriginalMoney(), 2);
        }

        /// <summary>No settlement type: the settlement number and date, which need one (IsBalanceNum), are cleared.</summary>
        public void doBalanceTypeChange(object sender, ColumnChangeEventArgs e)
        {
            if (e.Value != null && e.Value.ToString() != "" && e.Value.ToString() != "0")
                return;
            IHashObject row = e.RowData as IHashObject;
            row["balancenum"] = "";
            row["balancetime"] = "";
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>
        /// 复制模板后重新计算: every row of an invoked template gets its original amount from its
        /// amount again.
        /// </summary>
        private void InvokerTempCaculateBalancePrice()
        {
            IList rows = Form.Grid.SaveData();
            for (int i = 0; i < rows.Count; i++)
            {
                IHashObject row = rows[i] as IHashObject;
                if (row == null || row.Count == 0) continue;
                SetBalancePrice(row, row.GetValue<object>("lendprice", null) ?? row.GetValue<object>("loanprice", null));
                Form.Grid.ModifyRowData(i, row, true);
            }
        }

        /// <summary>
        /// The explain of a new row comes from the row above when the config says so (isinherit),
        /// as in the template page.
        /// </summary>
        private void InheritRowValue(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField != "explain")
                return;
            if (e.RowIndex <= 0 || GetConfig.GetValue<int>("isinherit") != 1)
                return;
            IHashObject row = e.RowData as IHashObject ?? new HashObject();
            if (row.ContainsKey("explain") && !string.IsNullOrEmpty(row.GetValue<string>("explain", "")))
                return;
            IHashObject prevObject = GetRowData(e.RowIndex - 1);
            if (prevObject == null || !prevObject.ContainsKey("explain"))
                return;
            if (ContainsValue(row) && string.IsNullOrEmpty(prevObject.GetValue<string>("explain")))
            {
                Form.Grid.ClearSelectedRowData();
            }
            else
            {
                row["explain"] = prevObject["explain"];
                Form.Grid.ModifyRowData(e.RowIndex, row, true);
            }
        }

        /// <summary>
        /// Space in an amount cell moves the amount to the other side (the template page's
        /// ChangeMoney).
        /// </summary>
        private void ChangeMoney(object sender, ColumnKeyPressEventArgs e)
        {
            IHashObject row = Form.Grid.GetRowData(e.RowIndex) ?? new HashObject();
            if (row.Count <= 0)
                return;
            string datafiled = (sender as NumberColumn).DataField;
            row[datafiled] = e.Value.Equals("") ? GetOtherSide(row, datafiled) : null;
            SetMoneyField(e.RowIndex, ChangeValue(datafiled));
            row[GetMoneyField(e.RowIndex)] = e.Value.Equals("") ? null : e.Value;
            LendTotal = GetLendOrLoanTotalSummaryValue(sender, e, "lendprice");
            LoanTotal = GetLendOrLoanTotalSummaryValue(sender, e, "loanprice");
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
            Form.Grid.FocusSelectedRowColumn(ChangeValue(datafiled));
        }

        /// <summary>"=" in an amount cell fills it with the difference of the totals (the template page's ChangeEquals).</summary>
        private void ChangeEquals(object sender, ColumnKeyPressEventArgs e)
        {
            IHashObject row = Form.Grid.GetRowData(e.RowIndex) ?? new HashObject();
            if (row.Count <= 0)
                return;
            string datafiled = (sender as NumberColumn).DataField;
            LendTotal = GetLendOrLoanTotalSummaryValue(sender, e, "lendprice");
            LoanTotal = GetLendOrLoanTotalSummaryValue(sender, e, "loanprice");
            if (datafiled.Equals("lendprice"))
                row[datafiled] = LoanTotal - LendTotal;
            else
                row[datafiled] = LendTotal - LoanTotal;
            Form.Grid.ModifyRowData(e.RowIndex, row, true);
        }

        private object GetOtherSide(IHashObject row, string datafiled)
        {
            if (!row.ContainsKey(ChangeValue(datafiled)))
                return null;
            return row[ChangeValue(datafiled)];
        }

        private void SetMoneyField(int index, string field)
        {
            if (CurrMoneyField == null)
                CurrMoneyField = new Dictionary<int, string>();
            CurrMoneyField[index] = field;
        }

        private string ChangeValue(string datafiled)
        {
            return datafiled.Equals("lendprice") ? "loanprice" : "lendprice";
        }

        private string GetMoneyField(int index)
        {
            return CurrMoneyField[index];
        }

        /// <summary>The total of one side without the edited row's own value in the edited column.</summary>
        private decimal GetLendOrLoanTotalSummaryValue(object sender, ColumnKeyPressEventArgs e, string filedName)
        {
            IHashObject row = Form.Grid.GetRowData(e.RowIndex) ?? new HashObject();
            if (row.Count <= 0)
                return 0;
            XWGrid grid = (XWGrid)(sender as NumberColumn).OwningGrid;
            string datafiled = (sender as NumberColumn).DataField;
            if (datafiled.Equals(filedName) && row.ContainsKey(filedName))
                return (grid.FindColumn(filedName).SummaryValue ?? 0) - Convert.ToDecimal(row[filedName]);
            return grid.FindColumn(filedName).SummaryValue ?? 0;
        }

        /// <summary>
        /// 金额找平 (MakePriceLevel, beside the save buttons): the selected line takes the amount
        /// that balances the voucher, on the side it uses (debit when it holds none), as "=" does
        /// in a cell (ChangeEquals).
        /// </summary>
        public void doMakePriceLevel(object sender, EventArgs e)
        {
            int index = Form.Grid.SelectedRowIndex;
            IHashObject row = GetRowData(index);
            if (Form.Grid.IsReadOnly || ContainsValue(row))
                return;
            string field = string.IsNullOrEmpty(row.GetValue<string>("loanprice", "")) ? "lendprice" : "loanprice";
            decimal lend = (Form.Grid.FindColumn("lendprice").SummaryValue ?? 0) - row.GetValue<decimal>("lendprice", 0);
            decimal loan = (Form.Grid.FindColumn("loanprice").SummaryValue ?? 0) - row.GetValue<decimal>("loanprice", 0);
            row[field] = field == "lendprice" ? loan - lend : lend - loan;
            SetBalancePrice(row, row[field]);
            Form.Grid.ModifyRowData(index, row, true);
        }

        #endregion

        #region 打印

        /// <summary>The voucher's details as the report's list.</summary>
        public void DoIniDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            IHashObjectList list = new HashObjectList();
            foreach (IHashObject row in Form.Grid.SaveData())
            {
                if (row != null && row.Count > 0)
                    list.Add(row);
            }
            e.List = list;
        }

        /// <summary>The voucher's header as the report's master data.</summary>
        public void DoGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.Data = Form.SaveData(false, true);
        }

        /// <summary>The voucher report's style "保存科目名称", as the voucher print page registers it.</summary>
        public void DoInitReportStyle(object sender, ReportInitStyleEventArgs e)
        {
            string[] names = { "保存科目名称" };
            foreach (string defname in names)
            {
                if (e.GetStyleIndex(defname) > 0)
                    continue;
                if (e.AppendStyle(defname) == -1)
                    continue;
                e.SetStyleIndex(defname);
            }
        }

        #endregion

        #region 凭证命令

        /// <summary>标错: the mark page; its text goes with the voucher (btnMarkError_Click).</summary>
        public void doMarkError(object sender, EventArgs e)
        {
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(VoucherMakeErrorAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object o, System.ComponentModel.CancelEventArgs ce)
            {
                btnMarkError_Click(action);
            };
        }

        /// <summary>删除, 审核, 反审核: the voucher's id to the command of that name; the page shows the voucher again.</summary>
        public void doDelete(object sender, EventArgs e)
        {
            Service.doDeleted(CommandBillId, doCommandResults);
        }

        public void doAudited(object sender, EventArgs e)
        {
            Service.doAudited(CommandBillId, doCommandResults);
        }

        public void doReAduited(object sender, EventArgs e)
        {
            Service.doReAudited(CommandBillId, doCommandResults);
        }

        private void doCommandResults(IHashObject result)
        {
            if (result["type"].ToString() == "ok")
            {
                GetParamsForSimpleConditions();
                this.Form.Refresh();
            }
            else if (result["type"].ToString() == "error")
            {
                MessageBox.Show(result["message"].ToString());
            }
        }

        /// <summary>作废 of this voucher (the query page's doCanceledMethod for one voucher).</summary>
        private void doCanceledMethod()
        {
            ((WebServiceProxy)this.Service).ShowWaiting(this.Form, "请稍候...");
            Service.doCanceled(CommandBillId, doVoidResults);
        }

        /// <summary>查看原单: the business bills the voucher was made from (the query page's doSelSource).</summary>
        public void doSource(object sender, EventArgs e)
        {
            string billid = CommandBillId;
            Service.GetGoodsBillID(billid, Convert.ToInt32(Form.IsCommission.Value ?? 0), result =>
            {
                UIUtils.CheckError(result == null || !(result.Count > 0), "没有对应的原单，请确认！");
                PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(AcGoodsBillVoucherBillListAction));
                action.PageParams["vouchertype"] = Form.VoucherType.Value;
                action.PageParams["iscommission"] = Form.IsCommission.Value;
                action.PageParams["billnumberid"] = billid;
                action.Form.Width = 600;
                action.Form.Height = 400;
                action.ExecuteModal();
            });
        }

        /// <summary>修改: the voucher again, editable, with the page parameters the query page's doEdit opens it with.</summary>
        public void doModify(object sender, EventArgs e)
        {
            PageParams["billnumberid"] = CommandBillId;
            PageParams["showsourcebill"] = 0;
            PageParams["isquerymodify"] = 1;
            PageParams["edit"] = 1;
            Form.Refresh();
        }

        /// <summary>
        /// 引出模板 (LIMIT_ACCOUNT_COMMONTEMPLATES_ELICIT): the common-template page with this
        /// voucher's lines; a template opened by reference keeps the accounts without the amounts.
        /// </summary>
        public void doRefrenceTemp(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            Ac_VoucherCommonlyBillAction action = CarpaClient.Plug.ObjectFactory.Create<Ac_VoucherCommonlyBillAction>(typeof(Ac_VoucherCommonlyBillAction));
            action.PageParams["actiontype"] = "refrence";
            action.ExecuteMDI();
            action.Form.DataSource = data;
        }

        /// <summary>现金流量: the voucher's cash-flow page (the query page's doEditCashMoney for this voucher).</summary>
        public void doCashMoney(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_CASHMONEY_MODIFY, "您目前没有修改流量的权限！\n\n请确认后重试！");
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CashMoneyAction));
            action.PageParams["billnumberid"] = CommandBillId;
            action.PageParams["isreadonly"] = Form.Grid.IsReadOnly;
            action.PageParams["showsave"] = true;
            action.ExecuteModal();
        }

        /// <summary>上张/下张: the voucher before or after this one (GetLastNextVch, as HHVoucher pages).</summary>
        public void doLeft(object sender, EventArgs e)
        {
            int result = GetLastNextVch(1);
            UIUtils.CheckError(result == 0, "当前类型凭证已到最前，不能进行上张翻阅。");
            ShowVoucher(result);
        }

        public void doRight(object sender, EventArgs e)
        {
            int result = GetLastNextVch(0);
            UIUtils.CheckError(result == 0, "当前类型凭证已到最后，不能进行下张翻阅。");
            ShowVoucher(result);
        }

        private int GetLastNextVch(int mode)
        {
            IHashObject pm = new HashObject();
            pm["vouchertype"] = Form.VoucherType.Value;
            // An unsaved voucher (-1) pages from above every saved one, as HHVoucher's does.
            pm["vchcode"] = CommandBillId == "-1" ? "99999999" : CommandBillId;
            pm["mode"] = mode;
            pm["operid"] = UserInfo.UserID;
            pm["number"] = "";
            return Service.GetLastNextVch(pm);
        }

        private void ShowVoucher(int billnumberid)
        {
            PageParams["billnumberid"] = billnumberid;
            PageParams["showsourcebill"] = 1;
            Form.Refresh();
        }

        #endregion

        #region 保存

        /// <summary>The save's log (sqllog) with the bill as sent (and the page asked for after it), to the service.</summary>
        private void OperatingLog(string sqllog, IHashObject bill, IHashObject refreshbill = null)
        {
            Service.OperatingLog(sqllog, bill, refreshbill, delegate { });
        }

        /// <summary>
        /// The reply of a save: a taken flow number, or the saved voucher's id; a voucher being
        /// edited or reversed closes, a new one gives way to the next (as the template page).
        /// </summary>
        private void ShowMessage(IHashObject re)
        {
            if (re == null || re.Count == 0) MessageBox.Show("保存失败！");
            else if (re.ContainsKey("repeat")) MessageBox.ConfirmOk("已存在流水号为" + re["vgidname"] + "-[" + re["flowno"] + "]的凭证，不能保存！[确定]则将由系统自动修改本凭证流水号，[取消]则需要由您自行修改本凭证流水号！", () => { });
            else MessageBox.Show("凭证保存成功", () =>
            {
                _modified = false;
                Form.BillNumberId.Value = re["billnumberid"];
                PageParams["billnumberid"] = re["billnumberid"];
                if (PageParams.ContainsKey("edit") || PageParams.ContainsKey("doredword"))
                    Form.Close(true);
                else
                    DoVoucherBillAdd(this, EventArgs.Empty);
            });
        }

        /// <summary>The reply of save-and-new: the server sends the new voucher, which the page shows.</summary>
        private void ShowRefreshMessage(IHashObject re)
        {
            if (re == null || re.Count == 0) MessageBox.Show("保存失败！");
            else if (re.ContainsKey("repeat")) MessageBox.ConfirmOk("已存在流水号为" + re["vgidname"] + "-[" + re["flowno"] + "]的凭证，不能保存！[确定]则将由系统自动修改本凭证流水号，[取消]则需要由您自行修改本凭证流水号！", () => { });
            else MessageBox.Show("凭证保存成功", () =>
            {
                _modified = false;
                _ifBinding = true;
                Form.DataSource = re;
                PageParams.Remove("isquerymodify");
                _refreshUI(true, true);
                _ifBinding = false;
                ClientBillUtils.ClearPrintCountControl(Form);
                FloatingControlImplement.ClearAllPopup(Form);
            });
        }

        /// <summary>A save from a button tells the page's DoSave listeners.</summary>
        private void EventBtNewHandler(EventArgs e)
        {
            EventHandler handler = DoSave;
            if (handler != null)
                handler(this, e);
        }

        #endregion
    }
}
