/*
 * Carries a picked product's batch data and prices onto a bill grid row (a row is an IHashObject
 * keyed by column name). DealSelectPtypeInfo runs after a batch entry is chosen: it copies the
 * batch fields, then sets cost price, price and quantity according to the bill type and the
 * product's cost model. SetMuTiKtype fills a row's empty ktypeid and ktypeid2 from the header
 * Ktype and Ktype2 fields, and only when CheckMutiKtype allows it. GetOneTrackPrice builds a
 * request from the bill type, the header and the row, gets a price from CalculateData or from the
 * row's cached "resultData", then writes price, discount and promotion status back onto the row.
 */
using CarpaClient.Bill;
using CarpaClient;
using CarpaClient.Other;
using CarpaClient.Vch;
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using SelneFen.Other;
using SelneFen;
using CarpaServer.Common.Proxy;
using System.Windows.Media.Effects;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 单据业务逻辑处理
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        #region 方法


        public override void DealSelectPtypeInfo(IHashObject rowData, IHashObject selectedData)
        {
            string ptypeid = rowData.GetValue<string>("ptypeid", String.Empty);
            if (ptypeid == String.Empty)
                return;

            // Runs for every row that has a ptypeid, before the bill-type check below, so it also
            // runs for bill types that get no batch handling.
            GetSnEditAction.SetKAndSltype(this.VchModel.VchType, rowData, selectedData, true);

            // Only these bill types get batch handling; for every other type the method stops
            // after the call above.
            if (VchTypeHelper.SelectJobVchtypes(this.VchModel.VchType) || this.VchModel.VchType == VchType.CostAdjustBill || VchTypeHelper.BillSwitchs(this.VchModel.VchType))
            {

                CostModel model = AppUtilsClient.GetCostModel(ptypeid);
                // This bill type copies the batch fields whatever the cost model is, and does no
                // cost or price work.
                if (this.VchModel.VchType == VchType.AJJifengDuiHuan)
                {
                    rowData["prodate"] = selectedData.GetValue<string>("prodate", String.Empty);
                    rowData["usefulenddate"] = selectedData.GetValue<string>("usefulenddate", String.Empty);
                    rowData["blockno"] = selectedData.GetValue<string>("blockno", String.Empty);
                    rowData["goodsno"] = selectedData.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = selectedData.GetValue<string>("goodsbatchid", String.Empty);
                    rowData["goodsorderid"] = selectedData.GetValue<string>("goodsorderid", String.Empty);
                }
                else if (model == CostModel.Batch)//批次模式
                {
                    rowData["prodate"] = selectedData.GetValue<string>("prodate", String.Empty);
                    rowData["usefulenddate"] = selectedData.GetValue<string>("usefulenddate", String.Empty);
                    rowData["blockno"] = selectedData.GetValue<string>("blockno", String.Empty);
                    rowData["goodsno"] = selectedData.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = selectedData.GetValue<string>("goodsbatchid", String.Empty);
                    rowData["goodsorderid"] = selectedData.GetValue<string>("goodsorderid", String.Empty);

                    // A goodsorder of 0 means no batch order was picked: the batch fields were
                    // still copied above (as 0 and empty), but no cost is set.
                    if (selectedData.GetValue<int>("goodsorder", 0) == 0)
                        return;

                    if (VchTypeHelper.BillSwitchs(this.VchModel.VchType))
                    {
                        // For switch bills the method goes on only in two cases:
                        // BranchProfitAnalysis with Grid selected, or BranchPriceHandling with
                        // Grid2 selected. Every other switch bill returns here after the batch
                        // fields are copied.
                        if (!(this.VchModel.VchType == VchType.BranchProfitAnalysis && this.GoodsBillState.SelectGridName == this.Form.Grid.Name))
                        {
                            if (!(this.VchModel.VchType == VchType.BranchPriceHandling && this.GoodsBillState.SelectGridName == this.Form.Grid2.Name))
                            {

                                return;
                            }
                        }
                    }

                    if (VchTypeHelper.BillChanges(this.VchModel.VchType))
                    {
                        // Saves the batch cost as oldcostprice before any branch below overwrites
                        // costprice.
                        rowData["oldcostprice"] = selectedData.GetValue<decimal>("costprice", 0M);
                    }


                    switch (this.VchModel.VchType)
                    {

                        case VchType.BillOfImportation:
                            {
                                // Rows where snmancode is not 1 get qty converted from base units:
                                // goodsqty 24 with urate 12 gives qty 2. The unit cost is then
                                // scaled up the same way, so costprice 1.5 × 12 = 18 before
                                // FormatPrice.
                                if (rowData.GetValue<int>("snmancode", 0) != 1) rowData["qty"] = selectedData.GetValue<decimal>("goodsqty", 0M) / rowData.GetValue<decimal>("urate", 0);
                                rowData["costprice"] = FormatData.FormatPrice((selectedData.GetValue<decimal>("costprice", 0M)) * rowData.GetValue<decimal>("urate", 0));
                                ClientBillUtils.RowComput(rowData, "costprice");


                                // All three branches make the same SetMixQty and RowComput calls,
                                // so qty is recomputed on every path whatever snmancode, pgmancode
                                // and TraDevVersion hold.
                                if (rowData.GetValue<int>("snmancode", 0) != 1 && SysData.TraDevVersion == 3)
                                {
                                    ClientBillUtils.SetMixQty(rowData, ptypeid, rowData.GetValue<decimal>("qty", 0), rowData.GetValue<int>("unit", 0),1);
                                    ClientBillUtils.RowComput(rowData, "qty");
                                }
                                else if (rowData.GetValue<int>("pgmancode", 0) == 0 && SysData.TraDevVersion == 2)
                                {
                                 ClientBillUtils.SetMixQty(rowData, ptypeid, rowData.GetValue<decimal>("qty", 0), rowData.GetValue<int>("unit", 0), 1);
                                    ClientBillUtils.RowComput(rowData, "qty"); 
                                }
                                else
                                {
                                  ClientBillUtils.SetMixQty(rowData, ptypeid, rowData.GetValue<decimal>("qty", 0), rowData.GetValue<int>("unit", 0),1);
                                    ClientBillUtils.RowComput(rowData, "qty");
                                }
                            } break;
                        case VchType.ItemTransferIn:
                            {
                                // costprice keeps the batch's base-unit cost, while price is
                                // scaled by urate: 2.00 × 6 gives 12.00. RowComput follows each
                                // assignment so that dependent columns are recomputed from that
                                // field.
                                rowData["costprice"] = FormatData.FormatPrice(selectedData.GetValue<decimal>("costprice", 0M));
                                ClientBillUtils.RowComput(rowData, "costprice");
                                rowData["price"] = FormatData.FormatPrice(selectedData.GetValue<decimal>("costprice", 0M) * rowData.GetValue<decimal>("urate", 0));
                                ClientBillUtils.RowComput(rowData, "price");
                            } break;
                        default:
                            // Other bill types take the batch cost price as it is, without
                            // FormatPrice.
                            rowData["costprice"] = selectedData.GetValue<decimal>("costprice", 0M);
                            ClientBillUtils.RowComput(rowData, "costprice");
                            break;
                    }



                    // For these bill families the price column (its name is resolved by
                    // VchColConGetFeild) is also set to batch cost × urate. This overwrites any
                    // price set by the switch above.
                    if (VchTypeHelper.BillLends(this.VchModel.VchType) || VchTypeHelper.BillComOths(this.VchModel.VchType) || VchTypeHelper.BillProduces(this.VchModel.VchType) || VchTypeHelper.BillProdDraws(this.VchModel.VchType))
                    {
                        rowData[VchColConGetFeild("price")] = FormatData.FormatPrice(selectedData.GetValue<decimal>("costprice", 0M) * rowData.GetValue<decimal>("urate", 0));
                        ClientBillUtils.RowComput(rowData, VchColConGetFeild("price"));
                    }

                }
                else
                {
                    // Products that are not in batch mode have all batch fields cleared, vchmemo
                    // included, so values from an earlier selection do not stay on the row.
                    rowData["goodsno"] = 0;
                    rowData["prodate"] = string.Empty;
                    rowData["usefulenddate"] = string.Empty;
                    rowData["blockno"] = string.Empty;
                    rowData["vchmemo"] = string.Empty;
                    rowData["goodsbatchid"] = string.Empty;
                    rowData["goodsorderid"] = string.Empty;
                }
            }
        }
        internal void SetMuTiKtype(IHashObject rowData)
        {
            // Does nothing for a null row or when CheckMutiKtype is false.
            if (rowData == null) return;
            if (!CheckMutiKtype()) return;
            // With flag 0 the value comes from Ktype. With any other flag it comes from Ktype2,
            // except that MaterialPicking still uses Ktype.
            string ve = rowData.GetValue<int>("flag") == 0 ? Convert.ToString(this.Form.Ktype.Value).Trim() : (this.VchModel.VchType == VchType.MaterialPicking ? Convert.ToString(this.Form.Ktype.Value).Trim() : Convert.ToString(this.Form.Ktype2.Value).Trim());
            // Physical-stock bill types other than PDMultiWarehouses always take Ktype2, whatever
            // the flag is.
            if (VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType) && this.VchModel.VchType != VchType.PDMultiWarehouses)
            {
                ve = FormatData.ObjToString(this.Form.Ktype2.Value).Trim();

            }
            // Fills ktypeid only while it is empty, so a value already on the row is never
            // overwritten.
            if (!string.IsNullOrEmpty(ve) && string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid", string.Empty)))
            {
                ClientBillUtils.SetKtypeValue(rowData, ve);
            }
            // ktypeid2 is filled from the header Ktype2 only for these four bill types, and only
            // while the row's own value is empty.
            if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.PurchaseOrder, VchType.BillOfImportation, VchType.ItemTransferIn, VchType.PDMultiWarehouses) && !CustomString.Empty(Convert.ToString(this.Form.Ktype2.Value)) && rowData.GetValue<string>("ktypeid2", String.Empty) == string.Empty)
            {
                string mutiKtype2Value = Convert.ToString(this.Form.Ktype2.Value);
                ClientBillUtils.SetKtype2Value(rowData, mutiKtype2Value);
            }
            if (VchTypeHelper.BillSwitchs(this.VchModel.VchType) && rowData.GetValue<int>("flag") == 1 && !CustomString.Empty(Convert.ToString(this.Form.Ktype2.Value)) && rowData.GetValue<string>("ktypeid", String.Empty) == string.Empty)
            {
                ClientBillUtils.SetKtypeValue(rowData, ve);
            }
            // Produce bill types and physical-stock types other than PDMultiWarehouses fall back
            // to Ktype2 if ktypeid is still empty at this point.
            if (VchTypeHelper.ProduceVchtype(this.VchModel.VchType) || (VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType) && this.VchModel.VchType != VchType.PDMultiWarehouses))
            {
                if (!CustomString.Empty(Convert.ToString(this.Form.Ktype2.Value)) && rowData.GetValue<string>("ktypeid", String.Empty) == string.Empty)
                {
                    string mutiKtype2Value = Convert.ToString(this.Form.Ktype2.Value);
                    ClientBillUtils.SetKtypeValue(rowData, mutiKtype2Value);
                }
            }
        }

        /// <summary>
        /// 供应商价格接口
        /// </summary>
        /// <param name="rowData"></param>
        public override void GetOneTrackPrice(IHashObject rowData)
        {

            IHashObject par = new HashObject();
            IHashObject result = new HashObject();
            string expandparam = string.Empty;
            int vchType = 0;

            // The blocks below are independent ifs, so when a bill type matches more than one
            // family, the block that comes later sets the final vchType and expandparam.
            if (CarpaClient.VchTypeHelper.BillBuys(this.VchModel.VchType))
            {
                expandparam = "";
                vchType = (int)CarpaServer.Common.Proxy.VchType.PurchaseMosaic;
            }
            if (CarpaClient.VchTypeHelper.BillOrders(this.VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.Dingcan)
                {
                    vchType =(int)CarpaServer.Common.Proxy.VchType.Purchase;
                }
                else
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.PurchaseMosaic;
                }
            }
            if (CarpaClient.VchTypeHelper.BillSales(this.VchModel.VchType))
            {
              
                if (VchModel.VchType==VchType.Purchase)
                {
                    // Because of operator precedence, a blank card ID gives "0" with no comma in
                    // the else branch, while card "V12" gives "V12,". Purchase always gets card
                    // (or "0"), a comma and the bill date.
                    expandparam = (String.IsNullOrEmpty(Convert.ToString(this.Form.lblVipCardID.Value)) ? "0" : Convert.ToString(this.Form.lblVipCardID.Value)) + "," + VchModel.BillDate;
                }
                else
                {
                    expandparam = String.IsNullOrEmpty(Convert.ToString(this.Form.lblVipCardID.Value)) ? "0" : Convert.ToString(this.Form.lblVipCardID.Value) + ",";
                }

                // Sales bill types that are in neither list keep the vchType set by the earlier
                // blocks, or 0 if none matched.
                if(CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType,CarpaServer.Common.Proxy.VchType.Inbound,CarpaServer.Common.Proxy.VchType.SaleBill,CarpaServer.Common.Proxy.VchType.AJSaleReturn,CarpaServer.Common.Proxy.VchType.CCZKAOSBalance))//零售单
                {
                      vchType= (int)CarpaServer.Common.Proxy.VchType.PurchaseMosaic;
                }
               


                if (CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, CarpaServer.Common.Proxy.VchType.Purchase, CarpaServer.Common.Proxy.VchType.Sales, CarpaServer.Common.Proxy.VchType.CCZKAOSBalance1,CarpaServer.Common.Proxy.VchType.CCZKYCBalance,CarpaServer.Common.Proxy.VchType.OutstockChange))//批发单
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.Purchase;
                }
            }
            if (CarpaClient.VchTypeHelper.BillSwitchs(VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.BranchPriceHandling)
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.Purchase;
                }
                else
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.PurchaseMosaic;
                }
            }
            if (CarpaClient.VchTypeHelper.AskQuoteVchtypes(VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.ReplyPrice)
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.PurchaseMosaic;
                }
                else
                {
                    vchType = (int)CarpaServer.Common.Proxy.VchType.Purchase;
                }
            }
            // Item bills override every earlier choice with Purchase and an empty expandparam.
            if (CarpaClient.VchTypeHelper.IsItemBill(VchModel.VchType)) //单品
            {
                vchType = (int)CarpaServer.Common.Proxy.VchType.Purchase;
                expandparam = string.Empty;
            }
            // Appends the bill date here; when expandparam is empty it becomes a leading comma
            // followed by the date.
            if(VchModel.VchType==VchType.GoodsMix||VchModel.VchType==VchType.Dingcan)
            {
                expandparam = expandparam + "," + VchModel.BillDate;
            }
            par["ptypeid"] = rowData.GetValue<string>("ptypeid");
            par["btypeid"] = CarpaClient.FormatData.ObjToString(this.Form.Btype.Value);
            // The row's own ktypeid is used only when CheckMutiKtype allows it and the row has
            // one; otherwise the header Ktype is used.
            par["ktypeid"] = this.CheckMutiKtype() && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)) ? rowData.GetValue<string>("ktypeid") : CarpaClient.FormatData.ObjToString(this.Form.Ktype.Value);
            // For these bill types vchType is replaced by the form's VchType value, which discards
            // every choice made above.
            if (CarpaClient.VchTypeHelper.RationVchtype(this.VchModel.VchType))  //调拨
            {
                par["ndxktypeid"] = this.Form.Ktype.Value;
                par["ndxktypeid2"] = this.Form.Ktype2.Value;

                // For ItemExchange, ndxktypeid2 takes the row or header Ktype instead of Ktype2.
                if (this.VchModel.VchType == VchType.ItemExchange)
                    par["ndxktypeid2"] = this.CheckMutiKtype() && !CustomString.Empty(rowData.GetValue<string>("ktypeid", string.Empty)) ? rowData.GetValue<string>("ktypeid") : CarpaClient.FormatData.ObjToString(this.Form.Ktype.Value);

                vchType = (int)Form.VchType.Value;
            }
            if (CarpaClient.VchTypeHelper.FranchiserVchtypes(this.VchModel.VchType))  //出入库
            {
                par["ndxktypeid"] = this.Form.Ktype.Value;
                vchType = (int)Form.VchType.Value;
            }
            par["unit"] = rowData.GetValue<int>("unit");
            par["expandparam"] = expandparam;
            par["vchtype"] = vchType;
            par["urate"] = rowData.GetValue<decimal>("urate", 0);
            // A visible price type adds prtypeid and forces RCal, so the price is then always
            // fetched from CalculateData and not from the cache.
            if (this.Form.PriceType.IsVisible)
            {
                par["prtypeid"] = this.Form.PriceType.Tag;
                rowData["RCal"] = true;
            }
            bool RCal = rowData.GetValue<bool>("RCal", false);
            IHashObject resultData;
            // Without RCal the cached TrackPrice under resultData is used. If it is missing, an
            // empty HashObject is used, so the later lookups fall back to 0 or empty.
            if (RCal)
            {
                result = CalculateData.DoSaleBillGetPrice(par);
            }
            else
            {
                resultData = rowData.GetValue<IHashObject>("resultData", new HashObject());
                result = resultData.GetValue<IHashObject>("TrackPrice", new HashObject());
            }
            // When IsDisDiscount is false, the trace discount is reset to 1 for every bill type
            // except the two listed.
            if (!IsDisDiscount())
            {
                if (!(CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.ReplyPrice, VchType.OrderByGoodsTraceNoSale)))
                {
                    result["tracediscount"] = 1;
                }

            }
            if (VchTypeHelper.IsItemBill(this.VchModel.VchType))
            {
                // Item bills copy the raw traceprice value, including null if the result lacks it.
                rowData["traceprice"] = result["traceprice"];
            }

            // For full-promotion bill types, a memo containing that marker text is cleared before
            // pricing, so that memo does not stay after a new price lookup.
            if (VchTypeHelper.FullPromoVchTypes(VchModel.VchType) && rowData.GetValue<string>("vchmemo", string.Empty).Contains("单品买满"))
            {
                rowData["vchmemo"] = string.Empty;
            }

            if (CarpaClient.VchTypeHelper.BillSales(this.VchModel.VchType) || this.VchModel.VchType == VchType.Dingcan || this.VchModel.VchType == VchType.GoodsMix)
            {
                if (!CustomString.Empty(result.GetValue<string>("expandvalue", String.Empty)))
                {
                    if (CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.Purchase, VchType.Dingcan, VchType.GoodsMix))
                    {
                        // expandvalue is comma-separated, and its third element (index 2) is the
                        // promotion code. It must have at least three parts, or the indexing
                        // throws.
                        rowData["promovchcode"] = result["expandvalue"].ToString().Split(',')[2];
                    }
                }
                // 参与促销
                if (CarpaClient.FormatData.StringToInt32(rowData.GetValue<string>("promovchcode", String.Empty), 0) != 0)
                {
                    //新的计算价格就好了
                    rowData[VchColConGetFeild("price")] = result.GetValue<decimal>("traceprice", 0M);
                    // A promotion code that parses to non-zero means the row takes traceprice with
                    // discount 1 and the promotion status text. The return skips all of the
                    // discount logic below.
                    rowData["discount"] = 1;//折扣;
                    rowData["pstutas"] = "促销价";
                    return;
                }
                // A row flagged NormalCardSelected with a blank status only has the flag cleared,
                // and its price is left untouched. Any other row has its status cleared and goes
                // on to normal pricing.
                if (rowData.GetValue<bool>("NormalCardSelected", false) && rowData.GetValue<string>("pstutas", String.Empty) == "")
                {
                    rowData["NormalCardSelected"] = false;
                    return;
                }
                else
                {
                    rowData["pstutas"] = "";
                }
            }

            // DisCountSales takes the raw traceprice and returns before any discount is set.
            if (VchModel.VchType == VchType.DisCountSales)
            {
                rowData[VchColConGetFeild("price")] = result["traceprice"];
                return;
            }

            // Every bill type except these four gets traceprice as its price; the four keep the
            // price they already have.
            if (!(CarpaClient.VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.PurchaseOrder, VchType.BillOfImportation, VchType.MaterialPicking,VchType.ItemStockProduce)))
            {
                rowData[VchColConGetFeild("price")] = result.GetValue<decimal>("traceprice", 0M);
            }

            decimal defDiscount = 0M;

            if (!CustomString.Empty(result.GetValue<string>("expandvalue", string.Empty)))
            {
                // defDiscount stays 0 unless the fourth element (index 3) of expandvalue is 0 or
                // does not parse: "8,a,b,0" gives VchModel.DefDiscount. expandvalue needs at least
                // four parts.
                if (CarpaClient.FormatData.StringToInt32(result["expandvalue"].ToString().Split(',')[3], 0) == 0)
                {
                    defDiscount = this.VchModel.DefDiscount;
                }

            }
            // Franchiser bill types always use the model's default discount.
            if (CarpaClient.VchTypeHelper.FranchiserVchtypes(this.VchModel.VchType))
            {
                defDiscount = this.VchModel.DefDiscount;
            }
            if (!CarpaClient.VchTypeHelper.RationVchtype(this.VchModel.VchType))
            {
                // Sale bills change discount only when a default discount exists or
                // CheckSysDisCountPursue is true, and they pass the trace discount. Other bill
                // types always pass 1. Ration bill types skip this block and keep their discount.
                if (GoodsBill.BillType == BillType.SaleBill)
                {
                    if (this.VchModel.DefDiscount != 0 || CheckSysDisCountPursue())
                    {
                        rowData["discount"] = AppUtilsClient.CheckDefDiscount(this.VchModel.VchType, defDiscount, result.GetValue<decimal>("tracediscount", 0M));
                    }
                }
                else
                {
                    rowData["discount"] = AppUtilsClient.CheckDefDiscount(this.VchModel.VchType, defDiscount, 1);
                }
            }
            if (CarpaClient.VchTypeHelper.BillSales(this.VchModel.VchType) || this.VchModel.VchType == VchType.GoodsMix)
            {
                if (!CustomString.Empty(result.GetValue<string>("expandvalue", String.Empty)))
                {
                    // A first expandvalue element of "8" forces discount back to 1, overriding the
                    // value set above.
                    if (result.GetValue<string>("expandvalue", String.Empty).Split(',')[0] == "8")
                    {
                        rowData["discount"] = 1;
                    }
                }
            }
            //领料 内部领料加工单领用用标准成本
            if (this.VchModel.VchType == VchType.MaterialPicking || CarpaClient.VchTypeHelper.ProduceVchtype(this.VchModel.VchType) )
            {
                // Set last, so for these bill types discount 1 overrides every earlier assignment.
                rowData["discount"] = 1;                      
            }               

        }
        #endregion
    }
}
