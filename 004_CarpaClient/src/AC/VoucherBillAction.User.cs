/*
 * Runs the voucher entry page: it starts new vouchers, validates the header and every detail row,
 * saves through the server proxy and handles the auxiliary-accounting selector and grid keys.
 * Saving goes through a chain of steps: the button handler collects the form data, CheckData
 * validates it, then one prompt covers currency conversion mismatches and another covers zero
 * original amounts, and only then does the final save call the service. The shared field
 * isEqualsPrice is reset by the handlers and can only be lowered by CheckDetail. rateUse is loaded
 * with rate, money and basis type before each conversion call. The refresh variants also send the
 * voucher word and branch so the server can return a fresh voucher.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    using Galbenia.Windows.Common;
    using CommonAttribute;
    using CarpaClient.Vch;
    using Carpa.Net;
    using CarpaClient.Controls;


    /// <summary>
    /// 凭证录入
    /// </summary>
    public partial class VoucherBillAction : PageAction<VoucherBillForm, CarpaServer.AC.Proxy.VoucherBillServiceProxy>, IVoucherService, IGoodsService
    {
        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoVoucherBillAdd(object sender, EventArgs e)
        {
            // Only the voucher word and the branch are carried over to the new voucher, so the
            // next voucher keeps the user's current choices.
            IHashObject data = new HashObject()
            {
                {"vgid", Form.VGId.Value},
                {"stypeid", Form.Subsite.Value},
                {"sfullname", Form.Subsite.Text}
            };
            var bill = new Carpa.Collections.HashObject();
            if (_modified)
            {
                // The refresh runs from this prompt's callback, and the callback does not look at
                // the chosen button.
                MessageBox.Ask("当前凭证已修改或是尚未保存，是否要保存当前凭证？", new string[] { "是", "否", "取消" }, true, result =>
                {
                    Service.Refresh(data, re1 =>
                    {
                        // _ifBinding stays true while the new data source is bound and _refreshUI
                        // runs, and it is cleared only after both finish. The isquerymodify page
                        // parameter is removed so the fresh voucher no longer carries it.
                        assistitemLimitFlag = false;
                        _ifBinding = true;
                        Form.DataSource = re1;
                        PageParams.Remove("isquerymodify");
                        _refreshUI(true, true);
                        _ifBinding = false;
                        ClientBillUtils.ClearPrintCountControl(Form);
                        FloatingControlImplement.ClearAllPopup(Form);
                    });
                });
            }
            else Service.Refresh(data, re1 =>
            {
                assistitemLimitFlag = false;
                _ifBinding = true;
                Form.DataSource = re1;
                PageParams.Remove("isquerymodify");
                _refreshUI(true, true);
                _ifBinding = false;
                ClientBillUtils.ClearPrintCountControl(Form);
                FloatingControlImplement.ClearAllPopup(Form);
            });
        }

        /// <summary>
        /// Saves, then asks the server for a refreshed voucher. A null reply means failure. A reply
        /// with a "repeat" key means the flow number is already taken, and its "flowno" value is
        /// shown. Both the duplicate path and the success path reset the grid's column widths to
        /// 110 when the message closes.
        /// </summary>
        public void doBillAddSave(IHashObject bill, IHashObject data)
        {
            Service.SaveRefresh(bill, data, re =>
            {
                if (re == null) MessageBox.Show("保存失败！");
                else if (re.ContainsKey("repeat")) MessageBox.ConfirmOk("已存在流水号为[" + re["flowno"] + "]的凭证，不能保存！[确定]则将由系统自动修改本凭证流水号，[取消]则需要由您自行修改本凭证流水号！", () =>
                {
                    new ClearCacheAction().ModifyColumnWidth(Form, 110);
                });
                else MessageBox.Show("凭证保存成功", () =>
                {
                    new ClearCacheAction().ModifyColumnWidth(Form, 110);
                });
            });
        }

        /// <summary>
        /// 录入凭证弹填充框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            // Runs before the grid moves to another row. It keeps the selection on the current row
            // when that row's original amount and debit/credit amount do not convert into each
            // other at the row's rate.
            var grid = sender as DataGrid;
            if (grid.IsReadOnly) return;
            int beforeIndex = grid.SelectedRowIndex;
            var lastRowData = grid.SelectedRowData;
            if (lastRowData == null) return;
            IHashObject rb = grid.SelectedRowData;
            //如果余额、借方金额和贷方金额都为空，则不执行后继流程
            if (string.IsNullOrEmpty(rb.GetValue<string>("balanceprice")) && string.IsNullOrEmpty(rb.GetValue<string>("lendprice")) && string.IsNullOrEmpty(rb.GetValue<string>("loanprice")))
                return;
            decimal balanceValue = rb.GetValue("balanceprice", 0.00m); //余额
            // The debit amount is read first. When the row has no lendprice, the loanprice value
            // is used instead.
            decimal lendValue = rb.GetValue("lendprice", rb.GetValue("loanprice", 0.00m));//借方金额
            decimal rateValue = rb.GetValue("rate", 1.00m); //汇率
            int basisType = rb.GetValue("basistype", 0); //基准汇率类型
            //检查余额和借方或贷方金额是否能正确换算
            bool isCheck = basisType == 0 ?
                GetDecimalDigits(balanceValue * rateValue, 2) == GetDecimalDigits(lendValue, 2) || GetDecimalDigits(lendValue / rateValue, 2) == GetDecimalDigits(balanceValue, 2) :
                GetDecimalDigits(balanceValue / rateValue, 2) == GetDecimalDigits(lendValue, 2) || GetDecimalDigits(lendValue * rateValue, 2) == GetDecimalDigits(balanceValue, 2);
            if (isCheck) return;
            // With no focused control, a new FXGrid stands in and fails the exact-type test, so
            // the row change goes ahead. Only a control whose runtime type is exactly XWGrid
            // blocks it.
            IControl focusControl = (IControl)(Form.FocusedControl ?? new FXGrid());
            if (focusControl.GetType() != typeof(XWGrid))
                return;
            beforeIndex = Form.Grid.SelectedRowIndex;
            // The handler is detached before the index is restored, so setting SelectedRowIndex in
            // the deferred call does not run this check again.
            grid.SelectionBeforeChanged -= doSelectionBeforeChanged;
            // The restore is posted to the dispatcher so it runs after the pending selection
            // change, putting the selection back on the row that failed.
            Form.Dispatcher.BeginInvoke(() =>
            {
                grid.SelectedRowIndex = beforeIndex;
                //重新计算底部统计基信息
                CalBotton(grid);
                _ifBinding = false;
            });
        }

        /// <summary>
        /// 检查表单信息是否完整(表头)
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private bool CheckHead(IHashObject bill)
        {
            // ContainsValue returns true when the key is missing or its value is empty, so each
            // test fires on a missing field. The first failing field shows its alert and returns
            // the result of CursorControl.CheckControl on the matching control.
            if (UIUtils.CheckAlert(ContainsValue(bill, "vgid"), "请选择凭证字!"))
                return CursorControl.CheckControl(Form.VGId);
            if (UIUtils.CheckAlert(ContainsValue(bill, "flowno"), "凭证号不能为空!"))
                return CursorControl.CheckControl(Form.FlowNo);
            if (UIUtils.CheckAlert(ContainsValue(bill, "stypeid"), "请选择分支机构!"))
                return CursorControl.CheckControl(Form.Subsite);
            if (UIUtils.CheckAlert(!Service.CheckStypeIsStop(Form.Subsite.Value.ToString()), "该分支机构已经被停用，请重新选择!"))
                return CursorControl.CheckControl(Form.Subsite);
            // An empty detail list puts focus on the account code of the first grid row.
            var billbody = ((IDictionary<string, object>)bill)["details"] as System.Collections.IList;
            if (UIUtils.CheckAlert(billbody.Count == 0, "没有填写明细！"))
            {
                Form.Grid.Focus();
                Form.Grid.SelectedRowIndex = 0;
                Form.Grid.FocusSelectedRowColumn("usercode");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 检查表单信息是否完整(表体)
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        private bool CheckDetail(IHashObject bill)
        {
            // Checks rows in grid order and stops at the first failing rule. i gives the one-based
            // row number in the message and the row index to focus.
            var details = ((IDictionary<string, object>)bill)["details"] as System.Collections.IList;

            int i = 0; string strMsg = "单据明细第{0}行没有填写{1}!";
            foreach (IHashObject detail in details)
            {
                // isEqualsPrice is only recomputed while it is still true, so one mismatched row
                // keeps it false for the rest of this pass.
                if (isEqualsPrice) isEqualsPrice = BalancePriceEquals(detail);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.GetValue("usercode", "")), string.Format(strMsg, i + 1, "科目编号"))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, i);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.GetValue("fullname", "")), string.Format(strMsg, i + 1, "科目名称"))) return CursorControl.FocusColumn(Form.Grid, "fullname", i);
                // When SysData.Acsummary is set, every row needs a summary. When it is not set,
                // only the first row does.
                if (UIUtils.CheckAlert(SysData.Acsummary && detail.GetValue("explain", "") == "", string.Format(strMsg, i + 1, "摘要"))) return CursorControl.FocusColumn(Form.Grid, "explain", i);
                if (UIUtils.CheckAlert(i == 0 && !SysData.Acsummary && detail.GetValue("explain", "") == "", string.Format(strMsg, i + 1, "摘要"))) return CursorControl.FocusColumn(Form.Grid, "explain", i);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.GetValue("rate", "")) || string.IsNullOrEmpty(detail.GetValue<string>("moneytype")), string.Format(strMsg, i + 1, "币种"))) return CursorControl.FocusColumn(Form.Grid, "moneytype", i);
                // An empty original amount moves focus to lendprice when that cell is empty, and
                // to loanprice otherwise.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(detail.GetValue("balanceprice", "")), string.Format(strMsg, i + 1, "原币金额"))) return CursorControl.FocusColumn(Form.Grid, GetPriceIsNotEmptyColumn(i), i);
                if (UIUtils.CheckAlert(GetRowTotalMoney(detail), string.Format(strMsg, i + 1, "借方或贷方的金额"))) return CursorControl.FocusColumn(Form.Grid, "", i);
                // Without foreign currency enabled, the original amount must equal the debit
                // amount, or the credit amount when the debit is zero.
                if (UIUtils.CheckAlert(!SysData.IsForeignCurrency && detail.GetValue("balanceprice", 0.00m) != (detail.GetValue("lendprice", 0.00m) == 0.00m ? detail.GetValue("loanprice", 0.00m) : detail.GetValue("lendprice", 0.00m)), "单据中有原币金额与本位币（借方金额或贷方金额）不等的分录，由于系统没有启用外币，所以不能保存凭证，请检查修改后重试！"))
                    return CursorControl.FocusColumn(Form.Grid, "balanceprice", i);
                // This tests the whole list, not the current row, so a one-row voucher fails here
                // as soon as its first row passes the field checks.
                if (UIUtils.CheckAlert(IsTwoInfo(details), "至少需要两条分录信息才能保存！")) return CursorControl.CheckControl(Form.Grid);
                i++;
            }
            return true;
        }

        /// <summary>
        /// Returns "lendprice" when that cell of grid row i is empty, and "loanprice" otherwise.
        /// </summary>
        private string GetPriceIsNotEmptyColumn(int i)
        {
            var row = Form.Grid.GetRowData(i);
            string column = string.IsNullOrEmpty(row.GetValue<string>("lendprice")) ? "lendprice" : "loanprice";
            return column;
        }

        //验证原币金额和本位币金额是否一致
        private bool BalancePriceEquals(IHashObject row)
        {
            // Rows whose mcid is anything other than "0" pass without a check. A missing or null
            // mcid counts as "0".
            if (!(row.GetValue<string>("mcid", "0") ?? "0").Equals("0")) return true;
            rateUse.Rate = row.GetValue<decimal?>("rate", 1.0m);
            rateUse.Money = row.GetValue<decimal?>("balanceprice", 0.0m);
            // Basis type 1 stays 1, and every other value becomes 0 before the standard amount is
            // computed.
            rateUse.IntType = row.GetValue<int>("basistype", 0) == 1 ? 1 : 0;
            decimal calBalanceprice = Math.roundTo(rateUse.GetStandardMoney(), 2);
            decimal LoanOrLendMoney = 0.0m;
            // The computed amount, rounded to two places, is compared with the debit amount, or
            // with the credit amount when the debit is zero or missing.
            if ((row.GetValue<decimal?>("lendprice") ?? 0.0m) == 0.0m) LoanOrLendMoney = row.GetValue<decimal>("loanprice");
            else LoanOrLendMoney = row.GetValue<decimal>("lendprice");
            if (calBalanceprice != LoanOrLendMoney) return false;
            return true;
        }

        /// <summary>
        /// 检查录入的凭证是否正确完整
        /// </summary>
        /// <returns></returns>
        private bool CheckData(IHashObject bill)
        {
            // The detail rows are checked only after the header passes.
            return CheckHead(bill) && CheckDetail(bill);
        }

        /// <summary>
        /// 检查凭证体(金额不能为0)
        /// </summary>
        /// <param name="bill"></param>
        private int CheckBalancePriceIsZero(IHashObject bill)
        {
            // Returns the index of the first row whose original amount rounds to zero, or -1 if
            // there is none. A missing balanceprice counts as zero.
            var details = ((IDictionary<string, object>)bill)["details"] as System.Collections.IList;
            int i = 0;
            foreach (IHashObject detail in details)
            {
                if (GetDecimalDigits(detail.GetValue("balanceprice", 0.00m), 2) == 0.00m)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }


        /// <summary>
        /// 获取当行单据借方或贷方的金额
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool GetRowTotalMoney(IHashObject row)
        {
            // Returns true, meaning the row has no amount, when either key is missing or when both
            // debit and credit are zero.
            if (!row.ContainsKey("lendprice") || !row.ContainsKey("loanprice")) return true;
            return row.GetValue("lendprice", 0.00m) == 0.00m && row.GetValue("loanprice", 0.00m) == 0.00m;
        }

        /// <summary>
        /// 检查是否至少两条分录信息
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsTwoInfo(System.Collections.IList row)
        {
            return row.Count < 2;
        }


        /// <summary>
        /// Returns true when the key is missing, or when its value is null or converts to an empty
        /// string.
        /// </summary>
        private bool ContainsValue(IHashObject bill, string key)
        {
            if (!bill.ContainsKey(key)) return true;
            if (string.IsNullOrEmpty((bill[key] ?? "").ToString())) return true;
            return false;

        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            // CheckError stops the save when the form reports no accounting period.
            UIUtils.CheckError(Form.HasPeriod.Value.ToString() == "0", "当前期间不存在，请确认后重试！");
            var bill = Form.SaveData(false, true);
            bill["lendtotal"] = Form.lendtotal.Text;
            bill["loantotal"] = Form.loantotal.Text;
            // isEqualsPrice is reset before validation because CheckDetail can only lower it.
            isEqualsPrice = true;
            if (!CheckData(bill)) return;
            if (!isEqualsPrice)
            {
                // After a conversion mismatch the save goes on from this callback, and the answer
                // is not checked.
                MessageBox.Ask("原币金额与借贷金额的换算不正确，是否继续？", new string[] { "是", "否" }, true, r =>
                {
                    EventDoSavedata(bill, e);
                });
            }
            else
            {
                EventDoSavedata(bill, e);
            }
            
        }

        private void EventDoSavedata(IHashObject bill, EventArgs e)
        {
            // Only the first zero-amount row index is used here, and only to decide whether to
            // show the confirmation.
            int rowindex = CheckBalancePriceIsZero(bill);
            if (rowindex >= 0)
            {
                MessageBox.Confirm("单据明细中有原币金额为0科目，是否继续保存?", msg =>
                {
                    doSave(bill, e);
                });
            }
            else
            {
                doSave(bill, e);
            }
        }

        /// <summary>
        /// 临时保存
        /// </summary>
        /// <param name="bill"></param>
        public void doSaveTemp(IHashObject bill, EventArgs e)
        {
            // Saves once, then on reply runs the full doSave, which sets checkdeficit and calls
            // Service.Save again.
            Service.Save(bill, re =>
            {
                doSave(bill, e);
            });
        }

        /// <summary>
        /// 保存(调用远程服务成功后回调对应的委托方法)
        /// </summary>
        /// <param name="bill"></param>
        public void doSave(IHashObject bill, EventArgs e)
        {
            IHashObject oldbill;
            // checkdeficit is 1 or 2 when red-ink reversal is enabled, depending on
            // FinanceIsRedSaveType being 0, and 0 otherwise.
            if (SysData.FinanceIsRed == 1)//若启用红字冲销
                bill["checkdeficit"] = SysData.FinanceIsRedSaveType == 0 ? 1 : 2;
            else bill["checkdeficit"] = 0;//不启用红字冲销
            // The copy is taken before the service call, so the operation log gets the bill as it
            // was sent.
            oldbill = bill.Clone();
            Service.Save(bill, re =>
            {
                if (re!=null && re.ContainsKey("sqllog") && oldbill != null) OperatingLog(re["sqllog"].ToString(), oldbill);
                ShowMessage(re);
                new ClearCacheAction().ModifyColumnWidth(Form, 110);//保存成功后调用方法，用于修改在新建凭证录入（点击保存）框后选择辅助客户资金流量带过来的样式
                // A null EventArgs ends the flow after the message. Otherwise EventBtNewHandler
                // receives the arguments from the original button event.
                if (e == null)
                    return;
                else
                {
                    EventBtNewHandler(e);
                }
            });
        }

        /// <summary>
        /// 保存并刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSaveRefresh(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.HasPeriod.Value.ToString() == "0", "当前期间不存在，请确认后重试！");
            // The voucher word and branch go with the save so the server can return the next
            // voucher for the same settings.
            var data = new HashObject()
            {
                {"vgid", Form.VGId.Value},
                {"stypeid", Form.Subsite.Value},
                {"sfullname", Form.Subsite.Text}
            };

            var bill = Form.SaveData(false, true);
            bill["lendtotal"] = Form.lendtotal.Text;
            bill["loantotal"] = Form.loantotal.Text;
            isEqualsPrice = true;
            if (!CheckData(bill)) return;
            if (!isEqualsPrice)
            {
                MessageBox.Ask("原币金额与借贷金额的换算不正确，是否继续？", new string[] { "是", "否" }, true, result =>
                {
                    doEventRefreshSave(bill, data);
                });
            }
            else
            {
                doEventRefreshSave(bill, data);
            }
        }

        /// <summary>
        /// Same zero-amount confirmation as EventDoSavedata, but it continues into the
        /// save-and-refresh path.
        /// </summary>
        private void doEventRefreshSave(IHashObject bill, IHashObject data)
        {
            int rowindex = CheckBalancePriceIsZero(bill);
            if (rowindex >= 0)
            {
                MessageBox.Confirm("单据明细中有原币金额为0科目，是否继续保存?", msg =>
                {
                    doRefreshSave(bill, data);
                });
            }
            else
            {
                doRefreshSave(bill, data);
            }
        }

        /// <summary>
        /// 保存并刷新
        /// </summary>
        /// <param name="bill"></param>
        public void doRefreshSave(IHashObject bill, IHashObject data)
        {
            IHashObject oldbill;
            IHashObject oldbilldata;
            if (SysData.FinanceIsRed == 1)//若启用红字冲销
                bill["checkdeficit"] = SysData.FinanceIsRedSaveType == 0 ? 1 : 2;
            else bill["checkdeficit"] = 0;//不启用红字冲销
            oldbill = bill.Clone();
            // The refresh parameters are copied as well and passed to the log together with the
            // bill snapshot.
            oldbilldata = data.Clone();
            Service.SaveRefresh(bill, data, re =>
            {
                if (re != null && re.ContainsKey("sqllog") && oldbill != null) OperatingLog(re["sqllog"].ToString(), oldbill, oldbilldata);
                ShowRefreshMessage(re);
            });
        }

        /// <summary>
        /// 临时保存并刷新
        /// </summary>
        /// <param name="bill"></param>
        public void doRefreshSaveTemp(IHashObject bill, IHashObject data)
        {
            // A null result shows nothing. A duplicate flow number shows both the voucher word
            // name and the flow number.
            Service.SaveRefresh(bill, data, result =>
            {
                if (result != null)
                {
                    if (result.ContainsKey("repeat")) MessageBox.ConfirmOk("已存在流水号为" + result["vgidname"] + "-[" + result["flowno"] + "]的凭证，不能保存！[确定]则将由系统自动修改本凭证流水号，[取消]则需要由您自行修改本凭证流水号！", () =>
                    {
                        new ClearCacheAction().ModifyColumnWidth(Form, 110);
                    });
                    else MessageBox.Show("凭证保存成功", () =>
                    {
                        new ClearCacheAction().ModifyColumnWidth(Form, 110);
                    });
                }
            });

        }

        /// <summary>
        /// 辅助核算选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoAuxiliaryClick(object sender, SelectorButtonClickEventArgs e)
        {
            // Stops early when IsAssist or the one-argument ContainsValue returns true.
            if (IsAssist()) return;
            int selectindex = Form.Grid.SelectedRowIndex;
            IHashObject rowdata = GetRowData(selectindex);
            if (ContainsValue(rowdata)) return;
            // An empty asslist is created on the row first, so the selector receives the same list
            // object the row keeps.
            if (!rowdata.ContainsKey("asslist")) rowdata["asslist"] = new ArrayList();
            (sender as SelectorColumn).SelectorPage = "~/AC/AuxiliaryAccount.gaml";
            e.Edit.SelectorPage = "~/AC/AuxiliaryAccount.gaml";
            e.Edit.SelectorPageParams["asslist"] = rowdata["asslist"];
            e.Edit.SelectorPageParams["selectindex"] = selectindex;
            e.Edit.SelectorPageParams["typeid"] = rowdata["typeid"];
            e.Edit.SelectorPageParams["assistitem"] = rowdata.GetValue<System.Collections.IList>("assistitem") ?? new HashObjectList();
            e.Edit.SelectorPageParams["billnumberid"] = Form.BillNumberId.Value;
            e.Edit.SelectorPageParams["vbid"] = rowdata.GetValue<int>("id",0);
            // If no Subsite control is found, the Value of a new XWSelectorEdit is sent.
            e.Edit.SelectorPageParams["stypeid"] = (Form.FindControl<XWSelectorEdit>("Subsite") ?? new XWSelectorEdit()).Value;
            e.Edit.SelectorPageParams["qty"] = rowdata.GetValue<string>("qty", "");
            // Debit and credit are added, with missing values read as 0, to give the row total the
            // selector starts from.
            e.Edit.SelectorPageParams["total"] = rowdata.GetValue<decimal>("lendprice", 0) + rowdata.GetValue<decimal>("loanprice", 0);
            e.Edit.SelectorPageParams["isvisiable"] = Service.adjustaccounts(rowdata);
        }

        /// <summary>
        /// 辅助核算返回数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoAuxiliarySelected(object sender, SelectorSelectedEventArgs e)
        {
            int selectindex = Form.Grid.SelectedRowIndex;
            IHashObject rowdata = GetRowData(selectindex);

            // Reads the results from the auxiliary account page's action: the selected items,
            // their display text, quantity and total.
            var page = e.Form.Action as AuxiliaryAccountAction;
            rowdata["assistitem"] = page.ReturnValue;
            rowdata["assist"] = page.auxiliaryStr;
            Form.AidFoot.Text = page.auxiliaryStr;//辅助脚  辅助核算信息
            rowdata["qty"] = page.data.GetValue<string>("qty");// 赋值数量
            rowdata["total"] = page.data.GetValue<string>("total");// 赋值单价
            // A non-empty total goes into the debit column unless the credit column already has a
            // value, and the other side is cleared so only one holds the amount.
            if (rowdata.GetValue<string>("total", "") != "")
            {
                if (string.IsNullOrEmpty(rowdata.GetValue<string>("loanprice", "")))
                {
                    rowdata["lendprice"] = rowdata.GetValue<string>("total", "");
                    rowdata["loanprice"] = null;
                }
                else
                {
                    rowdata["lendprice"] = null;
                    rowdata["loanprice"] = rowdata.GetValue<string>("total", "");
                }

                // The original amount is recomputed from the new total, the row's rate and basis
                // type through rateUse.GetOriginalMoney.
                rateUse.Rate = Convert.ToDecimal(rowdata["rate"]);
                rateUse.Money = Convert.ToDecimal(rowdata.GetValue<string>("total", ""));
                rateUse.IntType = rowdata.GetValue<int>("basistype", 0);
                rowdata["balanceprice"] = rowdata.GetValue<string>("total", "") == "" ? 0.00m : rateUse.GetOriginalMoney();
            }
            // The row is written back to the grid before focus moves.
            Form.Grid.ModifySelectedRowData(rowdata);
            // Focus moves to currency when mcid is 0 or missing. Otherwise it moves to the debit
            // amount when sysrow is 1 or missing, and to the original amount in all other cases.
            if (rowdata.GetValue<int>("mcid", 0) == 0) Form.Grid.FocusSelectedRowColumn("moneytype");
            else if (rowdata.GetValue<int>("sysrow", 1) == 1) Form.Grid.FocusSelectedRowColumn("lendprice");
            else Form.Grid.FocusSelectedRowColumn("balanceprice");
        }

        public void DoKeyPress(object sender, ColumnKeyPressEventArgs e)
        {
            // isKeyPress is set only while ChangeMoney or ChangeEquals runs, and is cleared after
            // the call returns.
            if (e.Char == ' ')//空格
            {
                isKeyPress = true;
                ChangeMoney(sender, e);
                isKeyPress = false;
            }
            if (e.Char == '=')//等号
            {
                isKeyPress = true;
                ChangeEquals(sender, e);
                isKeyPress = false;
            }
        }
    }


}
