/*
 * Builds the list of checks run on an expense bill, choosing them by the bill's current save
 * state. The limit, grid, date and bill-number checks are added in every state. The counterparty
 * check, the per-row quantity checks, AuditFinishValidate, JieTotalValidate and
 * VSFHeaderMustValidate are added only when the state is 主 or 保存. GetValidator calls
 * AddDetailValidator once for each entry of BillModel.BillDetials, and each call adds one
 * ExpenseQtyValidate for that row.
 */
using CarpaServer.Bill.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Bill.ExpenseBill;
using SelneFen;
using SelneFen.Other;
using Galbenia.Windows.Common;
using SelneFen.Common;
using SelneFen.Custom;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using SelneFen.Report;
using Carpa.Collections;
using Galbenia.Windows;
using SelneFen.Stock;
using CarpaClient.Bill;

namespace CarpaClient.Bill.ExpenseBill
{
    /// <summary>
    /// 费用处理单
    /// </summary>
    public class ExpenseBill : BaseBill
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="billBase"></param>
        /// <param name="t"></param>
        public ExpenseBill(IBillBasePage<GoodsBasePageAction> billBase, ExpenseBillModel t)
            : base(billBase, t)
        {
         
        }

        /// <summary>
        /// 费用单检查器
        /// </summary>
        public override List<GoodsValidation> GetValidator(List<GoodsValidation> list)
        {
            // The save state is read once, so both conditional blocks below test the same value.
            var state = this.Action.GoodsBillState.BillSaveState;
            list.Add(new VchPatChLimit(this));//单据的限额检查 
            list.Add(new GridDataValidation(this));//网格数据检查
            list.Add(new DateTimeValidation(this));//单据日期的错误检查
            list.Add(new BillNoValidate(this));//单据编号是否已经被使用的检查   
            if (state == BillSaveState.主 || state == BillSaveState.保存)//保存或者新增
            {
                if (this.Form.Btype.IsVisible)//往来单位必须输入
                {
                    // The counterparty check is skipped when VchTypeHelper.CheckExists matches the
                    // bill's VchType to 采购结算单, even when the Btype control is visible.
                    if (!VchTypeHelper.CheckExists(BillModel.VchType, VchType.采购结算单))
                    {
                        list.Add(new ExpenseBillBtypeValidation(this));//往来单位是否为空检查
                    }
                }
            }
            list.Add(new TopTotalValidate(this));//单据头结尾页的信息是否完整的检查
            if (state == BillSaveState.主 || state == BillSaveState.保存)//保存或者新增
            {
                // Each detail row adds its own quantity validator, so a bill with no detail rows
                // adds none here.
                foreach (IBillDetailModel item in BillModel.BillDetials)
                {
                    this.AddDetailValidator(item, list);//表身检查
                }
                // AuditFinishValidate is added only in state 主, not in 保存.
                if (state == BillSaveState.主)
                {
                    list.Add(new AuditFinishValidate(this));//审核完毕的检验
                }
                list.Add(new JieTotalValidate(this));//结算单主身合计检查
                list.Add(new VSFHeaderMustValidate(this));//合约单检验
            }
            return list;
        }

        /// <summary>
        /// 表身检查
        /// </summary>
        /// <param name="model"></param>
        /// <param name="list"></param>
        public override void AddDetailValidator(IBillDetailModel model, List<GoodsValidation> list)
        {
            // Adds a single validator bound to the row passed in, so a bill with N rows gets N of
            // these.
            list.Add(new ExpenseQtyValidate(this, model));
        }
    }
}
