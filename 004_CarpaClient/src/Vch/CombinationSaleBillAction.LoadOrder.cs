// Written after SaleBillAction's _doLoadOrderBillData (调入订单的处理) for the combination sale bill, with the row handling its own AfterLoadOrderBillCalcAccountQty holds.
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    public partial class CombinationSaleBillAction
    {
        /// <summary>
        /// 调入订单的处理：订单并入编辑中的单据(保留单据原有的经手人)，明细截取到单据最大行数并取账面数量。
        /// </summary>
        private void _doLoadOrderBillData(IHashObject loadBill)
        {
            UIUtils.CheckError(loadBill == null, "没有找到订单!");
            IHashObject bill = Pack.Form.SaveData().Clone();
            string etypeid = bill.GetValue<string>("etypeid");
            AppUtils._copyTo(loadBill, ref bill);
            bill["etypeid"] = etypeid;
            IList details = bill.GetValue<IList>("details");
            if (details != null)
                bill["details"] = AfterLoadOrderBillCalcAccountQty(details);
            Pack.Form.DataSource = bill;
            doSetRelaceText(bill);
        }
    }
}
