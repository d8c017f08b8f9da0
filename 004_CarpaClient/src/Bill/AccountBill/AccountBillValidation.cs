/*
 * Checks the account bill's grid rows and either reports the first bad row or lets processing go
 * on. BeginInvoke wraps the check in an ExecuteInvoker, and only rows with an atypeid are tested.
 * On the first failure the grid is focused, NetworkFaildInvoke gets a message with the 1-based row
 * number, and ef.Invoke is not reached. AUDIT state applies stricter amount rules and a balance
 * check; other states need only a detail name and amounts that are not negative or both positive.
 */
using System;
using System.Collections;
using CarpaClient.Bill;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient;

namespace CarpaClient.Bill.AccountBill
{
    public class AccountBillValidation : GoodsValidation, IExecuteInvoker
    {
        public AccountBillValidation(GoodsBill bill)
            : base(bill)
        {
        }
        #region IExecuteInvoker 成员

        /// <summary>
        /// Nothing is checked until the returned invoker runs its delegate; the grid data is read
        /// at that time, not when BeginInvoke is called.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(
                ef =>
                {
                    IList ds = this.Form.Grid.SaveData();
                    CarpaServer.Common.Proxy.BillSaveState saveState = this.GoodsBill.Action.GoodsBillState.BillSaveState;
                    double debitTotal;
                    double lenderTotal;
                    string atypeid;
                    int rowindex;
                    if (saveState == CarpaServer.Common.Proxy.BillSaveState.AUDIT)
                    {
                        foreach (IHashObject entry in ds)
                        {
                            debitTotal = FormatData.GetHashObject<double>(entry, "debittotal", 0.0);
                            lenderTotal = FormatData.GetHashObject<double>(entry, "lendertotal", 0.0);
                            atypeid = entry.GetValue<string>("atypeid", string.Empty);
                            // __rowIndex is zero-based, so the first row is reported as 第1行, and
                            // rowindex - 1 maps back to the grid index.
                            rowindex = entry.GetValue<int>("__rowIndex", 0) + 1;
                            if (!CustomString.Empty(atypeid))
                            {
                                // In AUDIT a row needs exactly one positive side. Debit 100 with
                                // lender 0 passes; 0 and 0, or any negative amount, fails; 50 with
                                // 50 fails because both sides have amounts.
                                if (debitTotal < 0 || lenderTotal < 0)
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误！", rowindex));
                                    return;
                                }
                                else if (debitTotal <= 0 && lenderTotal <= 0)
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误！", rowindex));
                                    return;
                                }
                                else if (debitTotal > 0 && lenderTotal > 0)
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误, 不能借贷方都有金额！", rowindex));
                                    return;
                                }
                                else
                                {
                                    string mxAtyprId = entry.GetValue<string>("mxatypeid", string.Empty);
                                    string mxName = entry.GetValue<string>("mxname", string.Empty);

                                    // For the four listed detail-account ids, a missing mxname
                                    // fails with the message about linking to a unit. For any
                                    // other id mxname is also required, and a passing row has
                                    // mxbtypeid cleared and written back to the grid.
                                    if (mxAtyprId == "0000100005" || mxAtyprId == "0000200001" || mxAtyprId == "0000200005" || mxAtyprId == "0000100009")
                                    {
                                        if (CustomString.Empty(mxName))
                                        {
                                            this.Form.Grid.Focus(); 
                                            ef.NetworkFaildInvoke(String.Format("第{0}行录入错误, 应收应付款、预收预付款必须和单位挂钩！", rowindex));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (CustomString.Empty(mxName))
                                        {
                                            this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误, 明细科目不允许为空！", rowindex));
                                            return;
                                        }
                                        else
                                        {
                                            entry["mxbtypeid"] = string.Empty;
                                            this.Form.Grid.ModifyRowData(rowindex - 1, entry, true);
                                        }
                                    }
                                }
                            }
                        }
                        // Once all rows pass, the formatted debit and lender column totals must be
                        // equal. For example, 300 against 300 passes, while 300 against 299.99
                        // stops posting.
                        if (Convert.ToDouble(FormatData.FormatTotal(this.Form.Grid.Columns["debittotal"].SummaryValue) - FormatData.FormatTotal(this.Form.Grid.Columns["lendertotal"].SummaryValue)) != 0)
                        {
                            this.Form.Grid.Focus(); ef.NetworkFaildInvoke("在本张凭证中借贷不等，不能继续过账！");
                            return;
                        }
                    }
                    else
                    {
                        // Outside AUDIT a detail name is required, and no side may be negative or
                        // both positive. A row with zero on both sides passes, and no balance
                        // check is made.
                        foreach (IHashObject entry in ds)
                        {
                            debitTotal = FormatData.GetHashObject<double>(entry, "debittotal", 0.0);
                            lenderTotal = FormatData.GetHashObject<double>(entry, "lendertotal", 0.0);
                            atypeid = entry.GetValue<string>("atypeid", string.Empty);
                            rowindex = entry.GetValue<int>("__rowIndex", 0) + 1;
                            if (!CustomString.Empty(atypeid))
                            {
                                string mxName = entry.GetValue<string>("mxname", string.Empty);
                                if (CustomString.Empty(mxName))
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误, 明细科目不允许为空！", rowindex));
                                    return;
                                }
                                if (debitTotal < 0 || lenderTotal < 0)
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误！", rowindex));
                                    return;
                                }
                                else if (debitTotal > 0 && lenderTotal > 0)
                                {
                                    this.Form.Grid.Focus(); ef.NetworkFaildInvoke(String.Format("第{0}行录入错误, 不能借贷方都有金额！", rowindex));
                                    return;
                                }
                            }
                        }
                    }
                    // Reached only when no check returned early, so the caller's next step runs.
                    ef.Invoke();

                });
        }
        #endregion
    }
}
