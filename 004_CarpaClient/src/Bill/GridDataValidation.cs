/*
 * Rejects a bill whose detail list is empty: the ExecuteInvoker callback focuses the form's active
 * control and reports the failure through e.NetworkFaildInvoke instead of calling e.Invoke.
 */
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Bill;

namespace CarpaClient.Bill
{
    public class GridDataValidation : GoodsValidation, IExecuteInvoker
    {
        public GridDataValidation(GoodsBill bill)
            : base(bill) { }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                IBillClientModel billModel = this.GoodsBill.BillModel;
                // The count is read when the callback runs, not when BeginInvoke is called.
                if (billModel.BillDetials.Count == 0)
                {
                    this.Form.FindControl<Control>(this.Form.ActiveControl).Focus(true);
                    e.NetworkFaildInvoke("表格无有效数据！");
                    return;
                }

                e.Invoke();
            });
        }
    }
}
