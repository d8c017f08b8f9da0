/*
 * Fills in and rewrites bill detail rows for purchase, price-adjustment, invoice, special-offer
 * and order-based bills, with outbound cost price for stock taken from the Web_CalculateCostPrice
 * procedure. The Load methods each run one query or procedure for the bill's billnumberid (or the
 * given order ids), reshape the rows, and store the list under bill["details"]. Several of them
 * pass each row through ChangeAssistantUnit before storing it. The cost methods work on a detail
 * list in place and also return it. OrderLoadOrderIndex builds the bill header from an order, and
 * BuySaleLoadOrderReGetBillCode may replace its billcode.
 */
using System;

using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Data;



using Galbenia.Web.Script;

namespace CarpaServer.Vch {
    public static partial class BillUtils {        
        // 计算进货单中出库成本       
        public static IHashObjectList GetCost(IHashObjectList details) {
            // The helper is created here and disposed when the method returns, unlike
            // GetCostPrice, which uses the caller's helper.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                decimal qty = 0;
                // The costing method comes from system settings, so every row in one call is
                // priced with the same method.
                string chrCosting = SysData.Costing.ToString();
                for (int i = 0; i < details.Count; i++) {
                    IHashObject row = details[i];
                    // Rows with no qty key or an empty qty are skipped and keep their price and
                    // total. Rows with a qty are priced from their own typeid and ktypeid.
                    if ((row.ContainsKey("qty")) && (!string.IsNullOrEmpty(row.GetValue<string>("qty")))) {
                        qty = Convert.ToDecimal(row["qty"]);
                        // Parameters are added again before each procedure call, in the order the
                        // procedure's named inputs expect.
                        dbHelper.AddParameter("chvPtypeId", row["typeid"]);
                        dbHelper.AddParameter("chvKtypeId", row["ktypeid"]);
                        dbHelper.AddParameter("decQty", qty);
                        dbHelper.AddParameter("intCosting", chrCosting);
                        IHashObjectList result = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                        if (result.Count != 0) {
                            // An empty costprice counts as zero. For example, costprice 1.23456
                            // becomes price 1.2346 and, with qty 10, total 12.35.
                            if (Convert.ToString(result[0]["costprice"]) == "") result[0]["costprice"] = 0;
                            details[i]["price"] = AppUtils.Round(Convert.ToDecimal(result[0]["costprice"]), 4);
                            details[i]["total"] = AppUtils.Round(Convert.ToDecimal(details[i]["price"]) * Convert.ToDecimal(details[i]["qty"]), 2);
                        } else {
                            // When the procedure returns no rows, price and total are set to null
                            // instead of being left with their old values.
                            details[i]["price"] = null;
                            details[i]["total"] = null;
                        }
                    }
                }
                return details;
            }
        }

