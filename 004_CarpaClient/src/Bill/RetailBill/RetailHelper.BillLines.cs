/*
 * Builds the detail rows that a retail bill sends when it is saved, as hash objects keyed by
 * server column names. SaveToDly turns each grid line into a goods row and stores the whole list
 * under "details" in the caller's data object. SaveToDlyAForMultPay appends one row per
 * member-payment entry to an account list, and only for voucher types that allow it. SaveToDlyA
 * rewrites the payment rows of an account list and can add a rounding row. All three read shared
 * state from retailBillAction, such as the voucher type, server time and the customer, employee
 * and warehouse ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill.RetailBill
{
    public partial class RetailHelper
    {
        /// <summary>
        /// Reads the grid rows through SaveData and converts each one to base units: quantity is
        /// multiplied by urate and the prices are divided by it. The values as entered are kept
        /// under assqty, assprice and assdiscountprice. Example: qty 2 with urate 12 at price 24
        /// stores qty 24 and price 2, each passed through the FormatData rounding helpers. A
        /// missing urate defaults to 0, and decimal division by zero throws DivideByZeroException,
        /// so every row needs a nonzero urate.
        /// </summary>
        public void SaveToDly(IHashObject data)
        {
            var details = retailBillAction.Form.Grid.SaveData();
            IList goodsList = new List<IHashObject>();
            foreach (IHashObject i in details)
            {
                var urate = i.GetValue("urate", 0m);
                var qty = i.GetValue("qty", 0m);
                //辅助数量
                var sideqty = i.GetValue("sideqty", 0m);
                // The price, discount price, total and discount total keys are looked up through
                // ClientBillUtils.VchColConGetFeild for this grid rather than read under their
                // literal names.
                var price = FormatData.FormatPrice(i.GetValue(ClientBillUtils.VchColConGetFeild("price", retailBillAction.Form.Grid), 0m));
                var discountprice = FormatData.FormatPrice(i.GetValue(ClientBillUtils.VchColConGetFeild("discountprice", retailBillAction.Form.Grid), 0m));
                var assdiscountprice = discountprice;
                var total = i.GetValue(ClientBillUtils.VchColConGetFeild("total", retailBillAction.Form.Grid), 0M);

                var discounttotal = FormatData.FormatTotal(i.GetValue(ClientBillUtils.VchColConGetFeild("discounttotal", retailBillAction.Form.Grid), 0M));
                var discount = FormatData.FormatDiscountPer(i.GetValue("discount", 0m));
                var tmpQty = FormatData.FormatQty(qty * urate);
                var tmpPrice = FormatData.FormatPrice(price / urate);
                var assprice = FormatData.FormatPrice(discountprice / urate);
                // assdiscountprice equals discountprice, so the value stored under "discountprice"
                // is the discount price per base unit. For example, 30 divided by urate 12 gives
                // 2.5.
                var assdiscountprice1 = FormatData.FormatPrice(assdiscountprice / urate);
                var newRowData = new HashObject();
                newRowData["saveoption"] = SysData.RetailSaveOption;
                newRowData["savedupdata"] = retailBillAction.FSaveDupData;
                newRowData["retailvchcode"] = retailBillAction.vchCode;
                newRowData["bakvchcode"] = 0;
                newRowData["vchtype"] = (int)(retailBillAction.vchType);
                // colrowno and szrowid both take the grid's zero-based __rowIndex plus one, so the
                // first grid line is 1. A row with no index also gets 1.
                newRowData["colrowno"] = i.GetValue<int>("__rowIndex", 0) + 1;
                newRowData["szrowid"] = i.GetValue<int>("__rowIndex", 0) + 1;
                // The date comes from the server time held by retailBillAction, not from the local
                // clock.
                newRowData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(retailBillAction.ServerDateTime));
                newRowData["atypeid"] = "0000100001";
                newRowData["btypeid"] = retailBillAction.btypeid;
                newRowData["etypeid"] = retailBillAction.etypeid;

                newRowData["ktypeid"] = retailBillAction.ktypeid;
                newRowData["kwtypeid"] = i.GetValue<string>("kwtypeid", string.Empty);
                newRowData["ptypeid"] = i["ptypeid"];
                newRowData["qty"] = tmpQty;
                newRowData["sideqty"] = sideqty;
                newRowData["price"] = tmpPrice;
                newRowData["total"] = total;
                newRowData["discount"] = discount;
                newRowData["discountprice"] = assdiscountprice1;
                newRowData["discounttotal"] = discounttotal;
                newRowData["usefulenddate"] = i.GetValue<string>("usefulenddate", string.Empty);
                newRowData["prodate"] = i.GetValue<string>("prodate", string.Empty);
                newRowData["blockno"] = i.GetValue<string>("blockno", string.Empty);
                newRowData["goodsno"] = i.GetValue<string>("goodsno", string.Empty);

                newRowData["comment"] = i.GetValue<string>("vchmemo", string.Empty);
                newRowData["usedtype"] = 1;
                newRowData["pstatus"] = ClientBillUtils.BillStateToInt(i);
                // costmode and pdummycode are both looked up by the ptypeid stored above, so they
                // must be set after it.
                newRowData["costmode"] = AppUtilsClient.GetCostModel(newRowData["ptypeid"].ToString());
                newRowData["unit"] = FormatData.GetHashObject(i, "unit", 0m);
                newRowData["ordercode"] = i.GetValue<int>("ordercode", 0);
                newRowData["orderdlycode"] = i.GetValue<int>("orderdlycode", 0);
                newRowData["ubarcode"] = i.GetValue<string>("ubarcode", string.Empty);
                newRowData["goodsbatchid"] = i.GetValue<string>("goodsbatchid", string.Empty);
                newRowData["vipcardid"] = i.GetValue<int>("vipcardid", 0);
                newRowData["assqty"] = qty;
                newRowData["assprice"] = price;
                newRowData["assdiscountprice"] = discountprice;
                newRowData["unitrate"] = urate;
                newRowData["promovchcode"] = FormatData.GetHashObject(i, "promovchcode", 0m);
                newRowData["pdummycode"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", newRowData["ptypeid"].ToString(), "pdummy");
                newRowData["promotype"] = i.GetValue<int>("promotype", 0);
                newRowData["pgmancode"] = i.GetValue<int>("pgmancode", 0);
                newRowData["snmancode"] = i.GetValue<int>("snmancode", 0);
                newRowData["kwmancode"] = i.GetValue<int>("kwmancode", 0);
                newRowData["pgholqty"] = FormatData.FormatQty(i.GetValue<decimal>("pgholqty", 0));
                newRowData["pgholinqty"] = FormatData.FormatQty(i.GetValue<decimal>("pgholinqty", 0));
                // This stores the formatted auxiliary quantity and replaces the raw value written
                // earlier under the same key.
                newRowData["sideqty"] = FormatData.FormatQty(FormatData.GetHashObject(i, "sideqty", 0M));
                // For TraDevVersion 2, pgdetail is always copied. pgdetailstr is added only when
                // the grid row has that key, so rows without it leave the key absent rather than
                // empty.
                if (SysData.TraDevVersion == 2)
                {
                    newRowData["pgdetail"] = FormatData.GetHashObject(i, "pgdetail", string.Empty);
                    if (i.ContainsKey("pgdetailstr"))
                    {
                        newRowData["pgdetailstr"] = i.GetValue<string>("pgdetailstr", string.Empty);
                    }
                }

                // For TraDevVersion 3, snmancode is taken from the bill-level data object and
                // overrides the per-row value set above. sndetails is copied only when present.
                if (SysData.TraDevVersion == 3)
                {
                    newRowData["snmancode"] = FormatData.GetHashObject(data, "snmancode", 0);
                    if (i.ContainsKey("sndetails"))
                    {
                        newRowData["sndetails"] = i["sndetails"];
                    }
                }

                newRowData["costprice"] = i.GetValue<decimal>("costprice", 0M);
                // Cost total uses the base-unit quantity. For example, costprice 1.5 times tmpQty
                // 24 gives 36.
                newRowData["costtotal"] = FormatData.FormatTotal(i.GetValue<decimal>("costprice", 0M) * tmpQty);

                newRowData["handzerocost"] = FormatData.GetHashObject(i, "zerocostprice", 0M);
                newRowData["retailprice"] = FormatData.FormatPrice(FormatData.GetHashObject(i, "retailprice", 0M)); //标准零售价
                newRowData["inputcostprice"] = retailBillAction.FInputcostPricestr; //是否发送录入时的成本价	   20120728
                newRowData["retaildlyorder"] = 0;//零售配送单内码 20120922
                newRowData["bakdlyorder"] = 0;//红冲零售配送单内码 20120922
                newRowData["oldvchcode"] = i.GetValue<string>("oldvchcode", string.Empty);
                goodsList.Add(newRowData);
            }
            // Any list already stored under "details" is replaced. An empty grid yields an empty
            // list.
            data["details"] = goodsList;
        }

        /// <summary>
        /// 处理明细表多付方式 卡抵券明细部分
        /// </summary>
        /// <param name="accountList"></param>
        /// <param name="data"></param>
        /// <param name="vipMultPayList"></param>
        public void SaveToDlyAForMultPay(IList accountList, IHashObject data, IList vipMultPayList)
        {
            // Appends one row per member-payment entry to accountList. If either list is null,
            // nothing is added and no error is raised.
            if (accountList == null || vipMultPayList == null)
            {
                return;
            }
            // Voucher types rejected by VipMultPayVchtypes leave accountList unchanged.
            if (VchTypeHelper.VipMultPayVchtypes(retailBillAction.vchType))
            {
                foreach (IHashObject vipRow in vipMultPayList)
                {
                    IHashObject newRowData = new HashObject();
                    newRowData["saveoption"] = SysData.RetailSaveOption;
                    newRowData["retailvchcode"] = data["vchcode"];
                    newRowData["bakvchcode"] = data["bakvchcode"];
                    newRowData["savedupdata"] = string.Empty;
                    newRowData["colrowno"] = string.Empty;
                    newRowData["rowid"] = 1;
                    newRowData["vchtype"] = (int)retailBillAction.vchType;
                    newRowData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(retailBillAction.ServerDateTime));
                    newRowData["atypeid"] = string.Empty;
                    newRowData["btypeid"] = string.Empty;
                    newRowData["etypeid"] = string.Empty;
                    newRowData["ktypeid"] = string.Empty;
                    newRowData["ptypeid"] = string.Empty;
                    newRowData["qty"] = 0;
                    newRowData["sideqty"] = 0;
                    newRowData["price"] = 0;
                    decimal total = FormatData.FormatTotal(vipRow.GetValue<decimal>("total", 0));
                    // The formatted total is negated for VchType.ZongXiao, so an entry of 50 is
                    // stored as -50. Every other voucher type keeps the sign.
                    newRowData["total"] = retailBillAction.vchType == VchType.ZongXiao ? -total : total; /*2位小数*/
                    newRowData["discount"] = 0;
                    newRowData["discountprice"] = 0;
                    newRowData["discounttotal"] = 0;
                    newRowData["prodate"] = string.Empty;
                    newRowData["blockno"] = string.Empty;
                    newRowData["comment"] = string.Empty;
                    // usedtype 5 marks these rows. SaveToDlyA skips rows whose usedtype is 5, so
                    // if this same list is passed to it, these rows stay out of its result.
                    newRowData["usedtype"] = 5;
                    newRowData["pstutas"] = 0;
                    newRowData["costmode"] = 0;

                    newRowData["unit"] = 0;
                    newRowData["ordercode"] = 0;
                    newRowData["orderdlycode"] = 0;
                    //会员信息
                    newRowData["vipcardid"] = vipRow.GetValue<int>("vipcardid", 0);
                    newRowData["vipcardno"] = vipRow.GetValue<string>("vipcardno", "");
                    newRowData["assqty"] = 0;
                    newRowData["assprice"] = 0;
                    newRowData["assdiscountprice"] = 0;
                    newRowData["unitrate"] = 1;
                    newRowData["promovchcode"] = 0;
                    newRowData["pdummycode"] = 0;
                    newRowData["promotype"] = 0;
                    newRowData["pgmancode"] = 0;
                    newRowData["snmancode"] = 0;
                    newRowData["pgholqty"] = 0;
                    newRowData["pgholinqty"] = 0;
                    newRowData["costprice"] = 0;
                    newRowData["costtotal"] = 0;
                    // goodsno holds the member row's zero-based __rowIndex plus one.
                    newRowData["goodsno"] = vipRow.GetValue<int>("__rowIndex", 0) + 1;
                    newRowData["handzerocost"] = 0;
                    newRowData["inputcostprice"] = string.Empty;
                    newRowData["retaildlyorder"] = 0;//零售配送单内码 20120922
                    newRowData["bakdlyorder"] = 0;//红冲零售配送单内码 20120922
                    accountList.Add(newRowData);
                }
            }
        }

        /// <summary>
        /// 处理明细尾部表数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="accountList"></param>
        /// <returns>付款明细及抹零行</returns>
        public IList SaveToDlyA(IHashObject data, IList accountList)
        {
            // Walks accountList and rewrites each qualifying row in place, so the objects inside
            // accountList change too. The same objects are then collected into a new list that is
            // returned. A row qualifies only when its total is above 0 and its usedtype is not 5.
            // For example, totals of 100, 0 and -20 keep only the 100 row. data["vchcode"] and
            // data["bakvchcode"] are read, so the caller must set them first.
            IList detailAStart = new List<IHashObject>();
            foreach (IHashObject dataRow in accountList)
            {
                //付款金额大于0 并且使用方式不是券的方式  
                if (FormatData.GetHashObject(dataRow, "total", 0m) > 0 && FormatData.GetHashObject(dataRow, "usedtype", 0) != 5)
                {
                    dataRow["saveoption"] = SysData.RetailSaveOption;
                    dataRow["savedupdata"] = string.Empty;
                    dataRow["colrowno"] = string.Empty;
                    // rowid is the payment row's zero-based __rowIndex plus one.
                    dataRow["rowid"] = dataRow.GetValue<int>("__rowIndex", 0) + 1;
                    dataRow["retailvchcode"] = data["vchcode"];
                    dataRow["bakvchcode"] = data["bakvchcode"];
                    dataRow["vchtype"] = (int)retailBillAction.vchType;
                    dataRow["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(retailBillAction.ServerDateTime));
                    dataRow["atypeid"] = dataRow.GetValue<string>("atypeid", string.Empty);
                    dataRow["btypeid"] = retailBillAction.btypeid;
                    dataRow["etypeid"] = retailBillAction.etypeid;
                    dataRow["ktypeid"] = retailBillAction.ktypeid;
                    dataRow["ptypeid"] = string.Empty;
                    dataRow["qty"] = 0;
                    dataRow["sideqty"] = 0;
                    dataRow["price"] = 0;
                    // The total is re-stored as the decimal read through GetHashObject, which
                    // defaults to 0m.
                    dataRow["total"] = FormatData.GetHashObject(dataRow, "total", 0m);
                    dataRow["discount"] = 0;
                    dataRow["discountprice"] = 0;
                    dataRow["discounttotal"] = 0;
                    dataRow["prodate"] = string.Empty;
                    dataRow["blockno"] = string.Empty;
                    dataRow["comment"] = string.Empty;
                    dataRow["usedtype"] = 2;
                    dataRow["pstatus"] = 0;
                    dataRow["costmode"] = 0;

                    dataRow["unit"] = 0;
                    dataRow["ordercode"] = 0;
                    dataRow["orderdlycode"] = 0;
                    //会员信息
                    dataRow["vipcardid"] = 0;
                    dataRow["assqty"] = 0;
                    dataRow["assprice"] = 0;
                    dataRow["assdiscountprice"] = 0;
                    dataRow["unitrate"] = 1;
                    dataRow["promovchcode"] = 0;
                    dataRow["pdummycode"] = 0;
                    dataRow["promotype"] = 0;
                    dataRow["pgmancode"] = 0;
                    dataRow["snmancode"] = 0;
                    dataRow["pgholqty"] = 0;
                    dataRow["pgholinqty"] = 0;
                    dataRow["costprice"] = 0;
                    dataRow["costtotal"] = 0;
                    dataRow["handzerocost"] = 0;
                    dataRow["inputcostprice"] = string.Empty;
                    dataRow["retaildlyorder"] = 0;//零售配送单内码 20120922
                    dataRow["bakdlyorder"] = 0;//红冲零售配送单内码 20120922
                    detailAStart.Add(dataRow);
                }
            }
            //增加一行抹零，手动抹零也放到这来
            if (data.GetValue<bool>("noSaveF", false) && !retailBillAction.pressHangFlag)
            {
                return detailAStart;
            }
            // A rounding row is added only when the formatted absolute FCutTotal is above 0. The
            // row stores FCutTotal itself, so the sign is kept. For example, a value of -0.3
            // passes the check and is stored as -0.3.
            if (FormatData.FormatTotal(Math.Abs(retailBillAction.FCutTotal)) > 0)
            {
                IHashObject hashData = new HashObject();
                hashData["saveoption"] = SysData.RetailSaveOption;
                hashData["retailvchcode"] = data["vchcode"];
                hashData["bakvchcode"] = data["bakvchcode"];
                hashData["savedupdata"] = string.Empty;
                hashData["colrowno"] = string.Empty;
                // The rounding row always uses rowid 1 and a fixed atypeid instead of values taken
                // from a payment row.
                hashData["rowid"] = 1;
                hashData["vchtype"] = (int)retailBillAction.vchType;
                hashData["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(retailBillAction.ServerDateTime));
                hashData["atypeid"] = "000040000390000"; //固定为零售系统
                hashData["btypeid"] = retailBillAction.btypeid;
                hashData["etypeid"] = retailBillAction.etypeid;
                hashData["ktypeid"] = retailBillAction.ktypeid;
                hashData["ptypeid"] = string.Empty;
                hashData["qty"] = 0;
                hashData["sideqty"] = 0;
                hashData["price"] = 0;
                hashData["total"] = retailBillAction.FCutTotal;
                hashData["discount"] = 0;
                hashData["discountprice"] = 0;
                hashData["discounttotal"] = 0;
                hashData["prodate"] = string.Empty;
                hashData["blockno"] = string.Empty;
                hashData["comment"] = string.Empty;
                hashData["usedtype"] = 2;
                hashData["pstutas"] = 0;
                hashData["costmode"] = 0;

                hashData["unit"] = 0;
                hashData["ordercode"] = 0;
                hashData["orderdlycode"] = 0;
                //会员信息
                hashData["vipcardid"] = 0;
                hashData["assqty"] = 0;
                hashData["assprice"] = 0;
                hashData["assdiscountprice"] = 0;
                hashData["unitrate"] = 1;
                hashData["promovchcode"] = 0;
                hashData["pdummycode"] = 0;
                hashData["promotype"] = 0;
                hashData["pgmancode"] = 0;
                hashData["snmancode"] = 0;
                hashData["pgholqty"] = 0;
                hashData["pgholinqty"] = 0;
                hashData["costprice"] = 0;
                hashData["costtotal"] = 0;
                hashData["handzerocost"] = 0;
                hashData["inputcostprice"] = string.Empty;
                hashData["retaildlyorder"] = 0;//零售配送单内码 20120922
                hashData["bakdlyorder"] = 0;//红冲零售配送单内码 20120922
                detailAStart.Add(hashData);
            }
            // The list holds the qualifying payment rows in accountList order, followed by at most
            // one rounding row.
            return detailAStart;
        }

    }
}
