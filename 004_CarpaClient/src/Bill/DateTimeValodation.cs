/*
 * Most of these classes are save-time checks for goods and expense bills, and each of those builds
 * an ExecuteInvoker whose lambda receives an executor e. The lambda either calls e.Invoke() to let
 * the save continue or calls e.NetworkFaildInvoke(message) to stop it with an error. Some checks
 * wait on a web service call (GetLastDate, GetTopTotal) or on a GraspMessageBox.Confirm answer, so
 * they decide inside that callback and return from the outer lambda without touching e. A
 * cancelled confirmation calls neither method, which leaves the chain halted. The checks share
 * state through GoodsBill (BillModel, isDateChecked, initBalance), the Form controls and Action.
 */
using System;
using System.Collections;

using CarpaClient.Bill;

using Carpa.Net;

using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;

using CarpaClient;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Bill.ExpenseBill;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill {
    using Math = System.Math;

    /// <summary>
    /// 商品单据校验-验证日期
    /// 商品单据校验类
    /// </summary>
    public class DateTimeValidation : GoodsValidation, IExecuteInvoker {
        /// <summary>
        /// 构造商品单据验证类
        /// </summary>
        /// <param name="bill">商品单据对象</param>
        public DateTimeValidation(GoodsBill bill) : base(bill) {

        }

        /// <summary>
        /// The model and proxy are captured before the invoker is built. Checks run in this order:
        /// empty bill date, then the server's last posting date, then a year gap, then a seven-day
        /// confirmation.
        /// </summary>
        public ExecuteInvoker BeginInvoke() {
            IBillClientModel billModel = GoodsBill.BillModel;
            BillWebServiceProxy proxy = GoodsBill.BillWebService;

            return new ExecuteInvoker(e => {
                    // An empty bill date fails before any server call. The message depends on
                    // whether the type is CarpaLibraryInOrder.
                    if (string.IsNullOrEmpty(billModel.BillDate)) {
                        Form.BillDate.Focus();
                        if (billModel.VchType == VchType.CarpaLibraryInOrder) {
                            e.NetworkFaildInvoke("配货日期不能为空！");
                        } else {
                            e.NetworkFaildInvoke("录单日期不能为空！");
                        }
                        return;
                    }

                    // GetLastDate is asynchronous, so every later outcome is decided inside this
                    // callback. An empty lastDate means there is nothing to compare against, and
                    // the date passes.
                    proxy.GetLastDate(delegate(string lastDate) {
                        if(string.IsNullOrEmpty(lastDate)) {
                            e.Invoke();
                            return;
                        }

                        DateTime cur = Convert.ToDateTime(billModel.BillDate);
                        // Only the year numbers are compared, not the elapsed time. A bill in
                        // January of year Y+2 against a last date in December of year Y gives 2
                        // and is rejected, even though only about thirteen months separate them. A
                        // bill dated earlier than lastDate gives a negative difference and never
                        // fails here.
                        if(cur.Year - Convert.ToDateTime(lastDate).Year >= 2) {
                            e.NetworkFaildInvoke("您的录单日期有严重错误，不能保存！");
                            return;
                        }

                        // The seven-day prompt is skipped once the user has confirmed it for this
                        // bill (isDateChecked). Order and physical-stock types also skip it.
                        if(!GoodsBill.isDateChecked
                            && !VchTypeHelper.OrderVchtypes(billModel.VchType)
                            && !VchTypeHelper.PhysicalStocksVchtypes(billModel.VchType)) {
                                // TimeSpan.Days truncates to whole days. A gap of 6 days 23 hours
                                // gives 6 and no prompt, and a bill earlier than lastDate gives a
                                // negative value that never prompts.
                                TimeSpan span = Convert.ToDateTime(billModel.BillDate) - Convert.ToDateTime(lastDate);
                                if(span.Days >= 7) {
                                    string msg = "录单日期比上次过账日期超过7天，是否保存？";
                                    // The callback clears the IsKeyPressed edit control whatever
                                    // the answer. On cancel e is never called, so the save stops.
                                    // On OK it sets isDateChecked so that later runs skip this
                                    // prompt.
                                    GraspMessageBox.Confirm(msg, ok => {
                                        ((EditControl)this.Action.Form.IsKeyPressed).Value = false;
                                        if(!ok) {
                                            return;
                                        }

                                        GoodsBill.isDateChecked = true;
                                        e.Invoke();
                                    });
                                    // Returning here keeps the e.Invoke below from continuing the
                                    // chain before the user answers.
                                    return;
                                }
                        }

                        e.Invoke();
                    });
                });
        }
    }

    /// <summary>
    /// 费用单校验-校验收付项目是否有金额
    /// </summary>
    public class ExpenseQtyValidate : GoodsValidation, IExecuteInvoker {
        /// <summary>
        /// The constructor takes one detail model, so each instance checks a single row.
        /// </summary>
        public ExpenseQtyValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        public ExecuteInvoker BeginInvoke() {
            IBillClientModel billModel = GoodsBill.BillModel;
            // The grid is focused when BeginInvoke is called, before the invoker itself runs.
            Form.Grid.Focus();

            return new ExecuteInvoker(e => {
                // Expense in/out types reject only a zero total (within 1e-9) and allow negatives.
                // All other types reject zero and negative totals alike. For example, Total -5
                // passes on an expense bill but fails on any other type.
                if (VchTypeHelper.CheckExists(billModel.VchType, new[]{VchType.CarpaExpenseIn,VchType.CarpaExpenseOut})
                    && Math.Abs(Convert.ToDouble(BillDetailModel.Total)) < 1e-9) {
                    e.NetworkFaildInvoke(string.Format("第{0}行录入错误！",
                        BillDetailModel.RowIndex));
                }else if(!VchTypeHelper.CheckExists(billModel.VchType, new[] { VchType.CarpaExpenseIn, VchType.CarpaExpenseOut })
                    && Convert.ToDouble(BillDetailModel.Total) < 1e-9) {
                    e.NetworkFaildInvoke(string.Format("第{0}行录入错误！",
                        BillDetailModel.RowIndex));
                } else {
                    e.Invoke();
                }
               
            });


        }
    }
    
    /// <summary>
    /// 验证优惠金额是否超出职员最大优惠范围
    /// </summary>
    public class TopTotalValidate : GoodsValidation, IExecuteInvoker {
        public TopTotalValidate(GoodsBill bill) : base(bill) {
        }

        /// <summary>
        /// Super admins skip the check entirely. Otherwise the server limit is fetched only when
        /// PreferenTotal is nonzero and the type is buy, switch, expense, sale or CarpaSwitchBill.
        /// </summary>
        public ExecuteInvoker BeginInvoke() {
            IBillClientModel billModel = GoodsBill.BillModel;

            return new ExecuteInvoker(e => {

                if(!UserInfo.IsSuperAdmin) {
                    if(Math.Abs(billModel.PreferenTotal) > 0) {
                        if(VchTypeHelper.BillBuys(billModel.VchType) || VchTypeHelper.BillSwitchs(billModel.VchType)
                        || VchTypeHelper.BillExpenses(billModel.VchType) || VchTypeHelper.BillSales(billModel.VchType) || billModel.VchType == VchType.CarpaSwitchBill) {

                            GoodsBill.BillWebService.GetTopTotal(delegate(decimal topTotal) {
                                // A topTotal of zero or less is treated as no limit. Absolute
                                // values are compared: a preferential total of -150 against a
                                // limit of 100 gives 150 > 100, which is rejected.
                                if(topTotal > 0) {
                                    Form.PreferenTotal.Focus();
                                    if(Math.Abs(billModel.PreferenTotal) > Math.Abs(topTotal)) {
                                        e.NetworkFaildInvoke("优惠金额超出职员最高优惠限额,请修改优惠金额！");
                                        return;
                                    }
                                }
                                e.Invoke();
                            });
                            // Returning here keeps the outer e.Invoke from running before the
                            // server replies.
                            return;
                        }
                    }
                }
                
                e.Invoke();
            });
        }
    }

    /// <summary>
    /// 新版结算单 结算金额验证
    /// </summary>
    public class JieTotalValidate : GoodsValidation, IExecuteInvoker {
        public JieTotalValidate(GoodsBill bill)
            : base(bill) {
        }

        public ExecuteInvoker BeginInvoke() {
            ExpenseBillPage billPage = Action.TargetPageAction as ExpenseBillPage;
            return new ExecuteInvoker(e => {
                // A balance mode that differs from the system setting fails before any other
                // branch is tried.
                if(billPage.curBalanceMode != SysData.BalanceMode)
                {
                    e.NetworkFaildInvoke(String.Format("当前单据的结算方式与系统配置的结算方式不一致！"));
                    return;
                }
                else if(Action.GoodsBillState.BillSaveState == BillSaveState.Changed) {
                    if(VchTypeHelper.CheckExists(GoodsBill.BillModel.VchType, new[] { VchType.CarpaExpenseOut, VchType.CarpaExpenseIn })) {
                        if(GoodsBill.initBalance == 0 || GoodsBill.initBalance == 2) {
                            if(!billPage.bYrYp) {
                                if(!billPage.CalcAssignTotal(null, false)) {
                                        e.NetworkFaildInvoke(String.Format("结算金额超过了可分配的总金额！"));
                                        return;
                                }
                            }
                        }

                        // Per-row settlement checks run when bAgainJs is set or the bill was not
                        // newly created. The rows come from ExpenseGrid.SaveData.
                        if(billPage.bAgainJs || Action.GoodsBillState.BillOpenState != BillOpenState.Created) {
                            IList ret = Form.ExpenseGrid.SaveData();
                            int i = 0;
                            // The recursive row walk starts at index 0, and LaterValidation runs
                            // when it finishes.
                            JieValidation(e, ret, i);
                        } else {
                            LaterValidation(e);
                        }
                    } else {
                        LaterValidation(e);
                    }
                } else {
                    if(VchTypeHelper.CheckExists(GoodsBill.BillModel.VchType,new []{VchType.CarpaExpenseOut,VchType.CarpaExpenseIn})) {
                        if(GoodsBill.initBalance == 0 || GoodsBill.initBalance == 2) {
                            if(!billPage.bYrYp) {
                                if(!billPage.CalcAssignTotal(null, false)) {
                                    string msg = "结算金额已经超过可分配的总金额，是否保存为草稿？";
                                    // OK continues to LaterValidation. Cancel leaves e uncalled,
                                    // so the save stops.
                                    GraspMessageBox.Confirm(msg, OK => {
                                        ((EditControl)Action.Form.IsKeyPressed).Value = false;
                                        if (!OK) {
                                            return;
                                        }

                                        LaterValidation(e);
                                        
                                    });
                                } else {
                                    LaterValidation(e);
                                }
                            } else
                                LaterValidation(e);
                        } else {
                            LaterValidation(e);
                        }
                    } else {
                        LaterValidation(e);
                    }
                }
            });
        }

        /// <summary>
        /// Rows are walked one at a time by recursion because each Confirm answers asynchronously.
        /// The next row is examined only after the user answers. A cancel at any prompt ends the
        /// chain, and running past the last row hands off to LaterValidation.
        /// </summary>
        private void JieValidation(Executor e, IList list, int i) {
            if(i >= list.Count) {
                LaterValidation(e);
                return;
            }

            IHashObject hashRow = list[i] as IHashObject;
            // Rows with an empty vchcode are skipped without any prompt.
            if (CustomString.Empty(hashRow.GetValue<string>("vchcode"))) {
                JieValidation(e, list, i + 1); 
                return;
            }
            // Missing balancetotal or settletotal values default to 0.
            decimal balanceTotal = hashRow.GetValue<decimal>("balancetotal", 0);
            decimal settleTotal = hashRow.GetValue<decimal>("settletotal", 0);

            // Worked cases: balance 100 with settle 150 prompts here. Balance -50 with settle 20
            // hits the second case. Balance -20 with settle -50 hits the third. Balance 30 with
            // settle -10 hits the fourth. Balance 100 with settle 40 prompts nothing. The row
            // number shown is __rowIndex + 1.
            if(balanceTotal < settleTotal && balanceTotal >= 0) {
                string s = String.Format("第{0}行单据结算金额超出未结算金额，是否保存？"
                    , hashRow.GetValue<int>("__rowIndex") + 1
                );
                GraspMessageBox.Confirm(s, OK => {
                    ((EditControl)Action.Form.IsKeyPressed).Value = false;
                    if(!OK) {
                        return;
                    }
                    // After an OK, the walk moves to the next row, or to LaterValidation if this
                    // was the last row.
                    if (i + 1 < list.Count) {
                        JieValidation(e, list, i + 1);
                    } else {
                        LaterValidation(e);
                    }
                });
            } else if(settleTotal > 0 && balanceTotal < 0) {
                string s = String.Format("第{0}行单据结算金额超出未结算金额，是否保存？"
                    , hashRow.GetValue<int>("__rowIndex") + 1
                    );
                GraspMessageBox.Confirm(s, OK => {
                    ((EditControl)Action.Form.IsKeyPressed).Value = false;
                    if(!OK) {
                        return;
                    }
                    if (i + 1 < list.Count) {
                        JieValidation(e, list, i + 1);
                    } else {
                        LaterValidation(e);
                    }
                });
            } else if(balanceTotal > settleTotal && balanceTotal < 0) {
                string s = String.Format("第{0}行单据结算金额超出未结算金额，是否保存？"
                    , hashRow.GetValue<int>("__rowIndex") + 1
                    );
                GraspMessageBox.Confirm(s, OK => {
                    ((EditControl)Action.Form.IsKeyPressed).Value = false;
                    if(!OK) {
                        return;
                    }
                    if (i + 1 < list.Count) {
                        JieValidation(e, list, i + 1);
                    } else {
                        LaterValidation(e);
                    }
                });
            } else if(balanceTotal >= 0 && settleTotal < 0) {
                // This case identifies the row by its "number" field rather than by a row index.
                string s = String.Format("{0}单据未结算金额为正数而结算金额为负数，是否保存？"
                    , hashRow.GetValue<string>("number")
                    );
                GraspMessageBox.Confirm(s, OK => {
                    ((EditControl)Action.Form.IsKeyPressed).Value = false;
                    if(!OK) {
                        return;
                    }
                    if(i + 1 < list.Count) {
                        JieValidation(e, list, i + 1);
                    } else {
                        LaterValidation(e);
                    }
                });
            } else {
                // No condition matched, so the walk moves on without asking.
                if(i + 1 < list.Count) { 
                    JieValidation(e, list, i + 1);
                } else {
                    LaterValidation(e);
                }
            }
        }

        /// <summary>
        /// This is the final step shared by every JieTotalValidate path. A visible Money field must
        /// not be negative, and unparsable text counts as 0. When Btype is empty and Atype is
        /// visible, an account is required if the grid total is nonzero. Money must also equal the
        /// absolute grid total.
        /// </summary>
        private void LaterValidation(Executor e) {
            if(Form.Money.IsVisible) {
                if(FormatData.StringToTotal(Form.Money.Text, 0) < 0) {
                    Form.Money.Focus(); 
                    e.NetworkFaildInvoke("收付款金额不允许为负数！");
                    return;
                }
            }
            IBillClientModel billModel = GoodsBill.BillModel;
            if(CustomString.Empty(Form.Btype.Text.Trim()) && Form.Atype.IsVisible) {
                if(CustomString.Empty(Form.Atype.Text.Trim())
                    && Math.Abs(Convert.ToDouble(Math.Abs(FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue)))) > 1e-9) {
                    e.NetworkFaildInvoke("必须录入付（收）款账户！");
                    return;
                }
                // Example: a grid total of -200 with Money 200 gives 200 - 200 = 0 and passes,
                // while Money 150 gives 50 and fails.
                if(Math.Abs(Convert.ToDouble(Math.Abs(FormatData.FormatTotal(Form.Grid.Columns["total"].SummaryValue))
                    - FormatData.StringToTotal(Form.Money.Text, 0))) > 1e-9) {
                    Form.Money.Focus();
                    e.NetworkFaildInvoke("付（收）款金额与应付（收）款总金额不等，请修正！");
                    return;
                }
            }
            e.Invoke();
        }
    }

    /// <summary>
    /// 采购单辅助数量输入检验
    /// </summary>
    public class AssistQtyValidate : GoodsValidation, IExecuteInvoker {
        public AssistQtyValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        /// <summary>
        /// This returns null instead of an invoker.
        /// </summary>
        public ExecuteInvoker BeginInvoke() {
            return null;
        }
    }

    /// <summary>
    /// 数量金额验证(修改价格金额后必须验证)
    /// </summary>
    public class QtyAndTotalValidate : GoodsValidation, IExecuteInvoker {
        public QtyAndTotalValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        public ExecuteInvoker BeginInvoke() {
            return new ExecuteInvoker(e => {
                IBillClientModel billModel = GoodsBill.BillModel;
                Form.Grid.Focus();
                Carpa.Collections.IHashObject rowData = BillDetailModel.DetailData;
                // CheckSaveBillDataQty returns an error message, or an empty string when the row's
                // quantity is acceptable.
                string res = ClientBillUtils.CheckSaveBillDataQty(rowData, billModel.VchType, Form.Grid.Name, 0);
                if(!String.IsNullOrEmpty(res)) {
                    e.NetworkFaildInvoke(res);
                    return;
                }

                // Rows whose state maps to 1 or 3 skip the positive-amount checks. Every other
                // state must have total, price and, by bill and voucher type, discounttotal and
                // hantaxtotal greater than 0. Field names are resolved against the grid through
                // VchColConGetFeild.
                switch(ClientBillUtils.BillStateToInt(rowData)) {
                    case 1:
                    case 3:
                        break;
                    default:
                        if(rowData.GetValue<decimal>(ClientBillUtils.VchColConGetFeild("total", Form.Grid), 0) <= 0) {
                            this.ErrorDo(e);
                            return;
                        }
                        if(rowData.GetValue<decimal>(ClientBillUtils.VchColConGetFeild("price", Form.Grid), 0) <= 0) {
                            this.ErrorDo(e);
                            return;
                        }
                        if(billModel.BillType == BillType.Normal && VchTypeHelper.DisCountVchtypes(billModel.VchType)
                        && rowData.GetValue<decimal>(ClientBillUtils.VchColConGetFeild("discounttotal", Form.Grid), 0) <= 0) {
                            this.ErrorDo(e);
                            return;
                        }
                        if(billModel.BillType == BillType.Normal || billModel.BillType == BillType.DetachedNumber) {
                            if(VchTypeHelper.TaxVchtypes(billModel.VchType) && rowData.GetValue<decimal>(ClientBillUtils.VchColConGetFeild("hantaxtotal", Form.Grid), 0) <= 0) {
                                this.ErrorDo(e);
                                return;
                            }
                        }
                        break;
                }
                // The discount check runs for every row state, including 1 and 3.
                if(billModel.BillType == BillType.Normal && VchTypeHelper.DisCountVchtypes(billModel.VchType) && BillDetailModel.Discount <= 0) {
                    e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10!", BillDetailModel.RowIndex));
                    return;
                }
                e.Invoke();
            });
        }

        /// <summary>
        /// The focused column's field is read before the dispatcher call, so the refocus targets
        /// the column that was focused when the error occurred.
        /// </summary>
        public void ErrorDo(Executor e) {
            //解决异常的情况:“单位”列可能是隐藏列
            string fieldName = Form.Grid.FocusedColumn.DataField;
            Form.Grid.Dispatcher.BeginInvoke(() => Form.Grid.FocusSelectedRowColumn(fieldName));
            e.NetworkFaildInvoke(String.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
        }
    }

    /// <summary>
    /// 检查生产日期和有效期是否合法
    /// </summary>
    public class UseFullEndDateValidate : GoodsValidation, IExecuteInvoker {
        public UseFullEndDateValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        /// <summary>
        /// The check runs only when both dates are present. usefulenddate goes through
        /// GetDateByMouth before conversion. An end date equal to the production date passes, and
        /// an earlier one fails.
        /// </summary>
        public ExecuteInvoker BeginInvoke() {
            return new ExecuteInvoker(e => {
                IBillClientModel billModel = GoodsBill.BillModel;
                Form.Grid.Focus();
                IHashObject rowData = BillDetailModel.DetailData;
                string prodate = rowData.GetValue<string>("prodate", String.Empty).Trim();
                string usefulenddate = rowData.GetValue<string>("usefulenddate", String.Empty).Trim();
                if(!CustomString.Empty(prodate) && !CustomString.Empty(usefulenddate)) {
                    DateTime date1 = Convert.ToDateTime(prodate);
                    DateTime date2 = Convert.ToDateTime(ClientBillUtils.GetDateByMouth(usefulenddate));
                    if(date2 < date1) {
                        Form.Grid.Dispatcher.BeginInvoke ( () => {        
                            // RowIndex is shown to the user as is but is reduced by one for
                            // SetSelectedRowIndex.
                            var rowIndex = BillDetailModel.RowIndex - 1;
                            Form.Grid.SetSelectedRowIndex(rowIndex, false);
                            Form.Grid.FocusSelectedRowColumn("usefulenddate");
                        });
                       

                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误，有效期至不能小于生产日期!", BillDetailModel.RowIndex));
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }

    /// <summary>
    /// 修改单据时：
    /// 如果当前单据有到货数量则不允许修改
    /// </summary>
    public class ToQtyValidate : GoodsValidation, IExecuteInvoker {
        public ToQtyValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        public ExecuteInvoker BeginInvoke() {
            return new ExecuteInvoker(e => {
                // Every detail row of the bill is scanned, not only this instance's detail model.
                // Any nonzero ToQty, positive or negative, blocks the change.
                foreach(BillDetialModel model in GoodsBill.BillModel.BillDetials) {
                    
                    if(model.ToQty != 0) {
                        e.NetworkFaildInvoke("已经被引用过，有到货数量，不能修改！");
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }

    /// <summary>
    /// 批次单据验证
    /// </summary>
    public class BatchBillValidate : GoodsValidation, IExecuteInvoker {
        public BatchBillValidate(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) {
        }

        public ExecuteInvoker BeginInvoke() {
            return new ExecuteInvoker(e => {
                IBillClientModel billModel = GoodsBill.BillModel;

                if(billModel.DiscountBill && billModel.BillType == BillType.Normal) {
                    // The discount must lie in (0, 10]: 0 and 10.5 are rejected, 10 is accepted.
                    // This applies only to normal-type discount bills.
                    if(BillDetailModel.Discount <= 0 || BillDetailModel.Discount > 10) {
                        e.NetworkFaildInvoke(string.Format("第{0}行折扣必须在0~10之间！", BillDetailModel.RowIndex));
                        return;
                    }
                }

                if(billModel.JobNumberBill) {
                    // 根据商品信息的核价方式确定是否是批次商品
                    int costID = Convert.ToInt32(AppUtilsClient.GetCostModel(BillDetailModel.PtypeID));
                    // Only products whose cost model is JobNumberPrice are checked, and the row
                    // fails when its JobNumber is the literal "-999".
                    if((CostModel)costID == CostModel.JobNumberPrice && BillDetailModel.JobNumber == "-999") {
                        e.NetworkFaildInvoke(string.Format("第{0}行商品没有指定批号！", BillDetailModel.RowIndex));
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }
    

    /// <summary>
    /// 验收费用
    /// </summary>
    public class GatherTotalValidation : GoodsValidation, IExecuteInvoker {
        public GatherTotalValidation(GoodsBill bill)
            : base(bill) {
        }

        public ExecuteInvoker BeginInvoke() {
            return new ExecuteInvoker(e => {

                IBillClientModel billModel = GoodsBill.BillModel;
                // Information-fee types are exempt. For other types a negative GatherTotal fails
                // with a type-specific message, while zero passes.
                if(!VchTypeHelper.CheckExists (billModel.VchType, new[]{VchType.CarpaInformationFeeIn,VchType.CarpaInformationFeeOut }) 
                    && billModel.GatherTotal<0)
                {
                    Form.GatherTotal.Focus();
                    if(billModel.VchType == VchType.CarpaPayAgreement)
                    {
                      e.NetworkFaildInvoke("付款金额不能为负数！");
                    }
                    else if(billModel.VchType == VchType.CarpaJieAgreement)
                    {
                        e.NetworkFaildInvoke("收付款金额不允许为负数！");
                    }
                    else
                    {
                      e.NetworkFaildInvoke("收款金额不能为负数！");
                    }
                    return;
                }

                e.Invoke();
            });
        }
    }
}
