/*
 * Checks the bill header inside an ExecuteInvoker callback and stops at the first failure. A
 * missing BtypeID is rejected for item bills and for any VchType other than DK or DM. A missing
 * warehouse is rejected for multi-stock types when the kusercode column is not visible and some
 * detail row is not a Material product. Each failure focuses the offending control and calls
 * e.NetworkFaildInvoke; if all checks pass, e.Invoke runs.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public class SingleWarehouseValidation : GoodsValidation, IExecuteInvoker
    {
        public SingleWarehouseValidation(GoodsBill bill) : base(bill) { }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                IBillClientModel billModel = this.GoodsBill.BillModel;
                //单往来单位校验
                if (VchTypeHelper.IsItemBill(billModel.VchType) && string.IsNullOrEmpty(FormatData.ObjToString(billModel.BtypeID)))
                {
                    // Focusing Btype is queued through the form's Dispatcher instead of being done
                    // directly, so it happens after the current callback.
                    this.Form.Dispatcher.BeginInvoke(()=>
                    {
                        this.Form.Btype.Focus(true);
                    });
                    e.NetworkFaildInvoke("必须输入往来单位！");
                    return;
                }
                if (!VchTypeHelper.CheckExists(billModel.VchType, VchType.DK, VchType.DM) && string.IsNullOrEmpty(FormatData.ObjToString(billModel.BtypeID)))
                {
                    this.Form.Dispatcher.BeginInvoke(() =>
                    {
                        this.Form.Btype.Focus(true);
                    });
                    e.NetworkFaildInvoke("必须输入往来单位！");
                    return;
                }
                // ptypeFlag becomes true at the first detail row whose product type is not
                // Material. An empty detail list, or an all-Material one, leaves it false, so the
                // warehouse check below cannot fail.
                bool ptypeFlag = false;
                foreach (IBillDetailModel mode in billModel.BillDetials)
                {
                    if ((PtypeType)AppUtilsClient.GetPtypeType(mode.PtypeID) != PtypeType.Material)
                    {
                        ptypeFlag = true;
                        break;
                    }
                }

                // The header warehouse is only demanded when GirdColumnIsVisible reports the
                // kusercode column as not visible and the Ktype text is empty.
                if (VchTypeHelper.MutilStocksVchtypes(billModel.VchType) && !ClientBillUtils.GirdColumnIsVisible(this.Form.Grid, "kusercode")
                    && string.IsNullOrEmpty(FormatData.ObjToString(this.Form.Ktype.Text)))
                {
                    if (ptypeFlag)
                    {
                        this.Form.Ktype.Focus(true);
                        e.NetworkFaildInvoke("必须输入仓库！");
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }
}
