/*
 * Validates item-sale bills through a Validator override that builds the list directly, without
 * BaseBill's hooks. Rows of the main grid are checked one by one by ItemSaleBillPageValidate.
 * ItemSaleBillGrid2Validate checks the expense grid, whose rows are tied to main-grid rows through
 * a shared tmpdlyorder value, and then compares totals across the two grids. Both validators read
 * live grid data when they run: the expense grid through SaveData and column SummaryValue, and the
 * main grid through BillDetials and its column summaries. Each validator reports the first failing
 * check through e.NetworkFaildInvoke and returns; only a run with no failure reaches e.Invoke().
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using Carpa.Collections;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.ItemSaleBill
{
    public class ItemSaleBillModel : BillModel
    {
    }
    /// <summary>
    /// Goods bill for item sales that builds its own validator list instead of using BaseBill's
    /// hooks.
    /// </summary>
    public class ItemSaleBill : GoodsBill
    {
        public ItemSaleBill(IBillBasePage<GoodsBasePageAction> billBase, ItemSaleBillModel t)
            : base(billBase, t)
        {
        }
        /// <summary>
        /// 验证方法
        /// </summary>
        internal override List<GoodsValidation> Validator
        {
            get
            {
                // The save state is read once; the list is rebuilt on every read of Validator.
                BillSaveState billSaveState = Action.GoodsBillState.BillSaveState;
                List<GoodsValidation> goodsValidations = new List<GoodsValidation>();
                // Date and grid data checks are added first and in every state, then the header,
                // the per-row, the expense grid and the total checks.
                goodsValidations.Add(new DateTimeValidation(this));
                goodsValidations.Add(new GridDataValidation(this));
                if (billSaveState == BillSaveState.保存)
                {
                    goodsValidations.Add(new SingleWarehouseValidation(this));

                }
                if (billSaveState == BillSaveState.保存 || billSaveState == BillSaveState.暂存)
                {
                    goodsValidations.Add(new VSFHeaderMustValidate(this));
                }
                foreach (IBillDetailModel iBillDetailModel in BillModel.BillDetials)
                {
                    // One page validator is added per detail row, in BillDetials order; no rows
                    // means no row checks.
                    goodsValidations.Add(new ItemSaleBillPageValidate(this, iBillDetailModel));
                }
                // The expense grid check is added once for the whole bill, after all row checks.
                goodsValidations.Add(new ItemSaleBillGrid2Validate(this));
                // The bill number check is added in every save state, unlike BaseBill, which
                // limits it to 保存 and 暂存.
                goodsValidations.Add(new BillNoValidate(this));
                // 初期余额 bills get the credit-limit check in any state, while LimitCQARValidate and
                // the audit check are added only in 保存.
                if (BillModel.VchType == VchType.初期余额)
                {
                    goodsValidations.Add(new CheckArLimitValidation(this));
                    if (billSaveState == BillSaveState.保存)
                    {
                        goodsValidations.Add(new LimitCQARValidate(this));
                    }

                }

                goodsValidations.Add(new GatherTotalValidation(this));
                goodsValidations.Add(new TopTotalValidate(this));
                if (billSaveState == BillSaveState.保存)
                {
                    if (BillModel.VchType == VchType.初期余额)
                    {
                        goodsValidations.Add(new AuditFinishValidate(this));
                    }
                }
                if (billSaveState == BillSaveState.保存 || billSaveState == BillSaveState.暂存)
                {
                    // SltypeValidation is added last, only in the 保存 and 暂存 states.
                    goodsValidations.Add(new SltypeValidation(this));
                }

                return goodsValidations;
            }
        }
    }
    /// <summary>
    /// Per-row validator whose rules differ completely between the 保存 state and every other state.
    /// </summary>
    public class ItemSaleBillPageValidate : GoodsValidation, IExecuteInvoker
    {
        public ItemSaleBillPageValidate(GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {
        }

        /// <summary>
        /// Returns true when any expense-grid row from SaveData carries the given tmpdlyorder, with
        /// a missing value read as 0; an empty expense grid returns false.
        /// </summary>
        private bool GetDetailTmpDlyOrder(int tmpdlyorder)
        {
             IList list = Form.ExpenseGrid.SaveData();
            {
                foreach (IHashObject ihashOject in list)
                {
                    if (ihashOject.GetValue<int>("tmpdlyorder", 0) == tmpdlyorder) return true;
                }
            }
            return false;
        }
       

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(
                 delegate(Executor e)
                 {
                     IBillClientModel billClientModel = this.GoodsBill.BillModel;
                     BillSaveState billSaveState = this.Action.GoodsBillState.BillSaveState;
                     // In 保存 each row field is checked on its own; any other state takes the else
                     // branch, which checks main-grid column summaries and the link to the expense
                     // grid.
                     if (billSaveState == BillSaveState.保存)
                     {
                         // For 初期余额 this fails only when both the row's and the header's warehouse
                         // are empty, the product type is not 1, CheckMutiKtype returns true and
                         // the warehouse control is visible.
                         if (AppUtilsClient.GetPtypeType(this.BillDetailModel.PtypeID) != 1
                             && billClientModel.VchType == VchType.初期余额 &&
                             ClientBillUtils.CheckMutiKtype(0, billClientModel.VchType, 0) && Form.Ktype.IsVisible
                             && string.IsNullOrEmpty(this.BillDetailModel.KtypeID) && string.IsNullOrEmpty(billClientModel.KtypeID))
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         string clearMessage = ClientBillUtils.CheckSaveBillDataQty(this.BillDetailModel.DetailData, this.GoodsBill.BillModel.VchType, Form.Grid.Name);
                         if (!string.IsNullOrEmpty(clearMessage))
                         {
                             e.NetworkFaildInvoke(clearMessage);
                             return;
                         }
                         // A row with TypeState 1 and a Qty of exactly 0 is rejected.
                         if (this.BillDetailModel.TypeState == 1 && this.BillDetailModel.Qty == 0)
                         {
                             this.Form.Grid.Focus();
                             e.NetworkFaildInvoke(string.Format("第{0}行组合商品必须是整数！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         // Only rows with an empty State must have a positive Total and Price,
                         // plus a positive DiscountTotal for discount voucher types; for example,
                         // Total 0 with an empty State fails, while the same row with any State
                         // passes.
                         if (string.IsNullOrEmpty(this.BillDetailModel.State))
                         {
                             if (BillDetailModel.Total <= 0 || BillDetailModel.Price <= 0 || (VchTypeHelper.DisCountVchtypes(billClientModel.VchType) && BillDetailModel.DiscountTotal <= 0))
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                                 return;
                             }

                         }

                         // This applies whatever State the row has: a discount of 0 or less fails
                         // for discount voucher types.
                         if (BillDetailModel.Discount <= 0 && VchTypeHelper.DisCountVchtypes(billClientModel.VchType))
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         // A row whose product's cost model is 手工指定法 cannot be saved.
                         if (AppUtilsClient.GetCostModel(BillDetailModel.PtypeID) == CostModel.手工指定法)
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行录入错误,商品的成本算法变成了手工指定法！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         // The storage-position rule is the same as the commission row check,
                         // except that 组装单 is also exempt.
                         if (SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(billClientModel.VchType) && this.BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(this.BillDetailModel.KWtypeID) && billClientModel.VchType != VchType.组装单)
                         {
                             this.Form.Grid.Focus();
                             e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", this.BillDetailModel.RowIndex,SysData.KwTypeName));
                             return;
                         }
                         // The 保存 branch ends here and never reaches the shared e.Invoke below.
                         e.Invoke();
                         return;
                     }
                     else
                     {
                         // The summaries are totals over the whole main grid, so the same values
                         // are read for every row, and a negative column total makes each row
                         // validator fail with its own row number.
                         if ((BillDetailModel.Qty < 0
                              || Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("total", Form.Grid)].SummaryValue < 0
                              || Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("price", Form.Grid)].SummaryValue < 0
                              || (VchTypeHelper.DisCountVchtypes(billClientModel.VchType) &&
                                  Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("discounttotal", Form.Grid)].
                                      SummaryValue < 0)))
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         // Outside 保存 a discount is rejected only when it is negative and the bill
                         // is a 正常单; a discount of 0 passes here but fails in the 保存 branch.
                         if (billClientModel.BillType == BillType.正常单 && VchTypeHelper.DisCountVchtypes(billClientModel.VchType) && BillDetailModel.Discount < 0)
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行录入错误,折扣必须大于0小于等于10！", this.BillDetailModel.RowIndex));
                             return;
                         }
                         // Each row needs at least one expense-grid row with the same TmpDlyOrder;
                         // for example, a row with TmpDlyOrder 5 fails when no expense row has
                         // tmpdlyorder 5.
                         if (!GetDetailTmpDlyOrder(BillDetailModel.TmpDlyOrder))
                         {
                             e.NetworkFaildInvoke(string.Format("第{0}行套件商品无明细数据！", this.BillDetailModel.RowIndex));
                             return;
                         }
                     }
                     e.Invoke();
                     return;
                 });
        }
    }
    /// <summary>
    /// Bill-wide validator for the expense grid: it checks each linked expense row and then the
    /// grid's column totals.
    /// </summary>
    public class ItemSaleBillGrid2Validate : GoodsValidation, IExecuteInvoker
    {
        public ItemSaleBillGrid2Validate(GoodsBill bill)
            : base(bill)
        {
        }

        /// <summary>
        /// True when any detail row with this TmpDlyOrder has a nonzero TypeState; false when no
        /// row matches or every match has TypeState 0.
        /// </summary>
        private bool GetTypeState(int tmpDlyOrder)
        {
            IList billDetailModels = this.GoodsBill.BillModel.BillDetials;
            {
                foreach (IBillDetailModel iBillDetailModel in billDetailModels)
                {
                    if (tmpDlyOrder == iBillDetailModel.TmpDlyOrder && iBillDetailModel.TypeState != 0) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the State of the first detail row with this TmpDlyOrder, or an empty string when
        /// none matches.
        /// </summary>
        private string GetIsTypeidBillState(int tmpDlyOrder)
        {
            IList billDetailModels = this.GoodsBill.BillModel.BillDetials;
            {
                foreach (IBillDetailModel iBillDetailModel in billDetailModels)
                {
                    if (iBillDetailModel.TmpDlyOrder == tmpDlyOrder)
                    {
                        return iBillDetailModel.State;
                    }
                }
            }
            return string.Empty;
        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(
                 delegate(Executor e)
                 {
                     IBillClientModel billClientModel = this.GoodsBill.BillModel;
                     BillSaveState billSaveState = this.Action.GoodsBillState.BillSaveState;
                     IList list = this.Form.ExpenseGrid.SaveData();
                     decimal qty;
                     PtypeType ptypeType;
                     int rowIndex;
                     foreach (IHashObject ihashOject in list)
                     {
                         // An expense row is checked only when its istypeid is non-empty and its
                         // tmpdlyorder matches a detail row with nonzero TypeState; all other
                         // expense rows are skipped.
                         if (!string.IsNullOrEmpty(ihashOject.GetValue<string>("istypeid", string.Empty)) && GetTypeState(ihashOject.GetValue<int>("tmpdlyorder", 0)))
                         {
                             qty = ihashOject.GetValue<decimal>("qty", 0);
                             ptypeType = (PtypeType)AppUtilsClient.GetPtypeType(ihashOject.GetValue<string>("ptypeid", string.Empty));
                             // __rowIndex is zero-based, so index 0 is reported as row 1.
                             rowIndex = ihashOject.GetValue<int>("__rowIndex", 0) + 1;
                             // Unlike the per-row checks, this storage-position rule does not
                             // consult NoKwTypeVchtypes; only 组装单 is exempt.
                             if (SysData.TraDevVersion == 4 && ihashOject.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(ihashOject.GetValue<string>("kwtypeid", string.Empty)) && billClientModel.VchType != VchType.组装单)
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行明细商品{1}录入错误！", rowIndex, SysData.KwTypeName));
                                 return;
                             }

                             // A quantity of zero or below is allowed only for the 费用 product
                             // type.
                             if (qty <= 0 && ptypeType != PtypeType.费用)
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行明细商品不允许数量为零！", rowIndex));
                                 return;
                             }

                             // The limits are strict: exactly 1000000000 passes, and any larger
                             // quantity, price or amount fails.
                             if (qty > 1000000000)
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行明细商品数量超过系统允许的值！", rowIndex));
                                 return;
                             }

                             if (ihashOject.GetValue<decimal>("taxprice", 0) > 1000000000)
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行明细商品单价超过系统允许的值！", rowIndex));
                                 return;
                             }

                             if (ihashOject.GetValue<decimal>("tax_total", 0) > 1000000000)
                             {
                                 e.NetworkFaildInvoke(string.Format("第{0}行明细商品金额超过系统允许的值！", rowIndex));
                                 return;
                             }
                         }
                     }

                     // Only after every row passes are the expense grid's column totals checked,
                     // in the order qty, taxprice, tax_total; only the first failing total is
                     // reported, and no failing branch calls e.Invoke.
                     if (this.Form.ExpenseGrid.Columns["qty"].SummaryValue > 1000000000)
                     {
                         e.NetworkFaildInvoke("明细商品数量的合计值超过系统允许的值！");
                     }
                     else if (this.Form.ExpenseGrid.Columns["taxprice"].SummaryValue > 1000000000)
                     {
                         e.NetworkFaildInvoke("明细商品单价的合计值超过系统允许的值！");
                     }
                     else if (this.Form.ExpenseGrid.Columns["tax_total"].SummaryValue > 1000000000)
                     {
                         e.NetworkFaildInvoke("明细商品金额的合计值超过系统允许的值！");
                     }
                     else if (this.Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", Form.Grid)].SummaryValue > this.Form.ExpenseGrid.Columns["tax_total"].SummaryValue)
                     {
                         e.NetworkFaildInvoke("上下表格金额不一致,请检查数据！");
                     }
                     else
                     {
                         e.Invoke();
                     }
                     return;
                 });
        }
    }
}
