/*
 * Validates one detail row of a multi-stock bill. When MutilStock is on and both the header Ktype
 * text and the row's KuserCode are empty, the row fails, unless its VchType passes
 * PtypeTypeVchtypes and its product type is Material. On failure the grid is focused on that row's
 * kusercode cell before e.NetworkFaildInvoke is called; otherwise e.Invoke runs.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Bill
{
    ///<summary>多仓库校验</summary>
    public class MultWarehouseValidation : GoodsValidation, IExecuteInvoker
    {
        /// <summary>
        /// The detail model handed to the base class is the single row this instance checks.
        /// </summary>
        public MultWarehouseValidation(GoodsBill bill,IBillDetailModel detailModel)
            : base(bill,detailModel)
        {

        }

        public ExecuteInvoker BeginInvoke()
        {
            return new ExecuteInvoker(e =>
            {
                IBillClientModel billModel = this.GoodsBill.BillModel;
              
                if (billModel.MutilStock && string.IsNullOrEmpty(FormatData.ObjToString(this.Form.Ktype.Text))
                    && string.IsNullOrEmpty(FormatData.ObjToString(this.BillDetailModel.KuserCode)))
                {

                    if (VchTypeHelper.PtypeTypeVchtypes(billModel.VchType))
                    {
                        // For these types a Material product is exempt; any other product type on
                        // the row fails.
                        PtypeType PtypeType = (PtypeType)AppUtilsClient.GetPtypeType(this.BillDetailModel.PtypeID);
                        if (PtypeType != PtypeType.Material)
                        {
                            this.Form.Grid.Focus();
                            // RowIndex is used as one-based: a RowIndex of 3 selects grid index 2,
                            // and the message reports row 3.
                            this.Form.Grid.SetSelectedRowIndex(this.BillDetailModel.RowIndex - 1,false);
                            this.Form.Grid.FocusSelectedRowColumn("kusercode");
                            e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", this.BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    else
                    {
                        this.Form.Grid.Focus();
                        this.Form.Grid.SetSelectedRowIndex(this.BillDetailModel.RowIndex - 1, false);
                        this.Form.Grid.FocusSelectedRowColumn("kusercode");
                        e.NetworkFaildInvoke(string.Format("第{0}行多仓库录入错误！", this.BillDetailModel.RowIndex));
                        return;
                    }
                }
                e.Invoke();
            });
        }
    }
}
