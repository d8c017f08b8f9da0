/*
 * Stops a goods bill whose date is earlier than the last bill date returned by the web service,
 * unless the operator passes limit check 406 with execute. The date query is asynchronous, so the
 * callback finishes the invoker. On failure it queues a focus move to the selected grid and
 * reports the message; otherwise it continues. Physical-stock voucher types pass true to the query
 * and other types pass false; both branches compare the dates the same way.
 */
using System;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Bill.Proxy;
using Carpa.Net;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 单据日期限制
    /// </summary>
    public class VchPatChLimit : GoodsValidation, IExecuteInvoker
    {
        public VchPatChLimit(GoodsBill bill) : base(bill) { }


        public ExecuteInvoker BeginInvoke()
        {
            // This captures the model reference once, but each callback reads BillDate only when
            // the service answers.
            var model = this.GoodsBill.BillModel;



            return new ExecuteInvoker((e) =>
            {
                if (LimitUtils.Limit(406, OperatorLimit.执行))
                {
                    e.Invoke();
                    return;
                }
                if (VchTypeHelper.PhysicalStocksVchtypes(((IBillModel)this.GoodsBill.BillModel).VchType))
                {
                    this.GoodsBill.BillWebService.GetBillLastDate(true,(lastData)=>
                    {
                        // An empty date on either side passes. The test is strict: a bill dated
                        // day 2 against a last date of day 5 fails, while day 5 against day 5
                        // passes.
                        if (!string.IsNullOrEmpty(lastData) && !string.IsNullOrEmpty(model.BillDate) &&
                            Convert.ToDateTime(model.BillDate) < Convert.ToDateTime(lastData))
                        {
                            ((Galbenia.Windows.Controls.Form)this.Form).Dispatcher.BeginInvoke(() =>
                            {
                                ((Galbenia.Windows.Controls.DataGrid)(((Galbenia.Windows.Controls.Form)this.Form).FindControl<Galbenia.Windows.Controls.XWGrid>(Action.GoodsBillState.SelectGridName))).Focus();
                            });
                            // The focus change goes through Dispatcher.BeginInvoke, so the control
                            // is touched on the UI thread rather than inside this callback.
                            e.NetworkFaildInvoke("您没有补单权限，请修改录单日期。");
                        }
                        else
                        {
                            e.Invoke();
                        }
                    });

                }
                else
                {
                    // False is the only argument that differs from the physical-stock branch.
                    this.GoodsBill.BillWebService.GetBillLastDate(false,(lastData)=>
                    {
                        if (!string.IsNullOrEmpty(lastData) && !string.IsNullOrEmpty(model.BillDate) &&
                                Convert.ToDateTime(model.BillDate) < Convert.ToDateTime(lastData))
                        {
                            ((Galbenia.Windows.Controls.Form)this.Form).Dispatcher.BeginInvoke(() =>
                            {
                                ((Galbenia.Windows.Controls.DataGrid)((Galbenia.Windows.Controls.Form)this.Form).FindControl<Galbenia.Windows.Controls.XWGrid>(Action.GoodsBillState.SelectGridName)).Focus();
                            });
                            e.NetworkFaildInvoke("您没有补单权限，请修改录单日期。");
                        }
                        else
                        {
                            e.Invoke();
                        }
                    });
                }
            });


        }
    }
}
