/*
 * Assembles the ordered list of save checks for a production cost distribution bill and defines
 * the checks specific to it. GetValidator adds common checks first, then audit-only checks, then
 * per-detail and header checks when the bill is being added or audited. Each check returns an
 * ExecuteInvoker whose callback either calls e.Invoke() to let the chain continue or
 * e.NetworkFaildInvoke(msg) to stop the save with a message. The checks read total text boxes on
 * the form and the rows returned by Form.Grid2.SaveData().
 */
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using System;
using System.Collections.Generic;
using Carpa.Collections;
using CarpaClient.Bill.ProdCostDistributeBill;
using SelneFen;
using CarpaServer.Common.Proxy;
using System.Collections;
using CarpaClient.Bill;
using CarpaClient.Bill.ProdCostDistributeBill;

namespace CarpaClient.Bill.ProdCostDistributeBill
{
    public class ProdCostDistributeBill : BaseBill
    {
        public ProdCostDistributeBill(IBillBasePage<GoodsBasePageAction> billBase, ProdCostDistributeBillModel t)
            : base(billBase, t)
        {
        }

        /// <summary>
        /// Appends to the caller's list and returns that same list, so the order of the Add calls
        /// is the order the checks appear in. The five common checks are always added; audit-only
        /// checks and the per-detail and header checks depend on the save state.
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            BillSaveState saveState = Action.GoodsBillState.BillSaveState;
            BillCurrentState cstate = Action.GoodsBillState.BillCurrentState;

            list.Add(new CheckArLimitValidation(this));
            list.Add(new VchPatChLimit(this));
            list.Add(new GridDataValidation(this));
            list.Add(new DateTimeValidation(this));
            list.Add(new GatherTotalValidation(this));
            
            if (Action.GoodsBillState.BillSaveState == BillSaveState.Audit)
            {
                list.Add(new AuditFinishValidate(this));
                list.Add(new TopTotalValidate(this));
            }
            if (saveState == BillSaveState.Audit || saveState == BillSaveState.Add)
            {
                // Adds one ExpenseQtyValidate per detail model, ahead of the header checks; an
                // empty detail collection adds none.
                foreach (IBillDetailModel model in this.BillModel.BillDetials)
                {
                    AddDetailValidator(model, list);
                }
                list.Add(new BillNoValidate(this));
                list.Add(new VSFHeaderMustValidate(this));
                list.Add(new ProdCostDistributeBillValidation(this));

                list.Add(new SwitchBillDetailValidation(this));
            }

            return list;
        }

