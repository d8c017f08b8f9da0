/*
 * Checks one goods-bill detail row before saving and wraps the checks in a deferred
 * ExecuteInvoker. BeginInvoke reads the bill's save state and model into locals, and the returned
 * closure runs its checks in order. At the first failure it passes a row-numbered message to
 * e.NetworkFaildInvoke and stops; only when every check passes does it call e.Invoke. A bill in
 * NoSave state gets warehouse checks, produce-date parsing, quantity rules that depend on the
 * voucher type, and a location-code check. In any other save state, only negative quantities are
 * rejected.
 */
using CarpaClient;
using CarpaClient.Vch;
using Galbenia.Windows.Controls;
using CarpaClient.Bill;
using System;
using System.Collections.Generic;
using SelneFen;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Bill.StockBill
{
    /// <summary>
    /// GoodsBill, BillDetailModel and Form come from GoodsValidation; IExecuteInvoker lets this
    /// check be chained as one step among others.
    /// </summary>
    public class StockDetailValidation : GoodsValidation, IExecuteInvoker
    {
        public StockDetailValidation(GoodsBill bill, IBillDetailModel detailModel) : base(bill, detailModel) { }

        public ExecuteInvoker BeginInvoke()
        {
            // These are read when BeginInvoke is called, so the closure uses these values rather
            // than rereading the bill when it runs.
            BillSaveState billSaveState = GoodsBill.Action.GoodsBillState.BillSaveState;
            IBillClientModel billModel = GoodsBill.BillModel;

            return new ExecuteInvoker(e =>
                {
                    if (billSaveState == BillSaveState.NoSave)
                    {
                        // Warehouse checks are skipped for goods whose GetPtypeType result is 1;
                        // the later checks still run for them.
                        if (AppUtilsClient.GetPtypeType(BillDetailModel.PtypeID) != 1)
                        {
                            if (billModel.VchType == VchType.DiaoBo)
                            {
                                if (billModel.MutilStock)
                                {
                                    // The receiving warehouse may come from the row or the bill
                                    // header, so this fails only when both are empty.
                                    if (CustomString.Empty(billModel.KtypeID) && CustomString.Empty(BillDetailModel.KtypeID))
                                    {
                                        e.NetworkFaildInvoke(string.Format("第{0}行收货仓库录入错误！", BillDetailModel.RowIndex));
                                        return;
                                    }
                                    // The sending warehouse falls back to the value of the form's
                                    // Ktype2 control when the row has none.
                                    if (CustomString.Empty(BillDetailModel.KtypeID2) && CustomString.Empty(Convert.ToString((Form.Ktype2).Value)))
                                    {
                                        e.NetworkFaildInvoke(string.Format("第{0}行发货仓库录入错误！", BillDetailModel.RowIndex));
                                        return;
                                    }

                                    // A row value wins over the fallback. For example, if the row
                                    // KtypeID is empty and the header holds "A", inKtypeId is "A";
                                    // a row KtypeID2 of "A" then gives the same warehouse on both
                                    // sides.
                                    string inKtypeId = (!CustomString.Empty(BillDetailModel.KtypeID)) ? BillDetailModel.KtypeID : billModel.KtypeID;
                                    string outKtypeId = (!CustomString.Empty(BillDetailModel.KtypeID2)) ? BillDetailModel.KtypeID2 : Convert.ToString((Form.Ktype2).Value);

                                    // With stock locations in use, the same warehouse is allowed
                                    // as long as the two location IDs differ; otherwise any equal
                                    // pair is rejected.
                                    if (SysCon.UseStockLocation && VchTypeHelper.StockLocationVchtypes(billModel.VchType))
                                    {
                                        if (inKtypeId == outKtypeId && BillDetailModel.SlTypeId == BillDetailModel.SlTypeId2)
                                        {
                                            e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库和货位都相同，请重新选择！", BillDetailModel.RowIndex));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (inKtypeId == outKtypeId)
                                        {
                                            e.NetworkFaildInvoke(string.Format("第{0}行出入库仓库相同，请重新选择！", BillDetailModel.RowIndex));
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // For vouchers other than transfers, a multi-warehouse bill with a
                                // visible Ktype2 control needs either the header KtypeID2 or the
                                // row KtypeID.
                                if ((Form.Ktype2).IsVisible && billModel.MutilStock && string.IsNullOrEmpty(billModel.KtypeID2) && string.IsNullOrEmpty(BillDetailModel.KtypeID))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke("第" + BillDetailModel.RowIndex + "行多仓库录入错误！");
                                    return;
                                }
                            }
                        }

                        // Empty or blank produce dates pass. A non-empty one must parse with
                        // DateTime.TryParse, which uses the current culture. The parsed value is
                        // only used for this test.
                        if (!VchTypeHelper.SelectJobVchtypes(billModel.VchType))
                        {
                            DateTime produceDate = new DateTime();
                            if (!string.IsNullOrEmpty(BillDetailModel.ProduceDate.Trim()) && !DateTime.TryParse(BillDetailModel.ProduceDate.Trim(), out produceDate))
                            {
                                e.NetworkFaildInvoke(string.Format("第{0}行生产日期录入错误!", BillDetailModel.RowIndex));
                                return;
                            }
                        }

                        // This branch covers vouchers other than TuiHuo; the else branch below
                        // applies to TuiHuo.
                        if (billModel.VchType != VchType.TuiHuo)
                        {
                            List<string> lxList = new List<string>();
                            lxList.Add("0000100001");
                            lxList.Add("0000100002");
                            lxList.Add("0000200001");
                            lxList.Add("0000200002");

                            // Under TraDevVersion 1 with a listed LXTypeID, a negative Qty is
                            // rejected. A zero Qty is rejected only if SideQty is also zero, so
                            // Qty 0 with SideQty 5 passes.
                            if (SysData.TraDevVersion == 1 && lxList.Contains(GoodsBill.BillModel.LXTypeID))
                            {
                                if (BillDetailModel.Qty < 0)
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(string.Format("第{0}行数量录入错误！", BillDetailModel.RowIndex));
                                    return;
                                }
                                else if(BillDetailModel.Qty == 0 && BillDetailModel.SideQty == 0)
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(string.Format("第{0}行的数量和副单位数量不能同时为0！", BillDetailModel.RowIndex));
                                    return;
                                }
                            }
                            else
                            {
                                // The helper returns an error message, or an empty or null string
                                // when the quantity is acceptable.
                                string result = ClientBillUtils.CheckSaveBillDataQty(BillDetailModel.DetailData, GoodsBill.BillModel.VchType, Form.Grid.Name);
                                if (!string.IsNullOrEmpty(result))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(result);
                                    return;
                                }
                            }
                            // A negative SideQty is rejected in both of the branches above.
                            if (BillDetailModel.SideQty < 0)
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(string.Format("第{0}行副单位数量录入错误！", BillDetailModel.RowIndex));
                                return;
                            }
                        }
                        else
                        {
                            // For TuiHuo only a zero Qty is rejected here; a negative Qty passes
                            // this check.
                            if (BillDetailModel.Qty == 0)
                            {
                                Form.Grid.Focus();
                                e.NetworkFaildInvoke(string.Format("第{0}行数量录入错误，数量为0！", BillDetailModel.RowIndex));
                                return;
                            }
                        }
                        if (SysData.TraDevVersion == 4)
                        {
                            if (!VchTypeHelper.NoKwTypeVchtypes(billModel.VchType))
                            {
                                // A missing "kwmancode" reads as 0, so only rows whose value is
                                // exactly 1 must carry a KWtypeID.
                                if (BillDetailModel.DetailData.GetValue<int>("kwmancode", 0) == 1 && string.IsNullOrEmpty(BillDetailModel.KWtypeID))
                                {
                                    Form.Grid.Focus();
                                    e.NetworkFaildInvoke(string.Format("第{0}行商品{1}录入错误！", BillDetailModel.RowIndex, SysData.KwTypeName));
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A bill that is not in NoSave state skips all the checks above and is
                        // only tested for negative quantities.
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
                    }

                    // Reached only when no check returned early; it lets the chained save
                    // continue.
                    e.Invoke();
                });
        }
    }
}