        /// <summary>
        /// 载入调价单表体
        /// </summary>
        public static void LoadAdpriceBillDetails(DbHelper dbHelper, IHashObject bill, string dbTable) {
            // Reads the view for this bill's number in ID order, so detail rows keep their entry
            // order.
            string sql = "Select * from vWeb_AdPriceBill where BillNumberID=@billnumberid Order by ID";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList rows = dbHelper.Select(sql);
            IHashObjectList details = new HashObjectList();
            for (int i = 0, c = rows.Count; i < c; i++) {
                IHashObject row = new HashObject();
                IHashObject r = rows[i];
                row["typeid"] = r["typeid"];
                row["usercode"] = r["usercode"];
                row["fullname"] = r["fullname"];
                row["entrycode"] = r["entrycode"];
                row["standard"] = r["standard"];
                row["type"] = r["type"];
                row["area"] = r["area"];
                row["producedate"] = r["producedate"];
                row["validdate"] = r["validdate"];
                row["goodsnumber"] = r["goodsnumber"];
                row["qty"] = r["qty"];
                row["price"] = r["price"];
                row["total"] = r["total"];

                row["beforeprice"] = r["beforeprice"];
                row["beforetotal"] = r["beforetotal"];
                // The view's rate column is exposed to the client as adrate.
                row["adrate"] = r["rate"];
                row["base"] = r["base"];
                // changeallstock is a bill-level flag set inside the row loop. Each row resets it
                // to false and sets it to true only when its value is "1", so the last row decides
                // the result. With no rows the flag is never set.
                bill["changeallstock"] = false;
                if (string.IsNullOrEmpty(Convert.ToString(r["changeallstock"]))) {
                    bill["changeallstock"] = false;
                } else {
                    if (Convert.ToString(r["changeallstock"]) == "1") {
                        bill["changeallstock"] = true;
                    }
                }
                //辅助单位
                row["isunittwo"] = r["isunit2"];
                row["unitone"] = r["unit1"];
                row["unittwo"] = r["unit2"];
                // unitrate and nqty are copied only when the row has a non-empty nunitid.
                // Otherwise those keys are absent from the new row.
                if ((r["nunitid"] != null) && (r["nunitid"].ToString() != "")) row["unitrate"] = r["unitrate"];
                row["ifserial"] = r["ifserial"];
                row["goodsnumberprice"] = r["goodscostprice"];
                row["inputcostprice"] = r["handzerocost"];
                row["serialcount"] = r["serialcount"];
                row["validdays"] = r["validdays"];
                row["usefullifeday"] = r["usefullifeday"];
                row["customitemid"] = r["customitemid"];
                row["customitemfrom"] = r["customitemfrom"];
                row["customitemname"] = r["customitemname"];
                row["customitemrefid"] = r["customitemrefid"];
                row["unitstype"] = r["unitstype"];
                row["itemid"] = r["itemid"];
                row["itemname"] = r["itemname"];
                row["iscombined"] = r["iscombined"];
                row["unitid"] = r["unitid"];
                row["nunitid"] = r["nunitid"];
                row["unit"] = r["unit"];
                row["nunit"] = r["nunit"];
                if ((r["nunitid"] != null) && (r["nunitid"].ToString() != "")) row["nqty"] = r["nqty"];
                row["cargoid"] = r["cargoid"];
                row["cargofullname"] = r["cargofullname"];
                row["id"] = r["id"];
                // Every row takes the bill header's ktypeid rather than a warehouse value from the
                // view.
                row["ktypeid"] = bill["ktypeid"];
                // The boolean flag is stored as the integer 1 or 0.
                if (r.GetValue<bool>("ifusegoodsnum")) 
                    row["ifusegoodsnum"] = 1;
                else
                    row["ifusegoodsnum"] = 0;
                // Each row goes through assistant-unit handling only after all of its fields have
                // been copied.
                ChangeAssistantUnit(row);
                details.Add(row);
            }
            bill["details"] = details;
        }


