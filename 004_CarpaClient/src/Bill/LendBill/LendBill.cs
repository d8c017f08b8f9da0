/*
 * Picks and chains the client-side checks a LendBill runs before it is saved or submitted.
 * GetValidator chooses validators by the bill's save state and voucher type and appends them in
 * the order they run. AddDetailValidator adds two checks per detail row. LendBillBtypeValidation
 * and LendBillValidation are steps in that chain: each returns an ExecuteInvoker whose callback
 * either calls e.Invoke to hand on to the next step, or focuses a field and reports a message
 * without calling it.
 */
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;

namespace CarpaClient.Bill.LendBill
{
    /// <summary>
    /// LendBill 调拨单
    /// </summary>
    public class LendBill : BaseBill
    {
        /// <summary>
        /// Initializes a new instance of the LendBill class.
        /// </summary>
        public LendBill(IBillBasePage<GoodsBasePageAction> billBase, LendBillModel t)
            : base(billBase, t)
        {

        }

        /// <summary>
        /// 重写获取验证
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // Only the save state steers the choice: Save adds the most checks, Submit a smaller
            // set, and any other state only the grid, detail and date checks. Example: submitting
            // a bill with two detail rows yields nine validators, namely grid, bill number, VSF
            // header, four detail checks, date and Sltype.
            var status = this.Action.GoodsBillState.BillSaveState;
            var saveType = this.Action.GoodsBillState.BillCurrentState;

            // Added first in every state, so the grid data is checked before any header rule.
            list.Add(new GridDataValidation(this));

            if (status == BillSaveState.Save)
            {//保存时要判断仓库是否为空

                # region 微调

                // The business-unit prompt applies to VSF and LssjBackOrder bills only, the same
                // two types whose account LendBillValidation requires.
                if (this.BillModel.VchType == VchType.VSF || this.BillModel.VchType == VchType.LssjBackOrder)
                {
                    list.Add(new LendBillBtypeValidation(this));
                }
                // The single-warehouse check is skipped when CheckExists matches the voucher type
                // against LssjBill or PfBill.
                if (!VchTypeHelper.CheckExists(this.BillModel.VchType, VchType.LssjBill, VchType.PfBill))
                {
                    list.Add(new SingleWarehouseValidation(this));
                }
                # endregion
                list.Add(new LendBillValidation(this));
            }


            if (status == BillSaveState.Save || status == BillSaveState.Submit)
            {
                list.Add(new BillNoValidate(this));

                list.Add(new VSFHeaderMustValidate(this));
            }

            if (status == BillSaveState.Save)
            {
                list.Add(new VchPatChLimit(this));
            }

            // Detail checks are appended in row order, between the header checks and
            // AuditFinishValidate, so a bill with no rows adds none.
            foreach (IBillDetailModel model in this.BillModel.BillDetials)
            {
                this.AddDetailValidator(model, list);
            }

            if (status == BillSaveState.Save)
            {
                list.Add(new AuditFinishValidate(this));
            }

            list.Add(new DateTimeValidation(this));
            if (status == BillSaveState.Save || status == BillSaveState.Submit)
            {
                list.Add(new SltypeValidation(this));
            }

            return list;
        }

        /// <summary>
        /// 单据行验证
        /// </summary>
        /// <param name="model">单据行数据</param>
        /// <param name="list">验证集合</param>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            // Both validators are bound to the given row model, so each row is checked on its own.
            list.Add(new UseFullEndDateValidate(this, model));
            list.Add(new LendDetailValidation(this, model));
        }
    }


    /// <summary>
    /// 往来单位要不要验证
    /// </summary>
    public class LendBillBtypeValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// Initializes a new instance of the Validation class.
        /// </summary>
        public LendBillBtypeValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region 重写方法

        #region IExecuteInvoker 成员
        /// <summary>
        /// 执行调用的方法
        /// </summary>
        /// <returns>验证成功出栈</returns>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker((e) =>
            {

                // A hidden Btype field is never checked, so such bills go straight to e.Invoke.
                if (this.Form.Btype.IsVisible)
                {
                    if (string.IsNullOrEmpty(System.Convert.ToString(this.Form.Btype.Value)))
                    {
                        GraspMessageBox.Confirm("往来单位为空，是否继续？",
                           (ok) =>
                           {
                               if (!ok)
                               {//准备重新输入
                                   // On decline, the key-press flag is reset and focus returns to
                                   // Btype; e is not invoked, so the chain does not continue from
                                   // this step.
                                   this.Form.IsKeyPressed.Value = false;
                                   this.Form.Btype.Focus(true);
                                   return;
                               }

                               e.Invoke();
                           });
                        // Returns here because the answer only arrives later in the Confirm
                        // callback; falling through would call e.Invoke before the user had
                        // chosen.
                        return;
                    }
                }


                e.Invoke();
            });
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// 单据头及仓库验证
    /// </summary>
    public class LendBillValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// Initializes a new instance of the Validation class.
        /// </summary>
        public LendBillValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region 重写方法

        #region IExecuteInvoker 成员
        /// <summary>
        /// 执行调用的方法
        /// </summary>
        /// <returns>验证成功出栈</returns>
        public ExecuteInvoker BeginInvoke()
        {
            // 单据头验证
            IBillClientModel billModel = this.GoodsBill.BillModel;
            // billModel is read once when BeginInvoke is called and is captured by the callback.
            return new ExecuteInvoker((e) =>
            {
                // The checks run in this order, and the first failure focuses its field and
                // reports without calling e.Invoke.
                if (billModel.VchType == VchType.VSF || billModel.VchType == VchType.LssjBackOrder)
                {
                    if (string.IsNullOrEmpty(billModel.AtypeID))
                    {
                        this.Form.LendAtype.Focus(true);
                        e.NetworkFaildInvoke("会计科目不能为空！");
                        return;
                    }
                }

                if (billModel.VchType == VchType.GUIMAO_DJCL ||
                        billModel.VchType == VchType.GUIMAO_DJJHLJ)
                {
                    if (string.IsNullOrEmpty(FormatData.ObjToString(this.Form.Ztype.Value)))
                    {
                        this.Form.Ztype.Focus(true);
                        e.NetworkFaildInvoke("库存类型不能为空！");
                        return;
                    }
                }

                //如果是非多仓的,并且input选择层存在的话,判断仓库否输入
                if (!billModel.MutilStock && this.Form.Ktype.IsVisible)
                {
                    if (string.IsNullOrEmpty(billModel.KtypeID))
                    {
                        // result becomes 1 when any row has a product whose GetPtypeType is not 1;
                        // rows with an empty PtypeID are ignored. Example: types 1 and 1 leave it
                        // 0, so the empty warehouse is accepted; types 1 then 2 set it at the
                        // second row and stop the loop.
                        int result = 0;
                        for (int i = 0; i < billModel.BillDetials.Count; i++)
                        {
                            IBillDetailModel detailModel = billModel.BillDetials[i] as IBillDetailModel;
                            if (!string.IsNullOrEmpty(detailModel.PtypeID) && AppUtilsClient.GetPtypeType(detailModel.PtypeID) != 1)
                            {
                                result = 1;
                                break;
                            }
                        }
                        if (result == 1)
                        {
                            // Unlike the account and stock-type checks, no field is focused before
                            // this message is reported.
                            e.NetworkFaildInvoke("必须输入仓库！");
                            return;
                        }
                    }
                }

                e.Invoke();
            });

        }

        #endregion

        #endregion
    }
}
