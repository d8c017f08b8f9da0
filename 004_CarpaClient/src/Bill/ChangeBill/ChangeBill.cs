/*
 * Validates a goods-transfer style bill before saving. There are separate source and destination
 * warehouses (Ktype and Ktype2), and each can come from the header or from a detail row.
 * ChangeBill.GetValidator builds an ordered list of validators: a header check, a grid check, one
 * ChangeDetailValidation per detail row, date checks, and then extra checks that depend on whether
 * the bill is new or being updated. ChangeBillValidation throws an exception as soon as a header
 * rule fails. ChangeDetailValidation instead returns a deferred ExecuteInvoker that reports the
 * first failing row rule through the executor and calls Invoke only when every rule passes.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.ChangeBill
{
    using CarpaClient.Bill;
    using CarpaClient;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Bill.Proxy;

    public class ChangeBill : BaseBill
    {
        public ChangeBill(IBillBasePage<GoodsBasePageAction> billBase, ChangeBillModel t) : base(billBase, t)
        {
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list, so validators run in the order
        /// added. Row validators come after the header, grid and limit checks, and before the date
        /// check.
        /// </summary>
        public override System.Collections.Generic.List<GoodsValidation> GetValidator(System.Collections.Generic.List<GoodsValidation> list)
        {
            BillSaveState billSaveState = this.Action.GoodsBillState.BillSaveState;
            list.Add(new ChangeBillValidation(this));
            list.Add(new GridDataValidation(this));
            list.Add(new VchPatChLimit(this));
            foreach (IBillDetailModel detailModel in ((IBillModel) this.BillModel).BillDetials)
            {
                this.AddDetailValidator(detailModel, list);
            }
            list.Add(new DateTimeValidation(this));
            // AuditFinishValidate is added only for new bills. The bill-number, header-required
            // and Sltype checks are added for both new and updated bills, so any other save state
            // gets only the common checks.
            if (billSaveState == BillSaveState.New)
            {
                list.Add(new AuditFinishValidate(this));
            }
            if (billSaveState == BillSaveState.New || billSaveState == BillSaveState.Update)
            {
                list.Add(new BillNoValidate(this));
                list.Add(new VSFHeaderMustValidate(this));
            }
            if (billSaveState == BillSaveState.New || billSaveState == BillSaveState.Update)
            {
                list.Add(new SltypeValidation(this));
            }
            return list;
        }

        /// <summary>
        /// Called once per detail row by GetValidator, so a bill with three rows gets three
        /// ChangeDetailValidation entries.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, System.Collections.Generic.List<GoodsValidation> list)
        {
            list.Add(new ChangeDetailValidation(this, model));
        }
    }

    public class ChangeBillValidation : GoodsValidation, IExecuteInvoker
    {
        public ChangeBillValidation(GoodsBill bill) : base(bill)
        {
        }

        /// <summary>
        /// Failures are raised as exceptions rather than through an executor, and success returns
        /// null.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billModel = base.GoodsBill.BillModel;
            // The first warehouse is demanded only when the bill uses a single warehouse, the
            // field is visible and empty, and at least one row has a product whose GetPtypeType is
            // not 1. Rows without a product never trigger it, and the scan stops at the first
            // qualifying row.
            if (!((IBillModel) billModel).MutilStock && (base.Form.Ktype.IsVisible && string.IsNullOrEmpty(billModel.KtypeID)))
            {
                bool needStock = false;
                for (int i = 0; i < ((IBillModel) billModel).BillDetials.Count; i++)
                {
                    IBillDetailModel detail = ((IBillModel) billModel).BillDetials[i] as IBillDetailModel;
                    if (!string.IsNullOrEmpty(detail.PtypeID) && (AppUtilsClient.GetPtypeType(detail.PtypeID) != 1))
                    {
                        needStock = true;
                        break;
                    }
                }
                if (needStock)
                {
                    throw new System.Exception("必须输入仓库！");
                }
            }
            // Same rule for the second warehouse, but it reads the form control's value because
            // the model field is not consulted here.
            if (!((IBillModel) billModel).MutilStock && (base.Form.Ktype2.IsVisible && string.IsNullOrEmpty(System.Convert.ToString(base.Form.Ktype2.Value))))
            {
                bool needStock2 = false;
                for (int i = 0; i < ((IBillModel) billModel).BillDetials.Count; i++)
                {
                    IBillDetailModel detail = ((IBillModel) billModel).BillDetials[i] as IBillDetailModel;
                    if (!string.IsNullOrEmpty(detail.PtypeID) && (AppUtilsClient.GetPtypeType(detail.PtypeID) != 1))
                    {
                        needStock2 = true;
                        break;
                    }
                }
                if (needStock2)
                {
                    throw new System.Exception("必须输入仓库！");
                }
            }
            // With stock locations on, the equality test is on the raw control values;
            // object.Equals also counts two nulls as equal.
            if (((SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(((IBillModel) billModel).VchType)) && ((((IBillModel) billModel).VchType == VchType.BMBH) && !((IBillModel) billModel).MutilStock)) && object.Equals(base.Form.Ktype.Value, base.Form.Ktype2.Value))
            {
                throw new System.Exception("出入库仓库相同，请重新选择！");
            }
            return null;
        }
    }

    public class ChangeDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public ChangeDetailValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel)
        {
        }

        public ExecuteInvoker BeginInvoke()
        {
            // The save state and model are captured now, while the delegate that uses them runs
            // later when the executor calls it.
            BillSaveState buillSaveState = base.GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel billModel = base.GoodsBill.BillModel;
            // Each failed rule calls NetworkFaildInvoke with a row-numbered message and returns,
            // so only the first failure per row is reported and e.Invoke is skipped.
            return new ExecuteInvoker(delegate (Executor e) {
                string ktypeId;
                string ktypeId2;
                if (buillSaveState == BillSaveState.New)
                {
                    // Per-row warehouses are checked only for multi-warehouse bills and products
                    // whose GetPtypeType is not 1. A row passes if either it or the header
                    // supplies each warehouse.
                    if ((AppUtilsClient.GetPtypeType(base.BillDetailModel.PtypeID) != 1) && ((IBillModel) billModel).MutilStock)
                    {
                        if (Galbenia.Windows.Common.CustomString.Empty(billModel.KtypeID) && Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.KtypeID))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行收货仓库录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                        if (Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.KtypeID2) && Galbenia.Windows.Common.CustomString.Empty(System.Convert.ToString(base.Form.Ktype2.Value)))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行发货仓库录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                        // The row value wins over the header. Example: row KtypeID empty and
                        // header "K1" gives ktypeId "K1".
                        ktypeId = Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.KtypeID) ? billModel.KtypeID : base.BillDetailModel.KtypeID;
                        ktypeId2 = Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.KtypeID2) ? System.Convert.ToString(base.Form.Ktype2.Value) : base.BillDetailModel.KtypeID2;
                        // With stock locations enabled, the same warehouse is allowed if the two
                        // slot ids differ. Without them, any BMBH row with equal warehouses is
                        // rejected.
                        if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(((IBillModel) billModel).VchType))
                        {
                            if (((((IBillModel) billModel).VchType == VchType.BMBH) && (ktypeId == ktypeId2)) && (base.BillDetailModel.SlTypeId == base.BillDetailModel.SlTypeId2))
                            {
                                e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库和货位都相同，请重新选择！", base.BillDetailModel.RowIndex));
                                return;
                            }
                        }
                        else if ((((IBillModel) billModel).VchType == VchType.BMBH) && (ktypeId == ktypeId2))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库相同，请重新选择！", base.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    // A non-empty string from CheckSaveBillDataQty is the error message; focus
                    // moves to the grid before the failure is reported.
                    string str = ClientBillUtils.CheckSaveBillDataQty(base.BillDetailModel.DetailData, ((IBillModel) billModel).VchType, base.Form.Grid.Name, 0);
                    if (!string.IsNullOrEmpty(str))
                    {
                        base.Form.Grid.Focus();
                        e.NetworkFaildInvoke(str);
                        return;
                    }
                    if (base.BillDetailModel.SideQty < 0M)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", base.BillDetailModel.RowIndex));
                        return;
                    }
                    // In XSDD bills, rows with an empty State need a positive Total and Price, and
                    // every row needs a Discount above zero.
                    if (((IBillModel) billModel).VchType == VchType.XSDD)
                    {
                        if (Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.State) && ((base.BillDetailModel.Total <= 0M) || (base.BillDetailModel.Price <= 0M)))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                        if (base.BillDetailModel.Discount <= 0M)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}录入错误,折扣必须大于0小于等于10！", base.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    else if (((IBillModel) billModel).VchType == VchType.CGDD)
                    {
                        // CGDD rows must have a positive Total and Price, with no State exemption.
                        if ((base.BillDetailModel.Total <= 0M) || (base.BillDetailModel.Price <= 0M))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    // A batch-costed product whose GoodsNo is -9999 is rejected with the message
                    // that no batch was chosen.
                    if ((AppUtilsClient.GetCostModel(base.BillDetailModel.PtypeID) == CostModel.Batch) && (!Galbenia.Windows.Common.CustomString.Empty(base.BillDetailModel.PtypeID) && (base.BillDetailModel.GoodsNo == -9999)))
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,所选商品没有指定批次！", base.BillDetailModel.RowIndex));
                        return;
                    }
                    // Applies only when TraDevVersion is 4, the voucher type is not in the
                    // NoKwType set, and the row's kwmancode is 1. In that case the row must carry
                    // a KWtypeID.
                    if ((SysData.TraDevVersion == 4) && !VchTypeHelper.NoKwTypeVchtypes(((IBillModel) billModel).VchType) && (base.BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1) && string.IsNullOrEmpty(base.BillDetailModel.KWtypeID))
                    {
                        base.Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", base.BillDetailModel.RowIndex, SysData.KwTypeName));
                        return;
                    }
                }
                else
                {
                    // For bills that are not new, only negative values are rejected, so zero Qty,
                    // Total or Price pass here although some of them fail for new XSDD and CGDD
                    // bills.
                    if (base.BillDetailModel.Qty < 0M)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", base.BillDetailModel.RowIndex));
                        return;
                    }
                    if (base.BillDetailModel.SideQty < 0M)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", base.BillDetailModel.RowIndex));
                        return;
                    }
                    if (((IBillModel) billModel).VchType == VchType.XSDD)
                    {
                        // The update path also rejects a negative DiscountTotal, which the
                        // new-bill path does not check.
                        if (((base.BillDetailModel.Total < 0M) || (base.BillDetailModel.Price < 0M)) || (base.BillDetailModel.DiscountTotal < 0M))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                        if (base.BillDetailModel.Discount <= 0M)
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}录入错误,折扣必须大于0小于等于10！", base.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    else if (((IBillModel) billModel).VchType == VchType.CGDD)
                    {
                        if ((base.BillDetailModel.Total < 0M) || (base.BillDetailModel.Price < 0M))
                        {
                            e.NetworkFaildInvoke(string.Format("第{0}录入错误！", base.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                }
                string strMsg = "";
                // Runs for every save state. Messages show RowIndex while the grid check receives
                // RowIndex - 1, so row 3 is checked at grid index 2.
                if (!ClientBillUtils.CheckBillDetaiEqual(base.Form.Grid, "qty", (int) ((IBillModel) billModel).VchType, base.BillDetailModel.RowIndex - 1, ref strMsg, 3, 1))
                {
                    base.Form.Grid.Focus();
                    e.NetworkFaildInvoke(strMsg);
                    return;
                }
                // Reached only when all row rules pass, letting the executor continue.
                e.Invoke();
            });
        }
    }
}
