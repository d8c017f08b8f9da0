/*
 * Builds and runs save-time checks for profit and rebate bills. ProfitBill fills a caller-supplied
 * list with GoodsValidation objects: some always, some depending on VchType or the save state,
 * plus one per detail row. ProfitBillValidation checks the header. ProfitDetailValidation checks a
 * single row. Each check returns an ExecuteInvoker whose action either reports a message through
 * NetworkFaildInvoke and stops, or calls e.Invoke to let processing continue.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Bill.RetailBill;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaServer;
namespace CarpaClient.Bill.ProfitBill
{
    public class ProfitBill : BaseBill
    {
        public ProfitBill(IBillBasePage<GoodsBasePageAction> billBase,ProfitBillModel t)
            : base(billBase,t)
        {
        }

        /// <summary>
        /// 验证数据合法性
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The save state is read once here and decides whether the audit and bill-number
            // checks are appended further down.
            BillSaveState billstate = Action.GoodsBillState.BillSaveState;

            //应收款类单据
            if (BillBase.GoodsBill.BillModel.VchType == VchType.Llbill)
                list.Add(new CheckArLimitValidation(this));

            list.Add(new GridDataValidation(this));
            list.Add(new VchPatChLimit(this));
            list.Add(new ProfitBillValidation(this));

            // Each detail row gets its own validator through the overridable AddDetailValidator,
            // so a bill with no rows adds none here.
            foreach (IBillDetailModel model in BillModel.BillDetials)
            {
                AddDetailValidator(model, list);
            }

            //审核时检查是否已最终审核
            if (billstate == BillSaveState.Audit)
                list.Add(new AuditFinishValidate(this));

            //修改订单、审核订单检查订单号
            if (billstate == BillSaveState.Audit || billstate == BillSaveState.Modify)
                list.Add(new BillNoValidate(this));

            // The date check is appended last, after the detail checks and the state-dependent
            // checks.
            list.Add(new DateTimeValidation(this));

            // The same list instance is returned, so any entries the caller put in before the call
            // stay ahead of the ones added here.
            return list;
        }

        /// <summary>
        /// This override supplies the profit row check as the per-row validator used by the loop
        /// above.
        /// </summary>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            list.Add(new ProfitDetailValidation(this,model));
        }

       
    }

    public class ProfitBillValidation : GoodsValidation, IExecuteInvoker
    {
        public ProfitBillValidation(GoodsBill bill)
            : base(bill)
        { }

        /// <summary>
        /// The checks do not run when BeginInvoke is called; they run only when the returned
        /// invoker executes its action.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            IBillClientModel billModel = GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                // Llbill selects the profit wording and the supplier label; any other VchType
                // selects the rebate wording and the buyer label.
                string title = billModel.VchType == VchType.Llbill ? "获利" :"返利";
                string btitle = billModel.VchType == VchType.Llbill ? "供货单位" : "购买单位";
                // Each failing check focuses its control, reports the message and returns, so only
                // the first failure is shown and e.Invoke is not reached.
                if ((Form.Btype.IsVisible) && (CustomString.Empty(FormatData.ObjToString(Form.Btype.Value))))
                {
                    Form.Btype.Focus(true);
                    e.NetworkFaildInvoke(btitle+"不能为空！");
                    return;
                }
                // The date and account emptiness checks apply only to visible controls; a hidden
                // control skips its check.
                if (Form.ProfitBeginData.IsVisible)
                {
                    if (CustomString.Empty(FormatData.ObjToString(Form.ProfitBeginData.Text)))
                    {
                        Form.ProfitBeginData.Focus(true);
                        e.NetworkFaildInvoke(title+"计算开始日期不能为空！");
                        return;
                    }
                }
                if (Form.ProfitEndData.IsVisible)
                {
                    if (CustomString.Empty(FormatData.ObjToString(Form.ProfitEndData.Text)))
                    {
                        Form.ProfitEndData.Focus(true);
                        e.NetworkFaildInvoke(title+"计算结束日期不能为空！");
                        return;
                    }
                }

                if (Form.ProfitAtype.IsVisible)
                {
                    if (CustomString.Empty(FormatData.ObjToString(Form.ProfitAtype.Value)))
                    {
                        Form.ProfitAtype.Focus(true);
                        e.NetworkFaildInvoke(title+"科目不能为空！");
                        return;
                    }
                }
                // Both date texts are parsed for the range check, and a start date later than the
                // end date fails.
                DateTime begindata = Convert.ToDateTime(Form.ProfitBeginData.Text);
                DateTime enddate = Convert.ToDateTime(Form.ProfitEndData.Text);
                if (begindata > enddate)
                {
                    Form.ProfitBeginData.Focus(true);
                    e.NetworkFaildInvoke("计算开始时间不能大于结束时间！");
                    return;
                }
                // An end date equal to the bill date passes; only a later end date fails.
                DateTime billdate = Convert.ToDateTime(Form.BillDate.Value.ToString());
                if (enddate > billdate)
                {
                    Form.ProfitEndData.Focus(true);
                    e.NetworkFaildInvoke("计算结束日期不能大于录单日期！");
                    return;
                }
                // The model holds the range and unit from the last calculation; the current
                // control values are normalised with StringToDate so that they can be compared as
                // strings.
                string oldcalcbegintime = (GoodsBill.BillModel as ProfitBillModel).CalcBegindate;
                string oldcalcendtime = (GoodsBill.BillModel as ProfitBillModel).CalcEnddate;
                string newcalcbegintime = FormatData.StringToDate(Form.ProfitBeginData.Value.ToString(), "");
                string newcalcendtime = FormatData.StringToDate(Form.ProfitEndData.Value.ToString(), "");
                // A change to either bound since the last calculation means the user must
                // calculate again before saving.
                if (oldcalcbegintime != newcalcbegintime || oldcalcendtime != newcalcendtime)
                {
                    e.NetworkFaildInvoke("计算时间发生改变，请重新点击计算！");
                    return;
                }
                // The unit stored at calculation time must match the header Btype value exactly,
                // using ordinal string Equals.
                string oldbtype = (GoodsBill.BillModel as ProfitBillModel).BtypeId;
                string newbtype = Form.Btype.Value.ToString();
                if (!oldbtype.Equals(newbtype))
                {
                    e.NetworkFaildInvoke("计算单据中单位和表头单位不一致，请重新点击计算！");
                    return;
                }
                e.Invoke();
            });
        }
    }

    public class ProfitDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public ProfitDetailValidation(GoodsBill bill, IBillDetailModel detailModel)
			: base(bill, detailModel)
		{ }

		public ExecuteInvoker BeginInvoke()
		{
			return new ExecuteInvoker(e =>
				{
                    // The column wording is chosen by VchType in the same way as in the header
                    // check.
                    string title = GoodsBill.BillModel.VchType == VchType.Llbill ? "实获利金额" : "实返利金额";
                    // An empty receivedtotal cell is read as 0; otherwise the cell is read as a
                    // decimal.
                    decimal receivedtotal = string.IsNullOrEmpty(BillDetailModel.DetailData.GetValue<string>("receivedtotal")) ? 0 : BillDetailModel.DetailData.GetValue<decimal>("receivedtotal");
                    // A zero amount, including an empty cell, stops validation and reports the
                    // row's RowIndex in the message.
                    if (receivedtotal == 0)
                    {
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误," + title+"不能小于等于零！", BillDetailModel.RowIndex));
                        return;
                    }
                    e.Invoke();
				});
		}
    }
}
