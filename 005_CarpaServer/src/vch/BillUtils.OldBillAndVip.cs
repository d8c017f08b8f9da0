/*
 * Loads a saved bill and its lines so they can seed a new bill, and looks up membership cards and
 * per-product member discounts. LoadOldBill reads the bill header, swaps in a default auxiliary
 * account and builds one new detail per line returned by Web_StatOldQuery, using ProcessIniBill
 * for the cost fields. QueryVipCard calls VipSearchByText and returns a message-only object, a
 * fuzzy-search marker or the card row tagged with a status message. QueryPtypeVipDiscountPrice
 * writes member discounts or prices into the caller's detail list in place. Every query runs on
 * the caller's DbHelper, and each method adds its parameters just before the query that uses them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {
        /// <summary>
        /// Returns null when no header row matches; otherwise returns the header with a "details"
        /// list attached. The bill number is split on commas by f_split, so several ids may be
        /// passed, but only the first header row returned is kept.
        /// </summary>
        public static IHashObject LoadOldBill(DbHelper dbHelper, string oldBillnumberid, int billtype, string ktypeid, string table, string ids)
        {
            const string sqlText = @"Select bi.btypeid, bi.ktypeid, bi.etypeid, bi.dtypeid, b.fullname as bfullname, k.usercode AS kusercode, k.fullname as kfullname, e.fullname as efullname, d.fullname as dfullname, bi.Tax,bi.stypeid,ss.fullname as sfullname, bi.dealbtypeid, bt.fullname as dealbname,bi.cid,(select fullname from Ac_Currency where cid=bi.CID) as fullname,  bi.atypeid1,aa.fullname AS atypeid1name, bi.billtype  From billindex bi  LEFT JOIN  stype ss ON ss.typeid=bi.stypeid left join Btype b on b.typeid = bi.btypeid left join stock k on bi.ktypeid = k.typeid left join employee e on bi.etypeid = e.typeid left join btype bt on bt.typeId=bi.dealbtypeid left join department d on bi.dtypeid = d.typeid left join Stype S ON S.TypeId= bi.Stypeid left join Ac_Account aa ON (bi.atypeid1 = aa.typeid AND aa.StypeId=S.VerifyID) where bi.billnumberid in (select * from f_split(@billnumberid,','))";
            dbHelper.AddParameter("billnumberid", oldBillnumberid);
            var list = dbHelper.Select(sqlText);
            if (list.Count == 0) return null;
            var oldBill = list[0];
            // The new bill starts with no employee or department, so the names are cleared along
            // with the ids.
            oldBill["etypeid"] = null;
            oldBill["efullname"] = null;
            oldBill["dtypeid"] = null;
            oldBill["dfullname"] = null;

            //取得预设辅助核算
            int success = 0;
            // Asks Web_GetAtype for the default auxiliary account for this bill type and the
            // header's stype (an empty string if there is none). When it returns at least one row,
            // that first row replaces the account read from the header. Otherwise the header's own
            // account stays.
            DataTable dtbAccount = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref success, new object[] { billtype.ToString(), oldBill.GetValue<string>("stypeid", "") });
            if (dtbAccount != null && dtbAccount.Rows.Count != 0)
            {
                oldBill["atypeid1"] = dtbAccount.Rows[0]["atypeid1"];
                oldBill["atypeid1name"] = dtbAccount.Rows[0]["atypeid1name"];
            }

            dbHelper.AddParameter("@chvBillNumberID", oldBillnumberid);
            dbHelper.AddParameter("@chvTableName", table);
            // Only an empty string falls back to the header's stock; a null ktypeid is passed
            // through unchanged.
            dbHelper.AddParameter("@ktypeid", (ktypeid == "" ? oldBill["ktypeid"] : ktypeid));
            dbHelper.AddParameter("@chrQueryType", "3");
            dbHelper.AddParameter("@chvIDS", ids);
            var ds = dbHelper.ProcedureSelect("Web_StatOldQuery");

            var detailList = new HashObjectList();
            string Gridtype = UserConfig.Gridtype.ToString();
            for (int i = 0; i < ds.Count; i++)
            {
                // For retail bills in grid types 1 or 3, the list-price fields are overwritten
                // with their discounted counterparts and discount becomes 1. As a result, the
                // later reads of price and saletotal, including the recalculation below, see
                // discounted values.
                if (table == "retailbill" && (Gridtype == "1" || Gridtype == "3"))
                {
                    ds[i]["price"] = ds[i]["discountprice"];
                    ds[i]["saletotal"] = ds[i]["total"];
                    ds[i]["curmsaleprice"] = ds[i]["curmdiscountprice"];
                    ds[i]["nsaletotal"] = ds[i]["ntotal"];
                    ds[i]["nsaleprice"] = ds[i]["ndiscountprice"];
                    ds[i]["discount"] = 1;
                }
                var detail = new HashObject();
                var item = ds[i];
                // remainqty is what is left of the line and qty is the original amount. Both are
                // unboxed as decimal, so a database null here throws.
                decimal qty = (decimal)item["remainqty"];
                decimal qtyhead = (decimal)item["qty"];
                decimal saletotal;
                decimal total;
                decimal taxtotal;
                // If the whole line is still open, the stored totals are reused and isused is 0.
                // Otherwise each total is remaining qty times its unit price, rounded to 2 places,
                // and isused is 1. Example: qty 10, remainqty 4, price 2.5, discountprice 2.25
                // gives saletotal 10.00 and total 9.00.
                if (qty == qtyhead)
                {
                    saletotal = (decimal)item["saletotal"];
                    total = (decimal)item["total"];
                    taxtotal = (decimal)item["taxtotal"];
                    detail["isused"] = 0;
                }
                else
                {
                    saletotal = AppUtils.Round(qty * (decimal)item["price"], 2);
                    total = AppUtils.Round(qty * (decimal)item["discountprice"], 2);
                    taxtotal = AppUtils.Round(qty * (decimal)item["taxprice"], 2);
                    detail["isused"] = 1;
                }
                // When the quantity-return option for the bill type is off (6 = buy-back, 45 =
                // sale-back), the original qty and totals are used whatever remains. isused still
                // keeps the value set above.
                if ((billtype == 6 && !UserConfig.QtyBuyBack) || (billtype == 45 && !UserConfig.QtySaleBack))
                {
                    qty = (decimal)item["qty"];
                    saletotal = (decimal)item["saletotal"];
                    total = (decimal)item["total"];
                    taxtotal = (decimal)item["taxtotal"];
                }
                detail["typeid"] = item["typeid"];
                detail["usercode"] = item["usercode"];
                detail["customercode"] = item["customercode"];
                detail["fullname"] = item["fullname"];
                detail["unit"] = item["unit"];
                detail["unitid"] = item["unitid"];
                detail["entrycode"] = item["entrycode"];
                detail["standard"] = item["standard"];
                detail["type"] = item["type"];
                detail["area"] = item["area"];
                detail["producedate"] = item["producedate"];
                detail["validdate"] = item["validdate"];
                detail["goodsnumber"] = item["goodsnumber"];
                detail["qty"] = qty;
                detail["price"] = item["price"];
                // "total" receives the pre-discount amount, and "discounttotal" receives the
                // discounted one.
                detail["total"] = saletotal;
                detail["tax"] = item["tax"];
                detail["taxprice"] = item["taxprice"];
                detail["taxtotal"] = taxtotal;
                detail["discount"] = item["discount"];
                detail["discountprice"] = item["discountprice"];
                detail["discounttotal"] = total;
                detail["base"] = item["billcomment"];
                // Retail lines take their stock from the header; other tables take it from each
                // line.
                if (table.ToLower() == "retailbill")
                {
                    detail["ktypeid"] = oldBill["ktypeid"];
                    detail["kusercode"] = oldBill["kusercode"];
                    detail["kfullname"] = oldBill["kfullname"];
                }
                else
                {
                    detail["ktypeid"] = item["ktypeid"];
                    detail["kusercode"] = item["kusercode"];
                    detail["kfullname"] = item["kfullname"];
                }
                // A non-empty serial has its first and last characters removed before it is
                // copied. An empty or null serial becomes "".
                string serial = (string)item["serial"];
                if (string.IsNullOrEmpty(serial))
                {
                    detail["serial"] = "";
                }
                else
                {
                    var temp = item["serial"] as string;
                    detail["serial"] = temp.Substring(1, temp.Length - 2);
                }
                detail["orderid"] = item["orderid"];
                detail["isunittwo"] = item["isunit2"];
                detail["unitone"] = item["unit1"];
                detail["unittwo"] = item["unit2"];
                detail["unitrate"] = item["unitrate1"];
                detail["ifserial"] = item["ifserial"];
                detail["goodsnumberprice"] = item["goodscostprice"];
                // Fills inputcostprice and handzerocost from the old line according to its isini
                // flag and the return-cost options.
                ProcessIniBill(item, detail, billtype);
                detail["serialcount"] = item["serialcount"];
                detail["validdays"] = item["validdays"];
                detail["usefullifeday"] = item["usefullifeday"];
                detail["oldid"] = item["id"];
                detail["oldbillnumberid"] = item["billnumberid"];
                if (item.ContainsKey("accountqty"))
                    detail["accountqty"] = item["accountqty"];
                //零售/销售
                if (table.ToLower() == "retailbill" || table.ToLower() == "salebill" || table.ToLower() == "buybill" || table.ToLower() == "commissionbill")
                {
                    detail["cargoid"] = item["cargoid"];
                    detail["cargofullname"] = item["cargofullname"];
                    detail["customitemid"] = item["customitemid"];
                    detail["customitemfrom"] = item["customitemfrom"];
                    detail["customitemname"] = item["customitemname"];
                    detail["customitemrefid"] = item["customitemrefid"];
                    detail["itemid"] = item["itemid"];
                    detail["itemname"] = item["itemname"];
                    detail["iscombined"] = item["iscombined"];
                    detail["munitid"] = item["munitid"];
                    detail["mqty"] = item["mqty"];
                    detail["curmsaleprice"] = item["curmsaleprice"];
                    detail["nsaletotal"] = item["nsaletotal"];
                    detail["nsaleprice"] = item["nsaleprice"];
                    detail["unitrate"] = item["unitrate"];
                    detail["nunitid"] = item["nunitid"];
                    detail["nqty"] = item["nqty"];
                    detail["curmdiscountprice"] = item["curmdiscountprice"];
                    detail["ntotal"] = item["ntotal"];
                    detail["curmtaxprice"] = item["curmtaxprice"];
                    detail["ntaxmoney"] = item["ntaxmoney"];
                    detail["ntaxtotal"] = item["ntaxtotal"];
                    detail["taxmoney"] = item["taxmoney"];
                    detail["munit"] = item["munit"];
                    detail["nunit"] = item["nunit"];
                    detail["ndiscountprice"] = item["ndiscountprice"];
                    detail["ntaxprice"] = item["ntaxprice"];
                    detail["msaleprice"] = item["msaleprice"];
                    detail["mdiscountprice"] = item["mdiscountprice"];
                    detail["mtaxprice"] = item["mtaxprice"];
                    detail["munitrate"] = item["munitrate"];
                }
                detail["unitstype"] = item["unitstype"];
                detail["ifusegoodsnum"] = item["ifusegoodsnum"];
                // The available stock quantity is recomputed for the line's stock and product and
                // stored as a string. It is null when the line has no stock.
                detail["accountqty"] = string.IsNullOrEmpty(detail.GetValue<string>("ktypeid")) ? null : GetAccountQty(dbHelper, detail.GetValue<string>("ktypeid"), detail.GetValue<string>("typeid")).ToString();
                // Runs after every field of the detail is set, so it sees the final unit and
                // quantity values.
                ChangeAssistantUnit(detail);
                detailList.Add(detail);
            }
            oldBill["details"] = detailList;
            return oldBill;
        }
        /// <summary>
        /// Lines flagged isini "1" keep their inputcostprice and handzerocost. Other lines get 0
        /// for both, unless the cost-price return option for bill type 6 or 45 is on. In that case
        /// inputcostprice is copied, and handzerocost follows the rule below.
        /// </summary>
        private static void ProcessIniBill(IHashObject oldDetail, IHashObject newDetail, int billtype)
        {
            int flag = 0;
            Decimal HandZeroCost = 0;
            // Compared as a string, so a missing isini counts as not "1".
            string Isini = oldDetail.GetValue<string>("isini");
            if (Isini != "1")
                newDetail["inputcostprice"] = 0;
            else
                newDetail["inputcostprice"] = oldDetail["inputcostprice"];

            if (Isini != "1" && ((billtype == 6 && UserConfig.CostPriceBuyBack) || (billtype == 45 && UserConfig.CostPriceSaleBack)))
            {
                flag = 1;
                // When the old line has no input cost price, handzerocost becomes 1; otherwise
                // the old line's handzerocost is kept.
                if (Convert.ToDecimal(oldDetail["inputcostprice"]) == 0)
                {
                    HandZeroCost = 1;
                }
                else
                {
                    HandZeroCost = Convert.ToDecimal(oldDetail["HandZeroCost"]);
                }
                newDetail["inputcostprice"] = oldDetail["inputcostprice"];
            }
            if (Isini != "1" && flag == 1)
            {
                newDetail["handzerocost"] = HandZeroCost;
            }
            else if (Isini != "1")
            {
                newDetail["handzerocost"] = 0;
            }
            else
            {
                newDetail["handzerocost"] = oldDetail["handzerocost"];
            }
            
        }
        /// <summary>
        /// 查询会员卡
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="vipCardNo"></param>
        /// <param name="billDate"></param>
        /// <returns></returns>
        public static IHashObject QueryVipCard(DbHelper dbHelper,string vipCardNo,string billDate)
        {
            // Every return path yields an object. Error cases carry only "msg", or the card row
            // plus "msg", so callers must check "msg" to tell success from failure. A successful
            // lookup returns the card row with "mincanusecent" and no "msg".
            IHashObject ret = VipSearchByText(dbHelper, vipCardNo);
            IHashObjectList list = ret["data"] as HashObjectList;
            string searchType = ret.GetValue<string>("searchtype", "");
            if (list.Count == 0)
            {
                var oldVipCard = new HashObject();
                oldVipCard["msg"] = "无效会员卡卡号";
                return oldVipCard;
            }
            else if (UserConfig.VipCardBlurSearch && list.Count > 1)
            {
                var blurResult = new HashObject();
                blurResult["searchtype"] = searchType;
                blurResult["msg"] = "模糊查找";
                // MinCanUseCent is read as a decimal from userconfig. When the setting is absent
                // it defaults to 0.
                var str = "select value from userconfig where configname='MinCanUseCent'";
                var obj = dbHelper.Select(str);
                if (obj.Count > 0)
                {
                    blurResult["mincanusecent"] = obj[0].GetValue<decimal>("value");
                }
                else
                {
                    blurResult["mincanusecent"] = 0;
                }
                return blurResult;
            }
            else
            {
                var vipcard = list[0];
                // A deleted value of 1, 2 or 3 returns the card with a message for that status.
                // Any other value goes on to the expiry check.
                if  (vipcard["deleted"].ToString()=="1")
                {
                    vipcard["msg"]="该会员卡已被删除！";
                    return vipcard;
                }
              else  if (vipcard["deleted"].ToString()=="2")
                {
                  vipcard["msg"]="该会员卡已被停用！";
                  return vipcard;
                }
              else  if (vipcard["deleted"].ToString()=="3")
                {
                vipcard["msg"] = "该会员卡已被挂失！";
                return vipcard;
                }
                else
                {
                    string text = string.Empty;
                    // The card counts as valid only if a sign record for its code has EndDate on
                    // or after billDate. billDate is passed as a string, so the database does the
                    // date comparison.
                    text = "SELECT a.*,b.DisCountType FROM nVipCardSign a LEFT JOIN NVipCardSet b ON a.vipCardTypeId = b.vipCardTypeId  WHERE a.VipCardCode =@vipcardno AND a.EndDate>=@billdate";

                    dbHelper.AddParameter("vipcardno", vipcard["vipcardcode"]);
                    dbHelper.AddParameter("billdate", billDate);
                    var list2 = dbHelper.Select(text);

                    if (list2.Count== 0)
                    {
                        vipcard["msg"]= "会员卡已过有效期！";
                        return vipcard;
                    }

                    text = "select value from userconfig where configname='MinCanUseCent'";
                    var obj = dbHelper.Select(text);
                    if (obj.Count > 0)
                    {
                        vipcard["mincanusecent"] = obj[0].GetValue<decimal>("value");
                    }
                    else
                    {
                        vipcard["mincanusecent"] = 0;
                    }
                    return vipcard;
                }
            }
        }
        /// <summary>
        /// Flag "0" requests fuzzy matching and "1" requests exact matching. The output parameter
        /// searchtype comes back in ret, which replaces the empty HashObject created first. "data"
        /// is never null, so callers can test Count directly.
        /// </summary>
        private static IHashObject VipSearchByText(DbHelper db, string vipCardNo)
        {
            db.AddParameter("@vipcardno", vipCardNo);
            db.AddParameter("@flag", UserConfig.VipCardBlurSearch ? "0" : "1");
            db.AddOutputParameter("searchtype", "");
            IHashObject ret = new HashObject();
            var obj = db.ProcedureSelectAndOutputParameter("Web_VipSearchByText", out ret);
            ret["data"] = obj ?? new HashObjectList();
            return ret;
        }
        /// <summary>
        /// Changes the caller's details in place and returns that same list. Rows without a typeid,
        /// and products with no nVipGoodsSign row, are left unchanged. Only the first matching row
        /// is used.
        /// </summary>
        public static IHashObjectList QueryPtypeVipDiscountPrice(DbHelper dbHelper, HashObjectList details, string vipCountType)
        {
            string PtypeDetail = string.Empty;
            for (int i = 0; i < details.Count; i++)
            {
                if (String.IsNullOrEmpty(details[i].GetValue<string>("typeid")))
                {
                    continue;
                }
                Dictionary<string, string> CountTypeTo = ColumnsItems();
                string ColumnsItem;
                CountTypeTo.TryGetValue(vipCountType, out ColumnsItem);

                // For a mapped card type such as "2", the query is "SELECT vipdiscount2 as
                // VipDiscount, -1 as VipPrice", so only a discount can apply. For an unmapped type
                // it is "SELECT -1 as VipDiscount,VipPrice", so only the product's VipPrice can
                // apply. Here -1 means "no value".
                PtypeDetail = string.Format(" SELECT {0} as VipDiscount,{1}VipPrice", (ColumnsItem == null) ? " -1" : ColumnsItem, ColumnsItem != null ? " -1 as " : "");
                PtypeDetail += " FROM nVipGoodsSign WHERE PtypeId = @typeid";
                dbHelper.AddParameter("typeid", details[i].GetValue("typeid", (String)null));
                var rst = dbHelper.Select(PtypeDetail);
                if (rst.Count == 0)
                {
                    continue;
                }
                // A discount sets discount and marks the line vipdiscount. A price sets
                // discountprice and marks vipprice instead. If both were present, the price branch
                // runs last and its flags win.
                if (Convert.ToDecimal(rst[0]["vipdiscount"]) != -1)
                {
                    details[i]["discount"] = rst[0]["vipdiscount"];
                    details[i]["vipdiscount"] = true;
                    details[i]["vipprice"] = false;
                }
                if (Convert.ToDecimal(rst[0]["vipprice"]) != -1)
                {
                    details[i]["discountprice"] = rst[0]["vipprice"];
                    details[i]["vipdiscount"] = false;
                    details[i]["vipprice"] = true;
                }
            }
            return details;
        }
        /// <summary>
        /// Maps card count types "1" to "4" onto the matching vipdiscount column. Any other type
        /// gets no entry, which makes the query above fall back to VipPrice.
        /// </summary>
        private static Dictionary<string, string> ColumnsItems()
        {
            return new Dictionary<string, string>() { { "1", "vipdiscount1" }, { "2", "vipdiscount2" }, { "3", "vipdiscount3" }, { "4", "vipdiscount4" } };
        }
    }
}