        /// <summary>
        /// Per-detail hook called from GetValidator; for this bill each detail row gets only a
        /// quantity check.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            list.Add(new ExpenseQtyValidate(this, model));
        }
    }






    /// <summary>
    /// 成本分配单数据验证
    /// </summary>
    public class ProdCostDistributeBillValidation : GoodsValidation, IExecuteInvoker
    {
        public ProdCostDistributeBillValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region IExecuteInvoker 成员

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public ExecuteInvoker BeginInvoke()
        {
            // Totals are compared as text, so values that are numerically equal but formatted
            // differently, such as "100" and "100.00", count as unequal and block the save.
            return new ExecuteInvoker(e =>
            {
                ProdCostDistributeBillModel model = this.GoodsBill.BillModel as ProdCostDistributeBillModel;
                bool qty = Form.ChangeQty1.Text.Equals(Form.ChangeQty2.Text);//数量合计值相等
                bool total = Form.ChangeTotal1.Text.Equals(Form.ChangeTotal2.Text);//金额合计值相等
                if (!qty || !total)
                {
                    Form.Grid.FocusSelectedRowColumn("total");

                    // The overhead message is chosen when the quantity pair matches, since the
                    // mismatch must then be in the total pair; otherwise the labour message is
                    // shown, even when both pairs differ.
                    string msg = qty ? "【分配制造费用】与【制造费用】合计值不等，不能保存！" : "【分配直接人工】与【直接人工】合计值不等，不能保存！";
                    e.NetworkFaildInvoke(msg);
                }
                else if (Convert.ToDecimal(Form.ChangeQty1.Text) > 1000000000)
                {
                    e.NetworkFaildInvoke("直接人工合计值已经超过系统允许的最大值，不能过账！");
                }
                else if (Convert.ToDecimal(Form.ChangeTotal1.Text) > 1000000000)
                {
                    e.NetworkFaildInvoke("制造费用合计值已经超过系统允许的最大值，不能过账！");
                }
                else
                    e.Invoke();
            });
        }
        #endregion
    }

    public class SwitchBillDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public SwitchBillDetailValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region IExecuteInvoker 成员

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                ProdCostDistributeBillModel model = this.GoodsBill.BillModel as ProdCostDistributeBillModel;
                IList list1 = Form.Grid2.SaveData();

                // Stops at the first row with nothing to distribute: neither flag "Y" and both
                // totals zero, or only mflag "Y" with produretotal zero, or only pflag "Y" with
                // mentotal zero. For example mflag "Y", pflag "N", produretotal 0 fails. Rows with
                // both flags "Y" never fail here.
                foreach (IHashObject item in list1)
                {
                    string mflag = item.GetValue<string>("mflag", string.Empty);
                    string pflag = item.GetValue<string>("pflag", string.Empty);
                    if ((mflag == "N" && item.GetValue<decimal>("mentotal", 0) == 0 && pflag == "N" && item.GetValue<decimal>("produretotal", 0) == 0) ||
                        (mflag == "Y" && pflag == "N" && item.GetValue<decimal>("produretotal", 0) == 0) ||
                        (pflag == "Y" && mflag == "N" && item.GetValue<decimal>("mentotal", 0) == 0))
                    {
                        Form.Grid2.Focus();
                        //选中数据
                        Form.Grid.SetSelectedRowIndex(item.GetValue<int>("__rowIndex", 0), false);
                        // __rowIndex is zero-based, so a row with index 4 is reported as row 5.
                        e.NetworkFaildInvoke(string.Format("第{0}行无可分配数据，不能保存！", item.GetValue<int>("__rowIndex", 0) + 1));
                        return;
                    }

                }
                e.Invoke();
            });

        }
        #endregion
    }

    public class SwitchBillYueJieValidation : GoodsValidation, IExecuteInvoker
    {
        public SwitchBillYueJieValidation(GoodsBill bill)
            : base(bill)
        {
        }

        #region IExecuteInvoker 成员

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                ProdCostDistributeBillModel model = this.GoodsBill.BillModel as ProdCostDistributeBillModel;
                IList list1 = Form.Grid2.SaveData();
                foreach (IHashObject item in list1)
                {
                    // Builds the server check arguments from each row; createflag is 1 only when
                    // the bill was opened as AddNew, and rowid is the one-based row number.
                    var argParams6 = new HashObject
                    {
                        {"vchcode", item.GetValue<int>("ordercode", 0)},
                        {"dlycode", item.GetValue<int>("orderdlycode",0)},
                        {"tdate", item.GetValue<string>("date", string.Empty)},
                        {"ordernumber", item.GetValue<string>("number", string.Empty)},
                        {"createflag", Action.GoodsBillState.BillOpenState==BillOpenState.AddNew?1:0},
                        {"rowid", item.GetValue<int>("__rowIndex", 0) + 1},
                        {"msg", string.Empty}
                    };
                    IHashObject str6 = ClientBillUtils.CheckProdCostBeforeSave(argParams6);

                    // A negative returnvalue stops the save at the first failing row; the message
                    // is read from the "@msg" key of the result, not from the "msg" argument that
                    // was sent.
                    if (str6.GetValue<int>("returnvalue", 0) < 0)
                    {
                        Form.Grid2.Focus();
                        e.NetworkFaildInvoke(str6.GetValue<string>("@msg", string.Empty));
                        return;
                    }
                }
                e.Invoke();
            });

        }
        #endregion
    }


}
