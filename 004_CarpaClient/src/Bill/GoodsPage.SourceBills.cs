/*
 * Recalculates a goods bill's discounted and exchange totals from the grid column summaries, and
 * routes several toolbar actions. Each action either opens a modal page action or folds source
 * bills into the current one. Nearly every step branches on VchModel.VchType through VchTypeHelper
 * groups, and numbered LimitUtils permission checks decide whether amounts are shown or masked.
 * The methods share the page's Form controls, GoodsBillState and VchModel, so they read whatever
 * the grids and header fields hold at the moment of the call.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.BillRunner;
using CarpaClient.Pos;
using CarpaClient.Report;
using CarpaClient.Utils;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Base;
using CarpaClient.Other;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 商品单据
    /// </summary>
    /// <typeparam name="S"></typeparam>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {
        #region 方法

        /// <summary>
        /// The type checks below are separate ifs, not else-ifs, so a voucher type that belongs to
        /// several groups runs several blocks in turn. An early return inside one block skips every
        /// later block, including the final mask check.
        /// </summary>
        public override void CalcAfterPrefTotal()
        {
            if (VchTypeHelper.BillBuys(VchModel.VchType))
            {
                if (CarpaClient.Common.LimitUtils.Limit(403) == false)
                {
                    Form.PreferenedTotal.ReplaceText = "***";
                    return;
                }
                // Vehicle bills take the column resolved for "total", and the others take the one
                // for "hantaxtotal". The preferential amount is then subtracted; for example, a
                // summary of 1000 with 50 entered shows 950.
                if (GoodsBill.BillType == BillType.Vehicle)
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
                else
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
            }
            if (VchTypeHelper.BillSales(VchModel.VchType))
            {
                // A sales type outside TaxVchtypes leaves the method here, so none of the later
                // groups are evaluated for it.
                if (!VchTypeHelper.TaxVchtypes(VchModel.VchType))
                    return;
                // In the sales group only these two types depend on permission 403; every other
                // tax sales type always gets the computed figure.
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.BuyClearChange, VchType.SalePrgRat))
                {
                    if (CarpaClient.Common.LimitUtils.Limit(403) == false)
                    {
                        Form.PreferenedTotal.ReplaceText = "***";
                        return;
                    }
                }
                if (GoodsBill.BillType == BillType.Vehicle)
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
                else
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
            }
            if (VchTypeHelper.BillExpenses(VchModel.VchType))
            {
                if (!Form.PreferenedTotal.IsVisible)
                    return;
                // Expense bills add the preferential amount instead of subtracting it: a total of
                // 1000 with 50 entered gives 1050. Nothing is written when the field is hidden.
                Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) + Convert.ToDecimal(Form.PreferenTotal.Value));
            }
            if (VchTypeHelper.BillSwitchs(VchModel.VchType))
            {
                // For EBillExchange without permission 403, all four amount fields are masked and
                // no amounts are computed.
                if (VchModel.VchType == VchType.EBillExchange && CarpaClient.Common.LimitUtils.Limit(403) == false)
                {
                    Form.ChangeTotal1.ReplaceText = "***";
                    Form.ChangeTotal2.ReplaceText = "***";
                    Form.Part.ReplaceText = "***";
                    Form.PreferenedTotal.ReplaceText = "***";
                }
                else
                {
                    Form.ChangeTotal1.Text = FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue).ToString();
                    Form.ChangeTotal2.Text = FormatData.FormatTotal(this.Form.Grid2.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue).ToString();

                    // The difference is the second grid's tax-inclusive total minus the first's.
                    // For example, 500 in Grid2 and 300 in Grid gives a part of 200; with 20
                    // entered as preferential, 180 is shown.
                    decimal decPart = FormatData.FormatTotal(this.Form.Grid2.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) - FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue);

                    Form.Part.Text = FormatData.FormatTotal(decPart).ToString();
                    // This block reads the preferential amount from the field's Text through
                    // StringToDecimal. The other blocks convert its Value instead.
                    Form.PreferenedTotal.Text = FormatData.FormatTotal(decPart - FormatData.StringToDecimal(Form.PreferenTotal.Text)).ToString();

                    // Here the amounts are computed first and masked afterwards when permission
                    // 846 is missing.
                    if (CarpaClient.Common.LimitUtils.Limit(846) == false)
                    {
                        Form.ChangeTotal1.ReplaceText = "***";
                        Form.ChangeTotal2.ReplaceText = "***";
                        Form.Part.ReplaceText = "***";
                        Form.PreferenedTotal.ReplaceText = "***";
                    }
                }
                // Quantities from both grids are always written for switch bills, even when the
                // amount fields are masked.
                Form.ChangeQty1.Text = FormatData.FormatQty(this.Form.Grid.Columns["qty"].SummaryValue).ToString();
                Form.ChangeQty2.Text = FormatData.FormatQty(this.Form.Grid2.Columns["qty"].SummaryValue).ToString();
            }
            if (VchTypeHelper.FranchiserVchtypes(VchModel.VchType))
            {
                if (CarpaClient.Common.LimitUtils.Limit(403) == false)
                {
                    Form.PreferenedTotal.ReplaceText = "***";
                    return;
                }
                if (GoodsBill.BillType == BillType.Vehicle)
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("total")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
                else
                    Form.PreferenedTotal.Text = FormatData.TotalToString(FormatData.FormatTotal(this.Form.Grid.Columns[VchColConGetFeild("hantaxtotal")].SummaryValue) - Convert.ToDecimal(Form.PreferenTotal.Value));
            }
            // This check comes last, so it masks after any value an earlier block produced for
            // these types, unless that block returned first.
            if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType))
            {
                if (CarpaClient.Common.LimitUtils.Limit(846) == false)
                    Form.PreferenedTotal.ReplaceText = "***";
            }
        }
        
        /// <summary>
        /// Opens the collection-process page for a saved bill. It only works when the
        /// CollectionProcess control is visible and the voucher type is not in the excluded list
        /// below.
        /// </summary>
        internal void DoCollectionProcess(object sender, EventArgs e)
        {
            if (!Form.CollectionProcess.IsVisible)
                return;

            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.ScCusFin, VchType.ScCusSep, VchType.ScCusScPt, VchType.ScSupFin, VchType.ScSupSep, VchType.ScSupScPt, VchType.ScCusRat, VchType.SaleOrder, VchType.BuyOrder, VchType.SaleCtr, VchType.BuyCtr, VchType.SaleDD, VchType.BuyBD, VchType.BuyProRat, VchType.BuyPrgSdRat }) == false)
                return;

            // Inside this block the condition passed to CheckError is always true, because it
            // restates the block's own test. Whether execution stops here depends on CheckError.
            if (this.GoodsBillState.BillOpenState != BillOpenState.Saved)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError((this.GoodsBillState.BillOpenState == BillOpenState.Saved) == false, "数据保存后才能查看！");
            }
            if (VchTypeHelper.CostVchtypes(VchModel.VchType))
                CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.cash, true);

            // For these types, a failed 846 check ends the method without opening the page.
            if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType))
            {
                if (CarpaClient.Common.LimitUtils.Limit(846, OperatorLimit.cash, true) == false)
                    return;
            }
            // The page gets the bill's code and type, the process name shown on the form, and the
            // bill title. It runs modally.
            CollectionProcessAction action = new Other.CollectionProcessAction();
            action.PageParams["vchcode"] = VchModel.VchCode;
            action.PageParams["vchtype"] = VchModel.VchType;
            action.PageParams["processname"] = Form.CollectionProcess.Text;
            action.PageParams["billname"] = Form.lblTitle.Text.ToString();
            action.ExecuteModal();
        }

        /// <summary>
        /// The type argument is passed through unchanged as "cmode". The product comes from the
        /// selected row of whichever grid GoodsBillState.SelectGridName names.
        /// </summary>
        internal void GetHistoryPrice(object sender,string type)
        {
            IHashObject currentGridHash = Form.FindControl<GraspControls.GraspGrid>(GoodsBillState.SelectGridName).SelectedRowData;
            // With no selected row, or an empty one, there is no product to query, so nothing
            // opens.
            if (currentGridHash == null || currentGridHash.Count == 0)
            {
                return;
            }
            HistoryPriceAction action = new HistoryPriceAction();
            action.PageParams["cmode"] = type;
            // The business-unit id is cast directly to string, so Form.Btype.Value must hold a
            // string or null.
            action.PageParams["btypeId"] = (string)Form.Btype.Value;
            action.PageParams["ptypeId"] =currentGridHash["ptypeid"];
            action.PageParams["operatorId"] = UserInfo.UserID;
            action.PageParams["bfullName"] = Form.Btype.Text;
            action.ExecuteModal();
        }
        #endregion

        #region Voucher
        /// <summary>
        /// Hands the voucher type as its integer value, together with the bill code, to
        /// VoucherHelp.
        /// </summary>
        void VoucherExecute(object sender, EventArgs e)
        {
            VoucherHelp.CallVoucherBusiness((int)VchModel.VchType, VchModel.VchCode);
        }
        #endregion

        /// <summary>
        /// Chooses a source-bill code from the voucher type and passes it to
        /// BillFoldHelper.FoldBills. It does nothing while the bill is being added or modified.
        /// </summary>
        internal virtual void DoSelectVch(object sender, EventArgs e)
        {
            if (GoodsBillState.BillCurrentState == BillCurrentState.Add || GoodsBillState.BillCurrentState == BillCurrentState.Modify)
                return;


            // A sales refund that already carries a member card id greater than zero is stopped.
            // CheckError receives the same condition as the guard, so it is true here.
            if (VchModel.VchType == VchType.SaleRefund && FormatData.ObjToDecimal(Form.lblVipCardID.Value) > 0)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(VchModel.VchType==VchType.SaleRefund && FormatData.ObjToDecimal(Form.lblVipCardID.Value) > 0, "您已经录入了会员卡，不能使用调单功能！");
            }

            // Focus moves to the warehouse field before the error is raised, so the user lands on
            // the missing input.
            if (VchModel.VchType == VchType.BuyRefundVoucher && string.IsNullOrEmpty(GoodsBill.Form.Ktype2.Value.ToString()))
            {
                GoodsBill.Form.Ktype2.Focus();
                UIUtils.CheckError(true, "必须输入退货仓库！");
            }



            // The code starts empty, and each matching group below overwrites it in order. A type
            // that falls into several groups ends with the code from the last match. A type that
            // matches none passes an empty string to FoldBills.
            string VoucherType = string.Empty;
            //选调进货单据
            if (VchTypeHelper.BillBuys(VchModel.VchType))
            {
                // The sender is treated as a Button. Its Name decides between the quotation source
                // and the ordinary one, so this handler expects to be wired to buttons.
                if ((sender as Button).Name == "Quotation")
                {
                    // When the system setting requires purchase bills to be filled from orders,
                    // the quotation path is refused with a message.
                    if (CarpaClient.SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(VchModel.VchType))
                    {
                        GraspMessageBox.Show("只能调订单执行");
                        return;
                    }
                    else
                    VoucherType = "XJD";
                }
                else
                    VoucherType = "JHD";
            }
            //选调配送签收、配送退货签收单据
            if (VchTypeHelper.BillApplys(VchModel.VchType) || VchModel.VchType == VchType.RationRefuMergRec)
            {
                VoucherType = "PSSHD";
            }
            //选调往来单据
            if (VchTypeHelper.BillComOths(VchModel.VchType) || VchTypeHelper.BillComFins(VchModel.VchType))
            {
                VoucherType = "SWW";
            }
            //选调销售订单进货订单采购合同
            if (VchTypeHelper.BillOrders(VchModel.VchType))
            {
                if ((sender as Button).Name == "Quotation")
                {
                    // Only PurOrder uses a different pair of codes for the two buttons. All other
                    // order types share the second pair.
                    if (VchModel.VchType == VchType.PurOrder)
                        VoucherType = "BJD";
                    else
                    VoucherType = "XJD"; 
                }
                else
                {
                    if (VchModel.VchType == VchType.PurOrder)
                        VoucherType = "JHD"; 
                    else
                        VoucherType = "SHD"; 
                }
            }
            //选调配送
            if (VchTypeHelper.BillRations(VchModel.VchType))
            {
                if (VchModel.VchType == VchType.RationRef)
                {
                    VoucherType = "YH";
                }
                else
                VoucherType = "PS"; 
            }
            //选调销售单据
            if (VchTypeHelper.BillSales( VchModel.VchType))
            {
                if ((sender as Button).Name == "Quotation")
                {
                    // This is the sales counterpart of the purchase check: the SysSaleDDOrder
                    // setting blocks quotation folding for those types.
                    if (CarpaClient.SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType))
                    {
                        GraspMessageBox.Show("只能调订单执行");
                        return;
                    }
                    else
                    VoucherType = "BJD";
                }
                else
                {
                    // Sales types not listed in this switch keep whatever code an earlier group
                    // set, or the empty string.
                    switch (VchModel.VchType)
                    {
                        case VchType.Lease:
                        case VchType.Sale:
                            VoucherType = "SHD";
                            break;
                        case VchType.SaleBak:
                            VoucherType = "JHD"; 
                            break;
                        case VchType.SaleRefund:
                            VoucherType = "SHT";
                            break;
                        case VchType.SalePrgRat:
                            VoucherType = "JHT";
                            break;
                        case VchType.ApplyBuy:
                            VoucherType = "WTJ";
                            break;
                        case VchType.ApplySale:
                            VoucherType = "STJ";
                            break;
                        case VchType.ApplyBuyRefund:
                            VoucherType = "WTT";
                            break;
                        case VchType.ApplyReturn:
                            VoucherType = "STT";
                            break;
                    }
                }
            }
            //选调生产
            if (VchTypeHelper.BillProdDraws(VchModel.VchType))
            {
                // Production draw bills match here, but the cost and finished-product checks that
                // follow can still overwrite the code.
                VoucherType = "PGD"; 
            }

            //成本调价单录入和审核可以选择委外入库单
            if (VchTypeHelper.BillProdCost(VchModel.VchType))
            {
                VoucherType = "WGRK";
            }
            if (VchTypeHelper.BillProdFins(VchModel.VchType))
            {
                VoucherType = "PGDW";
            }

            // These single-type checks come after the group checks, so they take precedence for
            // their types.
            if (VchModel.VchType == VchType.SaleRefundVoucher)
            {
                VoucherType = "SHT";
            }
            //独立订单
            if (VchModel.VchType == VchType.IndSaleInvoiceOrder)
            {
                VoucherType = "ISOR";
            }

            #region 实物盘点
            if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType))
            {
                // Other physical-stock types fall to the default and keep any earlier code.
                switch (VchModel.VchType)
                {
                    case VchType.DirectStocks:
                        VoucherType = "KRD";
                        break;
                    case VchType.DirectGoOut:
                        VoucherType = "KCD";
                        break;
                    case VchType.DirectAdjustment:
                        VoucherType = "KDD";
                        break;
                    default:
                        break;
                }
            }
            #endregion

            #region 物流派货
            if (VchModel.VchType == VchType.PlzRefuGoodsDistr)
            {
                VoucherType = "WLPHD";
            }
            #endregion


            if (VchModel.VchType == VchType.BuyClearChange || VchModel.VchType == VchType.BuyClearRefund)
            {
                VoucherType = "JJDF"; 
            }

            if (VchModel.VchType == VchType.SaleClearChange || VchModel.VchType == VchType.SaleClearRefund)
            {
                VoucherType = "JCDF"; 
            }
            if (VchModel.VchType == VchType.RationBorrowOther)
            {
                VoucherType = "JMDYH";
            }
            if (VchModel.VchType == VchType.RationBorrowPrgRat)
            {
                VoucherType = "JMDSH";
            }

            // The last value assigned above decides which source bills FoldBills offers for the
            // current form and data.
            BillFoldHelper.FoldBills(Form, Data, VoucherType);
        }

        /// <summary>
        /// Folds inspection-out bills into the current bill. The order-only settings are checked
        /// before the bill state, so the message can appear even while editing.
        /// </summary>
        internal void DoChoosePY(object sender, EventArgs e)
        {
            //选择批验调出单据
            if ((CarpaClient.SysCon.SysBuyDDOrder && VchTypeHelper.BuyDDOrderVchtypes(VchModel.VchType) || CarpaClient.SysCon.SysSaleDDOrder && VchTypeHelper.SaleDDOrderVchtypes(VchModel.VchType)))
            {
                GraspMessageBox.Show("只能调订单执行");
                return;
            }

            // As in DoSelectVch, folding is refused while the bill is being added or modified.
            if (GoodsBillState.BillCurrentState == BillCurrentState.Add || GoodsBillState.BillCurrentState == BillCurrentState.Modify)
                return;
            string VoucherType = string.Empty;
            // The three type lists are checked in sequence, and a type matching none of them sends
            // an empty code to FoldBills.
            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.ComPurRat, VchType.SaleRefund, VchType.ReAcceptApp, VchType.PrAdditions }))
            {
                VoucherType = "CKDR";
            }
            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.Sale, VchType.SalePrgRat, VchType.ComSaleReceipt, VchType.PrDeduct }))
            {
                VoucherType = "CKDC";
            }
            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.BuyAdjustmentVoucher, VchType.SaleAdjustmentVoucher }))
            {
                VoucherType = "CKDD";
            }

            BillFoldHelper.FoldBills(Form, Data, VoucherType);
        }

        /// <summary>
        /// 商品分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPtypeDistribution(object sender, EventArgs e)
        {
            // Voucher types in this list have no product distribution view, so the handler returns
            // at once for them.
            if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] {VchType.SaleBillLease, VchType.PostStockScPt, VchType.PostStockJHT,
                    VchType.PlzRefu, VchType.PlzPayRefund,
                    VchType.ScCusFin, VchType.ScCusSep, VchType.ScCusScPt, VchType.ScSupFin, VchType.ScSupSep, VchType.ScSupScPt,
                    VchType.ScCusRat, VchType.SaleOrder, VchType.BuyOrder, VchType.BuyClearChange, VchType.SaleCtr,VchType.BuyCtr, VchType.SaleDD, VchType.BuyBD, VchType.BuyProRat, VchType.BuyPrgSdRat,
                    VchType.ApplyBuy,VchType.ApplySale, VchType.BillProdCost,VchType.BillProdFins, VchType.SaleClearChange, VchType.RtnPurchase, VchType.RtnSale})) return;

            IHashObject currentGridHash;
            // For these two types, when the first grid is selected, the product is taken from the
            // selected row of Grid2 instead.
            if (VchModel.VchType == VchType.PlzRefuGoodsDistr && GoodsBillState.SelectGridName == "Grid")//物流派货单商品分布
            {
                currentGridHash = Form.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid2").SelectedRowData;
            }
            else if (VchModel.VchType == VchType.RationRec && GoodsBillState.SelectGridName == "Grid")
            {
                currentGridHash = Form.FindControl<Galbenia.Windows.Controls.XWGrid>("Grid2").SelectedRowData;
            }
            else
            {
                currentGridHash = Form.FindControl<Galbenia.Windows.Controls.XWGrid>(GoodsBillState.SelectGridName).SelectedRowData;
            }
            if (currentGridHash == null || currentGridHash.Count == 0)
            {
                return;
            }
            // Rows without a product id, such as blank or summary rows, cannot be looked up.
            if (!currentGridHash.ContainsKey("ptypeid"))
            {
                return;
            }
            // On item bills, rows whose typestate is 1 are skipped.
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                if (currentGridHash.GetValue<int>("typestate", 0) == 1)
                {
                    return;
                }
            }
            // The product type is read from the base-info cache. A value of 1 marks a service
            // product, and the error condition repeats that test.
            if ((int)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", currentGridHash.GetValue<string>("ptypeid"), "ptypetype") == 1)
            {
                Form.IsKeyPressed.Value = false;
                UIUtils.CheckError(((int)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", currentGridHash.GetValue<string>("ptypeid"), "ptypetype") == 1), "服务商品不能查看商品分布！");
            }
            PageAction action = null;
            // Physical-stock bills open a separate distribution report behind permission 752. All
            // other bills use permission 249. A failed check ends the method.
            if (VchTypeHelper.PhysicalStocksVchtypes(VchModel.VchType))
            {
                if (CarpaClient.Common.LimitUtils.Limit(752, OperatorLimit.cash, true) == false)
                    return;
                action = new Report.PhysicalProdFBListAction();
            }
            else
            {
                if (CarpaClient.Common.LimitUtils.Limit(249, OperatorLimit.cash, true) == false)
                    return;
                action = new Report.ProdFBListAction();
            }
            action.PageParams["ptypeid"] = currentGridHash["ptypeid"];
            // Print permission 248 becomes the flag 1 or 0 for the report.
            action.PageParams["arightprint"] = CarpaClient.Common.LimitUtils.Limit(248, OperatorLimit.print) ? 1 : 0;
            action.PageParams["period"] = string.Empty;
            action.PageParams["ktypeid"] = "00000"; 
            action.PageParams["operator"] = UserInfo.UserID;
            // norighy is 1 when permission 727 is missing and 0 when it is granted, so the report
            // always receives an explicit value.
            if (CarpaClient.Common.LimitUtils.Limit(727) == false)
            {
                action.PageParams["norighy"] = 1;
            }
            else
            {
                action.PageParams["norighy"] = 0;
            }
            action.ExecuteModal();
        }
    }
}
