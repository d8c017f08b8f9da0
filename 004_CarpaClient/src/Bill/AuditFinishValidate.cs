/*
 * Decides whether a goods bill may be posted by checking its audit state before posting continues.
 * BeginInvoke fetches the voucher type's advanced-audit settings from the server. When advanced
 * audit is on with more than one level, it runs HightAuditCheck; otherwise it falls back to the
 * level-0 audit flow check. HightAuditCheck walks levels 2 to 5 through GetCheckResult and records
 * the outcome in the form's HightAudit field. GetCheckResult reads the bill's grids, totals and
 * detail models on the form, together with that level's server settings. It returns false as soon
 * as one enabled condition matches the bill and that level has not been passed.
 */
using CarpaClient;
using CarpaClient.Bill;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;

using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// Works as one step of an execute chain: the invoker it returns either continues with Invoke
    /// or stops with NetworkFaildInvoke and a message.
    /// </summary>
    public class AuditFinishValidate : GoodsValidation, IExecuteInvoker
    {
        public AuditFinishValidate(GoodsBill bill)
            : base(bill)
        {


        }

        /// <summary>
        /// The server call is asynchronous, so the decision is made inside its callback; the model
        /// is captured before the invoker is built.
        /// </summary>
        public ExecuteInvoker BeginInvoke()
        {
            var model = GoodsBill.BillModel;
            return new ExecuteInvoker(e =>
            {
                GoodsBill.BillWebService.GetHightAuditData((int)model.VchType, data =>
                {
                    // Advanced audit applies only when hightaudit is 1 and inputn is above 1; for
                    // example, hightaudit 1 with inputn 1 takes the graded-audit branch instead.
                    if (data.GetValue<int>("hightaudit", 0) == 1 && data.GetValue<int>("inputn", 0) > 1)
                    {
                        // Passing true skips HightAuditCheck's own repeat of the condition just
                        // tested.
                        if (!HightAuditCheck(model, data, true))
                        {
                            e.NetworkFaildInvoke("这张单据采用高级审核，现在还没审核完，不能过账！");
                            return;
                        }
                    }
                    else if (!ClientBillUtils.CheckAuditFlow(base.Form, 0))
                    {
                        // Reached when advanced audit does not apply and the level-0 audit flow
                        // check fails.
                        e.NetworkFaildInvoke("这张单据采用分级审核，现在还没审核完，不能过账！");
                        return;
                    }   
                
                    // Only reached when neither branch failed; it lets the chain continue.
                    e.Invoke();
                
                });
            });
        }

        /// <summary>
        /// Returns true only when every level from 2 to 5 passes GetCheckResult, and stores the
        /// outcome in Form.HightAudit (1 on success, 0 otherwise). With isHightAudit false, it
        /// first retests the settings. It returns false, with HightAudit 0, when advanced audit is
        /// off or has at most one level.
        /// </summary>
        public bool HightAuditCheck(IBillClientModel model, IHashObject data, bool isHightAudit = false)
        {
            if (!isHightAudit)
            {
                if (data.GetValue<int>("hightaudit", 0) == 0 || data.GetValue<int>("inputn", 0) <= 1)
                {
                    this.Form.HightAudit.Value = 0;
                    return false;
                }
            }
            
            // Level 1 is not checked here, and the loop stops at the first failing level, so later
            // levels are never queried.
            for (int i = 2; i <= 5; i++)
            {
                bool isnext = GetCheckResult(model, i);
                if (!isnext)
                {
                    this.Form.HightAudit.Value = 0;
                    return false;
                }
            }
            this.Form.HightAudit.Value = 1;
            return true;
        }
        /// <summary>
        /// Synchronous counterpart of the request BeginInvoke makes; it returns the server's
        /// settings object as received.
        /// </summary>
        public IHashObject GetHightAuditData(int vchtype)
        {
            IHashObject data = GoodsBill.BillWebService.GetHightAuditData(vchtype);
            return data;

        }
        /// <summary>
        /// Returns true when the given level does not hold the bill back. A saved bill (VchCode not
        /// 0) whose audit flow already shows this level passed returns true at once. Otherwise the
        /// level's settings decide: ckall defers entirely to the level-0 flow check. Each other
        /// enabled condition returns false when it matches the bill, tested in the order cost
        /// price, price, total, quantity, ckml, ckxy, ckys.
        /// </summary>
        public bool GetCheckResult(IBillClientModel model, int level, string orderby = "asc")
        {
            if (model.VchCode != 0)
            {
                var ready = ClientBillUtils.CheckAuditFlow(base.Form, level, orderby);
                if (ready)
                {
                    return true;
                }
            }
            // The list is fetched on every call, so HightAuditCheck makes one request per level it
            // reaches; GetAuditData picks this level's entry from it.
            var templist = GoodsBill.BillWebService.GetHightAuditList((int)model.VchType);
            IHashObject level1 = CarpaClient.Vch.ClientBillUtils.GetAuditData(level, templist);
            var ckall = level1.GetValue<bool>("ckall", false);
            if (ckall)
            {
                return ClientBillUtils.CheckAuditFlow(base.Form, 0);
            }
            var ckCostPrice = level1.GetValue<bool>("ckcostprice", false);
            var ckPrice = level1.GetValue<bool>("ckprice", false);
            var cktotal = level1.GetValue<bool>("cktotal", false);
            var ckqty = level1.GetValue<bool>("ckqty", false);
            var ckml = level1.GetValue<bool>("ckml", false);
            var ckxy = level1.GetValue<bool>("ckxy", false);
            var ckys = level1.GetValue<bool>("ckys", false);

            // Limited to voucher types accepted by CheckSalePLiCostPVchTypes that are neither
            // order types nor POSPLSetSaleExOut; the ckml, ckxy and ckys checks below use the same
            // filter.
            if (ckCostPrice && VchTypeHelper.CheckSalePLiCostPVchTypes(model.VchType) && !(VchTypeHelper.OrderVchtypes(model.VchType)) && model.VchType != VchType.POSPLSetSaleExOut)
            {
                IList saveDataDeep;
                // POSSale keeps its rows in Grid2; every other type is read from Grid.
                if (model.VchType == VchType.POSSale)
                {
                    saveDataDeep = Form.Grid2.SaveData();
                }
                else
                {
                    saveDataDeep = Form.Grid.SaveData();
                }
                IList list = new List<IHashObject>();
                foreach (IHashObject row in saveDataDeep)
                {
                    string ptypeid = row.GetValue<string>("ptypeid", string.Empty);
                    string ktypeid;
                    // The row's own warehouse is used only when CheckMutiKtype allows several
                    // warehouses and the row has a non-empty ktypeid; otherwise the form's Ktype
                    // value is used.
                    if (ClientBillUtils.CheckMutiKtype((int)model.BillType, model.VchType, 0) && row.GetValue<string>("ktypeid", string.Empty) != string.Empty)
                    {
                        ktypeid = row.GetValue<string>("ktypeid", string.Empty);
                    }
                    else
                    {
                        ktypeid = (string)base.Form.Ktype.Value;
                    }
                    // The quantity is sent negated and, when the row has a unit, scaled by that
                    // unit's rate: qty 5 with urate 12 gives -60.
                    decimal qty = new decimal(-1) * row.GetValue<decimal>("qty", new decimal(0));
                    decimal urate = Convert.ToDecimal(ClientBillUtils.GetUnitBaseInfo("urate", ptypeid, row.GetValue<int>("unit", 0)));
                    if (row.GetValue<decimal>("unit", new decimal(0)) != new decimal(0))
                    {
                        qty = FormatData.FormatQty(qty * urate);
                    }

                    IHashObject info = new HashObject();
                    info["ptypeid"] = ptypeid;
                    info["ktypeid"] = ktypeid;
                    info["ucode"] = row.GetValue<decimal>("unit", new decimal(0));
                    // Values below -1000000000 are clamped to that bound, so -2000000000 is sent
                    // as -1000000000.
                    info["qty"] = qty < new decimal(-1000000000) ? new decimal(-1000000000) : qty;
                    info["costmode"] = AppUtilsClient.GetCostModel(ptypeid);
                    info["costtotal"] = 0;
                    info["prodate"] = row.GetValue<string>("prodate", string.Empty);
                    info["jobnumber"] = row.GetValue<string>("blockno", string.Empty);
                    info["usefulenddate"] = row.GetValue<string>("usefulenddate", string.Empty);
                    info["price"] = row.GetValue<decimal>("price", new decimal(0));
                    info["btypeid"] = model.BtypeID;
                    info["vchtype"] = (int)model.VchType;
                    list.Add(info);

                    // An unsaved bill (VchCode 0) is judged on each row's own auditcostprice and
                    // fails when price is at or below it, for example price 8 against 10. Saved
                    // bills are judged by the server below.
                    if (model.VchCode == 0)
                    {
                        decimal auditCostPrice = row.GetValue<decimal>("auditcostprice", new decimal(0));
                        if (row.GetValue<decimal>("price", new decimal(0)) <= auditCostPrice)
                        {
                            return false;
                        }
                    }
                }

                // Only positive voucher codes reach the server check, although the list is built
                // either way.
                if (model.VchCode > 0)
                {
                    IList dataList = GoodsBill.BillWebService.HightAuditCostPrice(list, "");

                    foreach (IHashObject item in dataList)
                    {
                        // Each costprice string holds '*'-separated entries of the form a#b, and
                        // the level fails when b is at or below a. For "12#10*8#9", the first
                        // entry gives 10 <= 12 and returns false before the second is read.
                        string str = item.GetValue<string>("costprice", string.Empty);
                        string[] items = str.Split(new char[] { '*' });
                        for (int i = 0; i <= items.Length - 1; i++)
                        {
                            if (!(string.IsNullOrEmpty(items[i])))
                            {
                                string[] temp = items[i].Split(new char[] { '#' });
                                if (FormatData.ObjToDecimal(temp[1]) <= FormatData.ObjToDecimal(temp[0]))
                                {
                                    return false;
                                }

                            }
                        }

                    }
                }
            }

            if (ckPrice)
            {
                // A copy of info is added for each row, so every entry carries its own row's values.
                List<IHashObject> priceSaveDataDeep = new List<IHashObject>();
                IHashObject info = new HashObject();
                info["ktypeid"] = "";
                info["qty"] = 0;
                info["costmode"] = 0;
                info["costtotal"] = 0;
                info["prodate"] = "";
                info["usefulenddate"] = "";
                info["jobnumber"] = "";
                info["btypeid"] = model.BtypeID;
                info["vchtype"] = (int)model.VchType;
                // ckpriceprice names the result column compared against pprice and is lower-cased
                // before being used as a key; ckpricedx holds the comparison word.
                string pricePPriceColValue = level1.GetValue<string>("ckpriceprice", string.Empty).ToLower();
                string pricePPriceDXColValue = level1.GetValue<string>("ckpricedx", string.Empty);
                // Nothing is collected or sent unless Grid has a price column. POS purchase and
                // sale types then read Grid2 only when it is visible and has a price column; other
                // types use the model's detail lines.
                if (ClientBillUtils.GridColumnIsExist(base.Form.Grid, "price"))
                {
                    if (VchTypeHelper.CheckExists(model.VchType, new VchType[] { VchType.POSPurchaseIn, VchType.POSPLSetPurhasIn }))
                    {
                        if (base.Form.Grid2.IsVisible)
                        {
                            if (ClientBillUtils.GridColumnIsExist(base.Form.Grid2, "price"))
                            {
                                foreach (IHashObject item in base.Form.Grid2.SaveData())
                                {
                                    info["ptypeid"] = item.GetValue<string>("ptypeid");
                                    info["ucode"] = item.GetValue<decimal>("unit", new decimal(0));
                                    info["price"] = item.GetValue<decimal>("price", new decimal(0));
                                    priceSaveDataDeep.Add(info.Clone(true));
                                }
                            }
                        }
                    }
                    else if (VchTypeHelper.CheckExists(model.VchType, new VchType[2] { VchType.POSSale, VchType.POSSaleReceive }))
                    {
                        if (base.Form.Grid2.IsVisible&&ClientBillUtils.GridColumnIsExist(base.Form.Grid2, "price"))
                        {
                            foreach (IHashObject item in base.Form.Grid2.SaveData())
                            {
                                info["ptypeid"] = item.GetValue<string>("ptypeid");
                                info["ucode"] = item.GetValue<decimal>("unit", new decimal(0));
                                info["price"] = item.GetValue<decimal>("price", new decimal(0));
                                priceSaveDataDeep.Add(info.Clone(true));
                            }
                        }
                    }
                    else
                    {
                        foreach (IBillDetailModel item in model.BillDetials)
                        {
                            info["ptypeid"] = item.PtypeID;
                            info["ucode"] = (int)item.UCode;
                            info["price"] = item.Price;

                            priceSaveDataDeep.Add(info.Clone(true));
                        }
                    }

                    // The server answers per row with pprice and the column named by ckpriceprice;
                    // a missing value reads as 0.
                    IList dataList2 = GoodsBill.BillWebService.HightAuditCostPrice(priceSaveDataDeep, "pricetype");
                    foreach (IHashObject item in dataList2)
                    {
                        // With the greater-than word, the level fails when pprice exceeds the
                        // chosen column, for example 12 against 10. With the less-than word, it
                        // fails when pprice is below it. Any other setting never fails here.
                        if (pricePPriceDXColValue == "大于" && item.GetValue<decimal>("pprice", new decimal(0)) > item.GetValue<decimal>(pricePPriceColValue, new decimal(0)))
                        {
                            return false;
                        }
                        else if (pricePPriceDXColValue == "小于" && item.GetValue<decimal>("pprice", new decimal(0)) < item.GetValue<decimal>(pricePPriceColValue, new decimal(0)))
                        {
                            return false;
                        }

                    }
                }
            }

            // Each total, quantity and margin test below fails the level when the value lies
            // inside the inclusive range from the first bound to the second. For example, with
            // bounds 1000 and 5000, both 3000 and exactly 5000 fail.
            if (cktotal)
            {
                decimal cktotaltotal1 = level1.GetValue<decimal>("cktotaltotal1", new decimal(0));
                decimal cktotaltotal2 = level1.GetValue<decimal>("cktotaltotal2", new decimal(0));

                // For POSPayment the debittotal sum is tested first; if it is outside the range,
                // the later branches still run for this type.
                if (model.VchType == VchType.POSPayment)
                {
                    var debittotalTotal = Form.Grid.Columns["debittotal"].SummaryValue;
                    if (debittotalTotal >= cktotaltotal1 && debittotalTotal <= cktotaltotal2)
                    {
                        return false;
                    }
                }

                if (VchTypeHelper.CheckExists(model.VchType, new VchType[2] { VchType.POSPurchaseIn, VchType.POSPLSetPurhasIn }))
                {
                    if (base.Form.Grid2.IsVisible)
                    {
                        string sumcol = ClientBillUtils.VchColConGetFeild("hantaxtotal", base.Form.Grid2);
                        if (ClientBillUtils.GridColumnIsExist(base.Form.Grid2, sumcol))
                        {
                            // POSPLSetPurhasIn takes its total from the ChangeTotal3 text instead
                            // of the grid summary.
                            decimal? htotalTotal = model.VchType == VchType.POSPLSetPurhasIn ? FormatData.ObjToDecimal(Form.ChangeTotal3.Text) : base.Form.Grid2.Columns[sumcol].SummaryValue;
                            // A null summary makes both lifted comparisons false, so a missing
                            // total never fails the level.
                            if (htotalTotal >= cktotaltotal1 && htotalTotal <= cktotaltotal2)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (VchTypeHelper.CheckExists(model.VchType, new VchType[2] { VchType.POSSale, VchType.POSSaleReceive }))
                {
                    decimal? xtotalTotal = base.Form.Grid2.Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", base.Form.Grid2)].SummaryValue;
                    decimal? htotalTotal = base.Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", base.Form.Grid)].SummaryValue;
                    // The figure is Grid2's sum minus Grid's sum, for example 800 - 300 = 500; if
                    // either is null, the result is null and the range test cannot fail.
                    decimal? result = (xtotalTotal.HasValue && htotalTotal.HasValue) ? (decimal?)(xtotalTotal.GetValueOrDefault() - htotalTotal.GetValueOrDefault()) : (decimal?)null;
                    if (result >= cktotaltotal1 && result <= cktotaltotal2)
                    {
                        return false;
                    }
                }
                else if (VchTypeHelper.CheckExists(model.VchType, new VchType[] { VchType.POSGatheringRecModify, VchType.POSPaymentRecModify }))
                {
                    decimal? htotalTotal = base.Form.Grid.Columns["receivedtotal"].SummaryValue;
                    if (htotalTotal >= cktotaltotal1 && htotalTotal <= cktotaltotal2)
                    {
                        return false;
                    }
                }
                else if (ClientBillUtils.GridColumnIsExist(base.Form.Grid, "total"))
                {
                    // The branch is entered on a "total" column check, but the column summed is
                    // whatever VchColConGetFeild maps hantaxtotal to.
                    decimal? htotalTotal = base.Form.Grid.Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", base.Form.Grid)].SummaryValue;
                    if (htotalTotal >= cktotaltotal1 && htotalTotal <= cktotaltotal2)
                    {
                        return false;
                    }
                }
            }

            // Quantities are summed in base units through CalcBaseQty with each row's urate before
            // the range test.
            if (ckqty)
            {
                decimal ckqtyqty1 = level1.GetValue<decimal>("ckqtyqty1", new decimal(0));
                decimal ckqtyqty2 = level1.GetValue<decimal>("ckqtyqty2", new decimal(0));

                if (VchTypeHelper.CheckExists(model.VchType, new VchType[2] { VchType.POSPurchaseIn, VchType.POSPLSetPurhasIn }))
                {
                    if (base.Form.Grid2.IsVisible)
                    {
                        if (ClientBillUtils.GridColumnIsExist(base.Form.Grid2, "qty"))
                        {
                            decimal saveQty = 0;
                            foreach (IHashObject item in base.Form.Grid2.SaveData())
                            {
                                // The total is tested once all rows have been summed.
                                decimal calcBaseQty = CalcRunner.CalcBaseQty(item.GetValue<decimal>("qty", new decimal(0)), item.GetValue<decimal>("urate", new decimal(0)));
                                saveQty += calcBaseQty;
                            }
                            if (saveQty >= ckqtyqty1 && saveQty <= ckqtyqty2)
                            {
                                return false;
                            }
                        }
                    }
                }
                else if (VchTypeHelper.CheckExists(model.VchType, new VchType[2] { VchType.POSSale, VchType.POSSaleReceive }))
                {
                    XWGrid grid1 = base.Form.Grid2;
                    decimal saveQty = 0;
                    foreach (IHashObject item in grid1.SaveData())
                    {
                        decimal calcBaseQty = CalcRunner.CalcBaseQty(item.GetValue<decimal>("qty", new decimal(0)), item.GetValue<decimal>("urate", new decimal(0)));
                        saveQty += calcBaseQty;
                    }
                    if (saveQty >= ckqtyqty1 && saveQty <= ckqtyqty2)
                    {
                        return false;
                    }
                }
                else if (ClientBillUtils.GridColumnIsExist(base.Form.Grid, "qty"))
                {
                    decimal saveQty = 0;
                    // Other types sum the model's detail lines rather than grid rows.
                    foreach (IBillDetailModel item in model.BillDetials)
                    {
                        decimal calcBaseQty = CalcRunner.CalcBaseQty(item.Qty, item.URate);
                        saveQty += calcBaseQty;
                    }
                    if (saveQty >= ckqtyqty1 && saveQty <= ckqtyqty2)
                    {
                        return false;
                    }
                }
            }

            // The figure tested is the PreferenedTotal text minus FeeTotal: 1200 - 200 = 1000,
            // tested against the ckmlml1 to ckmlml2 range. Convert.ToDecimal throws if the text is
            // not numeric.
            if (ckml && VchTypeHelper.CheckSalePLiCostPVchTypes(model.VchType) && !(VchTypeHelper.OrderVchtypes(model.VchType)) && model.VchType != VchType.POSPLSetSaleExOut)
            {
                decimal total = Convert.ToDecimal(Form.PreferenedTotal.Text);
                decimal feeTotal = Convert.ToDecimal(Form.FeeTotal.Value);

                decimal ckmlml1Value = level1.GetValue<decimal>("ckmlml1", new decimal(0));
                decimal ckmlml2Value = level1.GetValue<decimal>("ckmlml2", new decimal(0));
                decimal mlTotal = total - feeTotal;
                if (mlTotal >= ckmlml1Value && mlTotal <= ckmlml2Value)
                {
                    return false;
                }
            }
            // Fails when CheckArLimit returns false for this form and voucher type.
            if (ckxy && VchTypeHelper.CheckSalePLiCostPVchTypes(model.VchType) && !(VchTypeHelper.OrderVchtypes(model.VchType)) && model.VchType != VchType.POSPLSetSaleExOut && !AuditHelper.CheckArLimit(base.Form, model.VchType))
            {
                return false;
            }

            // Fails when CheckBtypeCQAR returns true, the opposite sense of the check above.
            if (ckys && VchTypeHelper.CheckSalePLiCostPVchTypes(model.VchType) && !(VchTypeHelper.OrderVchtypes(model.VchType)) && model.VchType != VchType.POSPLSetSaleExOut && AuditHelper.CheckBtypeCQAR(base.Form, model.VchType))
            {
                return false;
            }

            // No enabled condition matched, so this level does not hold the bill back.
            return true;

        }
    }
}
