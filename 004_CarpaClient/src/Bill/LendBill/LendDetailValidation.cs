/*
 * Checks one detail row of a goods bill when the bill asks this object for an invoker. BeginInvoke
 * reads the bill's save state and bill model at call time, then returns an ExecuteInvoker whose
 * callback runs a chain of row checks. The first check that fails focuses the grid (sometimes
 * selecting the row and column too), passes a message to NetworkFaildInvoke and returns. In the
 * Save state the warehouse, total, quantity, batch and storage-location rules apply; any other
 * state only rejects negative quantities and side-unit quantities on service goods. Both paths end
 * with the grid equality check, and only a row that passes everything reaches Invoke.
 */
using System;
using CarpaServer.Bill.Proxy;
using CarpaClient.Bill;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill.LendBill
{
    public class LendDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public LendDetailValidation(GoodsBill bill, IBillDetailModel detailModel)
            : base(bill, detailModel)
        {
        }

        #region IExecuteInvoker 成员

        /// <summary>
        /// The checks run only when the returned invoker calls the lambda, not here.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            // Read outside the lambda, so the callback compares against the save state as it was
            // when BeginInvoke ran.
            var billSaveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            var billModel = this.GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                // Only a Save gets the full set of checks; the else branch below is much looser.
                if (billSaveState == BillSaveState.Save)
                {
                    //检查商品类型（针对多仓库的处理）
                    if (AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) != 1)
                    {
                        // Applies to goods whose type is not 1, on outbound or inbound notice
                        // bills, with the warehouse field visible and multi-stock on. If neither
                        // the header nor the row has a warehouse id, the row is rejected.
                        if (VchTypeHelper.CheckExists(billModel.VchType, VchType.出库通知单, VchType.入库通知单)
                            && Form.Ktype.IsVisible && billModel.MutilStock && string.IsNullOrEmpty(billModel.KtypeID)
                            && string.IsNullOrEmpty(BillDetailModel.KtypeID))
                        {
                            Form.Grid.Focus();
                            // RowIndex is 1-based while the grid index is 0-based, so row 3
                            // selects grid index 2; the messages show RowIndex unchanged.
                            Form.Grid.SetSelectedRowIndex(BillDetailModel.RowIndex - 1, false);
                            this.Form.Grid.FocusSelectedRowColumn("kusercode");
                            e.NetworkFaildInvoke("第" + BillDetailModel.RowIndex + "行多仓库录入错误！");
                            return;
                        }
                    }
                    // Holds for every goods type: with multi-stock on and no header warehouse, the
                    // row must carry its own warehouse code.
                    if (billModel.MutilStock && string.IsNullOrEmpty(billModel.KtypeID) && string.IsNullOrEmpty(BillDetailModel.KuserCode))
                    {
                        Form.Grid.Focus();
                        Form.Grid.SetSelectedRowIndex(BillDetailModel.RowIndex - 1, false);
                        this.Form.Grid.FocusSelectedRowColumn("kusercode");
                        e.NetworkFaildInvoke(string.Format("第{0}行必须输入仓库信息！", BillDetailModel.RowIndex));
                        return;
                    }

                    //当前出入库单，默认总件数
                    if (billModel.VchType == VchType.直运入库通知单 || billModel.VchType == VchType.直运出库通知单)
                    {
                        // Direct-shipment notices reject a row whose Total is exactly zero.
                        if (BillDetailModel.Total == 0)
                        {
                            Form.Grid.Focus();
                            e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                            return;
                        }
                    }
                    // Cleared below when the version-specific inbound rule has already judged the
                    // quantities, so CheckSaveBillDataQty is skipped.
                    bool checkSaveQty = true;
                    // For TraDevVersion 1 or 2 on inbound notice kinds, quantity must not be
                    // negative, and quantity and the secondary column cannot both be zero. The
                    // secondary column is sideqty for version 1 and pgholinqty for version 2.
                    if (SysData.TraDevVersion == 1 || SysData.TraDevVersion == 2)
                    {
                        if (billModel.VchType == VchType.入库通知单 || billModel.VchType == VchType.直运入库通知单)
                        {
                            if (BillDetailModel.Qty < 0)
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                                return;
                            }
                            var columnCaption = this.Form.Grid.Columns[SysData.TraDevVersion == 1 ? "sideqty" : "pgholinqty"];
                            decimal holInQty = SysData.TraDevVersion == 1 ? BillDetailModel.SideQty : BillDetailModel.PgHolInQty;
                            if (BillDetailModel.Qty == 0 && holInQty == 0)
                            {
                                Form.Grid.Focus();
                                // The message uses the column's live caption, except that a
                                // caption of 总件数 is replaced by the fixed label 总件数量.
                                if (columnCaption.Caption.Equals("总件数"))
                                {
                                    e.NetworkFaildInvoke(string.Format("第{0}行的数量和{1}不能同时为0！", BillDetailModel.RowIndex, "总件数量"));
                                }
                                else
                                    e.NetworkFaildInvoke(string.Format("第{0}行的数量和{1}不能同时为0！", BillDetailModel.RowIndex, columnCaption.Caption));
                                return;
                            }
                            checkSaveQty = false;
                        }
                    }

                    if (checkSaveQty)
                    {
                        // A non-empty return string means the quantities failed and is shown to
                        // the user as is.
                        string errorMsg = ClientBillUtils.CheckSaveBillDataQty(BillDetailModel.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name, 0);
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            Form.Grid.Focus();
                            e.NetworkFaildInvoke(errorMsg);
                            return;
                        }
                    }

                    //确认商品数量
                    if (BillDetailModel.SideQty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.PgHolInQty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行总件数录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    // In version 1, goods of type 1 are service goods and may not carry a
                    // side-unit quantity.
                    if (SysData.TraDevVersion == 1 && AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) == 1 && BillDetailModel.SideQty > 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行服务类商品,副单位不能录入数量！", BillDetailModel.RowIndex));
                        return;
                    }

                    //指定批次
                    if (VchTypeHelper.SelectJobVchtypes(billModel.VchType) && AppUtilsClient.GetCostModel(BillDetailModel.PtypeID) == CostModel.自有商品 && !string.IsNullOrEmpty(BillDetailModel.PtypeID) && BillDetailModel.GoodsNo == -9999)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误,所选商品没有指定批次！", BillDetailModel.RowIndex));
                        return;
                    }

                    //服饰版货柜验证
                    if (SysData.TraDevVersion == 4 && !VchTypeHelper.NoKwTypeVchtypes(billModel.VchType) && BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
                        return;
                    }
                }
                else
                {
                    // Outside Save only negative quantities and the service-goods side-unit rule
                    // are checked.
                    if (BillDetailModel.Qty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (BillDetailModel.SideQty < 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}副单位数量录入错误！", BillDetailModel.RowIndex));
                        return;
                    }
                    if (SysData.TraDevVersion == 1 && AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) == 1 && BillDetailModel.SideQty > 0)
                    {
                        Form.Grid.Focus();
                        e.NetworkFaildInvoke(string.Format("第{0}行服务类商品,副单位不能录入数量！", BillDetailModel.RowIndex));
                        return;
                    }
                }

                //专柜调拨，价格和金额是否相同
                string equalMsg = "";
                // Runs in both states. It compares the qty column of the row at 0-based index
                // RowIndex - 1 and fills equalMsg through ref when the check fails.
                if (!ClientBillUtils.CheckBillDetaiEqual(Form.Grid, "qty", (int)billModel.VchType, BillDetailModel.RowIndex - 1, ref equalMsg, 3, 1))
                {
                    Form.Grid.Focus();
                    e.NetworkFaildInvoke(equalMsg);
                    return;
                }
                // Reached only when every earlier check has passed.
                e.Invoke();
            });
        }

        #endregion
    }
}