        /// <summary>
        /// 载入发票表体
        /// </summary>
        public static void LoadFaPiaoDetails(DbHelper dbHelper, IHashObject bill, string dbTable) {
            // The query reads from the table the caller names and joins goods, stock, units and
            // cargo. It computes discountprice and discounttotal from the stored discount, and the
            // tax as TaxTotal minus the discounted total. For combined items, the 'я' character in
            // the item name is replaced by '/'.
            string sql = "select f.*,f.price*f.discount as discountprice,f.Total*f.discount as discounttotal,1 AS discount, p.*,f.Comment AS base,(f.TaxTotal-f.Total*f.discount) as TotalTax,b.billcode,s.FullName as kfullname," +
                " p.customitemid ,p.customitemfrom ,p.customitemname,p.customitemrefid, itemid=f.ItemId,itemname= CASE WHEN f.IsCombined = 0  THEN (SELECT FullName FROM xw_SelfData WHERE _Id= f.ItemId) ELSE (SELECT REPLACE(FullName,'я','/') FROM CustomReferenceValue WHERE id= f.ItemId ) END, iscombined=f.IsCombined,p.unitstype,f.MUnitID,f.UnitID,f.NUnitID,W.FullName AS unit,U.FullName AS munit,V.FullName AS nunit, f.goodsnumber,f.curmsaleprice,f.nsaletotal,f.nsaletotal,f.taxmoney,f.saleprice as curmdiscountprice,ct.FullName AS cargofullname " +
                " from " + dbTable + " f left join billindex b on f.MainBillNumberID=b.billnumberid left join stock s on f.ktypeid=s.typeid left join ptype p on f.PTypeID=p.typeid " +
                " LEFT  JOIN  dbo.PType_Units U ON U.UnitsId=f.MUnitID" +
                " LEFT  JOIN  dbo.PType_Units V ON V.UnitsId=f.NUnitID" +
                " LEFT  JOIN  dbo.PType_Units W ON W.UnitsId=f.UnitID" +
                " LEFT  JOIN  dbo.CargoType ct ON f.CargoID = ct.CargoID" +
                " where f.BillNumberID=@billnumberid order by f.ID";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);
            for (int i = 0; i < details.Count; i++) {
                IHashObject row = details[i];
                // Here the flag is stored as the string "1" or "0", unlike the integer used for
                // price-adjustment rows.
                row["ifusegoodsnum"] = row.GetValue<bool>("ifusegoodsnum") ? "1" : "0";
                // A missing nunitid counts as "0". In that case unitrate and nqty are cleared so
                // no second-unit quantity is shown.
                if (row.GetValue<string>("nunitid", "0") == "0") {
                    row["unitrate"] = null;
                    row["nqty"] = null;
                }
            }
            bill["details"] = details;
        }

        // 载入特惠单表体
        public static void LoadTcBillDetails(DbHelper dbHelper, IHashObject bill, string dbTable) {
            string sql = "select t.ptypeid as typeid, t.etypeid, p.UserCode,p.FullName, e.FullName as efullname, t.subname, t.sub " +
                "from TcBill t left join ptype p on t.ptypeId=p.typeId left join employee e on t.EtypeId=e.typeid " +
                " where t.billnumberid=@billnumberid order by t.row";
            dbHelper.AddParameter("billnumberid", bill["billnumberid"]);
            IHashObjectList details = dbHelper.Select(sql);

            for (int i = 0, c = details.Count; i < c; i++) {
                // A handler or goods id of "00000" gets the fixed label for all handlers or all
                // goods in place of the joined name.
                if (details[i]["etypeid"].ToString() == "00000") {
                    details[i]["efullname"] = "全部经手人";
                }
                if (details[i]["typeid"].ToString() == "00000") {
                    details[i]["fullname"] = "全部商品";
                }
            } 

            bill["details"] = details;
        }

        /// <summary>
        /// 载入订单表体（根据订单生成单据）
        /// </summary>
        /// <param name="orderIds">订单单据ID</param>
        public static void LoadOrderBillDetails(DbHelper dbHelper, IHashObject bill, string orderIds) {
            IHashObjectList objList = new HashObjectList();
            // orderIds is passed whole as one string parameter. How it is split into separate ids
            // is left to Web_GetOrderbilldetails.
            dbHelper.AddParameter("@orderids", orderIds);
            DataTable dt = dbHelper.ExecuteProcedure("Web_GetOrderbilldetails");
            // With no rows, the method returns without setting bill["details"], so any earlier
            // details on the bill stay.
            if (dt == null || dt.Rows.Count == 0) return;
            foreach (DataRow row in dt.Rows) {
                IHashObject rowN = ConvertHashFromRow(row);
                decimal orderQty = rowN.GetValue<decimal>("reachqty");
                // The remaining quantity is the ordered qty minus the quantity already reached.
                // For example, qty 10 with reachqty 4 gives qty 6 and nocompleteqty 6.
                rowN["nocompleteqty"] = Convert.ToDecimal(rowN["qty"]) - Convert.ToDecimal(rowN["reachqty"]);
                rowN["qty"] = Convert.ToDecimal(rowN["qty"]) - Convert.ToDecimal(rowN["reachqty"]);
                // Totals are recalculated only when some quantity was already reached. Otherwise
                // the procedure's totals stand. With price 5, the remaining 6 gives total 30.
                if (orderQty != 0) {
                    rowN["taxtotal"] = AppUtils.Round(Convert.ToDecimal(rowN["qty"]) * Convert.ToDecimal(rowN["taxprice"]), 2);//出库税额
                    rowN["total"] = AppUtils.Round(Convert.ToDecimal(rowN["qty"]) * Convert.ToDecimal(rowN["price"]), 2);//出库金额
                    rowN["discounttotal"] = AppUtils.Round(Convert.ToDecimal(rowN["discountprice"]) * Convert.ToDecimal(rowN["qty"]), 2);//折扣金额
                }
                // Adds the order's bill code to the base text after a colon, so the row records
                // where it came from.
                rowN["base"] = rowN["base"] + ":" + bill["orderbillcode"];//来源单据号
                rowN["serial"] = "";//序列号
                if (Convert.ToInt64(rowN["isunit2"]) == 1) rowN["isunittwo"] = 1; else rowN["isunittwo"] = 0;
                // Turns each 'я' in the item name into '/', with no separator after the last part.
                // For example, AяB becomes A/B.
                if (rowN["itemname"] != null && rowN["itemname"].ToString().Contains("я")) {
                    string[] strArr = rowN["itemname"].ToString().Split('я');
                    string reStr = string.Empty;
                    for (int i = 0; i < strArr.Length; i++) {
                        reStr = i == strArr.Length - 1 ? reStr + strArr[i] : reStr + strArr[i] + "/";
                    }
                    rowN["itemname"] = reStr;
                }
                ChangeAssistantUnit(rowN);
                objList.Add(rowN);
            }
            bill["details"] = objList;
        }
    

        //根据订单ID读取关联订单信息
        public static IHashObject OrderLoadOrderIndex(DbHelper dbHelper, int orderBillnumberId) {
            // The header comes from Web_GetOrderIndex. If no row comes back, the method returns
            // null and no further lookups run.
            IHashObjectList orderIndexObjL = new HashObjectList();
            dbHelper.AddParameter("billnumberid", orderBillnumberId);
            DataTable dt = dbHelper.ExecuteProcedure("Web_GetOrderIndex");
            orderIndexObjL = DbHelper.DataTableToObjectList(dt);
            if (orderIndexObjL == null || orderIndexObjL.Count == 0) return null;
            IHashObject rowN = orderIndexObjL[0];
            // The first row is used as the bill header, with defaults for check index and default
            // quantity.
            rowN["checkindex"] = -1;
            rowN["defaultqty"] = "";
            if (UserConfig.SaleBillNum) {
                // The default quantity is 1 only when the user setting is on. Otherwise it stays
                // an empty string.
                rowN["defaultqty"] = (Double)1;
            }
            //表格格式
            rowN["gridtype"] = UserConfig.Gridtype;
            //是否显示参考价
            rowN["pricetrack"] = UserConfig.PriceTrack;
            //审核人
            rowN["checker"] = GetAuditer(Convert.ToString(rowN["billdetail"]));
            // Grid types "1" and "3" get a discount of 1. Any other type takes the user's
            // configured discount value.
            if (Convert.ToString(rowN["gridtype"]) == "1" || Convert.ToString(rowN["gridtype"]) == "3")
                rowN["discount"] = 1;
            else
                rowN["discount"] = UserConfig.ZekouValue;

            LoadBillFillEmployee(dbHelper, rowN);

            // The operation log is read oldest first, so a later modify, audit or post entry
            // overwrites an earlier one. The checker from GetAuditer is kept only if no audit
            // entry exists.
            string opsql = "SELECT OperateType,FullName FROM BillOperateLog A LEFT JOIN employee b ON A.EtypeID=b.typeId WHERE A.BillnumberID=@OPBillnumberID ORDER BY Id ASC";
            dbHelper.AddParameter("OPBillnumberID", orderBillnumberId);
            DataTable opdt = dbHelper.ExecuteSQL(opsql);
            for (int i = 0; i < opdt.Rows.Count; i++) {
                DataRow row = opdt.Rows[i];
                if (row["OperateType"].ToString() == "修改") rowN["updateename"] = row["fullname"];
                if (row["OperateType"].ToString() == "审核") rowN["checker"] = row["fullname"];
                if (row["OperateType"].ToString() == "过账") rowN["tallyer"] = row["fullname"];
            }
            return rowN;
        }
        /// <summary>
        /// Loads an order's own lines by bill number, for showing or editing the order. Unlike
        /// LoadOrderBillDetails, it does not subtract reached quantities.
        /// </summary>
        public static void OrderLoadDetails(DbHelper dbHelper, IHashObject bill, int orderBillnumberId) {
            IHashObjectList objList = new HashObjectList();
            dbHelper.AddParameter("billnumberid", orderBillnumberId);
            DataTable dt = dbHelper.ExecuteProcedure("Web_GetOrderbill");
            // With no rows, bill["details"] is left as it was.
            if (dt == null || dt.Rows.Count == 0) return;
            foreach (DataRow row in dt.Rows) {
                IHashObject rowN = ConvertHashFromRow(row);
                // Serial numbers start empty for every row, as in LoadOrderBillDetails.
                rowN["serial"] = "";
                rowN["orderid"] = rowN["orderid"];
                // isunit2 must convert to a number. The value 1 marks the row as using the second
                // unit, and anything else marks it as not.
                if (Convert.ToInt64(rowN["isunit2"]) == 1) rowN["isunittwo"] = 1; else rowN["isunittwo"] = 0;
                if (rowN["itemname"] != null && rowN["itemname"].ToString().Contains("я")) {
                    string[] strArr = rowN["itemname"].ToString().Split('я');
                    var str = string.Empty;
                    for (int i = 0; i < strArr.Length; i++) {
                        str = i == strArr.Length - 1 ? str + strArr[i] : str + strArr[i] + "/";
                    }
                    rowN["itemname"] = str;
                }
                ChangeAssistantUnit(rowN);
                objList.Add(rowN);
            }
            bill["details"] = objList;
        }

        //重新获取单据编号
        public static IHashObject BuySaleLoadOrderReGetBillCode(DbHelper dbHelper, HashObject bill) {
            // The code is regenerated only when the bill-code setting is on. Otherwise the bill is
            // returned unchanged.
            if (UserConfig.IfBillCode) {
                string efullName = "";
                string kfullName = "";
                string stypeid = "";
                string billDate = bill.GetValue<string>("billdate");
                // Handler name, store name and stypeid default to empty strings when the bill
                // lacks them.
                if (bill.ContainsKey("efullname")) efullName = bill["efullname"].ToString();
                if (bill.ContainsKey("stypeid")) stypeid = bill["stypeid"].ToString();
                if (bill.ContainsKey("kfullname")) kfullName = bill["kfullname"].ToString();
                // The (int) casts need billtype to be stored as a boxed int. Any other type makes
                // the unboxing throw.
                bill["billcode"] = GetBillCode(dbHelper, (int)bill["billtype"], efullName, kfullName, AppUtils.CheckBillInfo((int)bill["billtype"], 2, 1), billDate, stypeid);
            }
            return bill;
        }
        /// <summary>
        /// 计算出库成本
        /// </summary>
        public static HashObjectList GetCostPrice(DbHelper dbHelper, string ktypeid, HashObjectList details) {
            // Works like GetCost but uses the caller's helper, a fallback warehouse id, and
            // second-unit conversion.
            decimal qty = 0;
            string chrCosting = SysData.Costing.ToString();
            for (int i = 0; i < details.Count; i++) {
                IHashObject row = details[i];
                if (row.ContainsKey("qty") && !string.IsNullOrEmpty(row.GetValue<string>("qty"))) {
                    qty = Convert.ToDecimal(row["qty"]);
                    // For second-unit rows, the quantity is converted to base units before asking
                    // for cost. For example, qty 3 at unitrate 12 sends 36.
                    if (Convert.ToString(row["isunittwo"]) == "1") {
                        qty = AppUtils.Round(Convert.ToDecimal(row["qty"]) * Convert.ToDecimal(row["unitrate"]), 4);
                    }
                    dbHelper.AddParameter("chvPtypeId", row["typeid"]);
                    // A row's own ktypeid wins, and the ktypeid argument is used only when the
                    // row's value is empty.
                    if (!string.IsNullOrEmpty(row.GetValue<string>("ktypeid")))
                        dbHelper.AddParameter("chvKtypeId", row["ktypeid"]);
                    else
                        dbHelper.AddParameter("chvKtypeId", ktypeid);
                    dbHelper.AddParameter("decQty", qty);
                    dbHelper.AddParameter("intCosting", chrCosting);
                    IHashObjectList result = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    if (result.Count != 0) {
                        if (result[0]["costprice"].ToString() == "") result[0]["costprice"] = 0;
                        // The procedure returns a cost per base unit, and an empty result counts
                        // as 0.
                        details[i]["price"] = AppUtils.Round(result[0].GetValue<decimal>("costprice", 0m), 4);
                        if (Convert.ToString(row["isunittwo"]) == "1") {
                            // Second-unit rows scale the cost back up by unitrate. For example, a
                            // base cost of 2.5 at rate 12 gives price 30, and with qty 3 the total
                            // is 90.
                            details[i]["price"] = AppUtils.Round(Convert.ToDecimal(result[0]["costprice"]) * Convert.ToDecimal(row["unitrate"]), 4);
                        }
                        // The total uses the row's original qty, which is in the same unit as the
                        // price just set.
                        details[i]["total"] = AppUtils.Round(Convert.ToDecimal(details[i]["price"]) * Convert.ToDecimal(details[i]["qty"]), 2);
                    } else {
                        // No procedure result leaves price and total null.
                        details[i]["price"] = null;
                        details[i]["total"] = null;
                    }
                }

            }
            return details;
        }



    }
}
