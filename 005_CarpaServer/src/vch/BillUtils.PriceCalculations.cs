/*
 * Pricing helpers for bill rows: a cost price from a stored procedure, tiered rebate amounts,
 * price-protection lookups and a check for settlement records. GetSallBillCostPrice creates and
 * disposes its own DbHelper. The other methods use a DbHelper passed in by the caller and add
 * named parameters before each Select. Several methods report failure through a "msg" key in the
 * returned HashObject instead of throwing.
 */
using System;
using System.Linq;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public static partial class BillUtils
    {
        /// <summary>
        /// 根据商品编码,数量,成本价计算方式,返回商品的成本价格
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public static HashObject GetSallBillCostPrice(HashObject row)
        {
            // If qty is missing or empty, no query runs and the row is returned unchanged.
            decimal qty = 0;
            // The system-wide costing method is passed to the procedure as a string.
            string intCosting = SysData.Costing.ToString();
            if (row.ContainsKey("qty") == true && string.IsNullOrEmpty(row.GetValue<string>("qty")) != true)
            {
                qty = Convert.ToDecimal(row["qty"]);
                // When isunittwo is "1", the entered quantity is converted to base units by
                // multiplying by unitrate and rounding to 4 places; for example, qty 3 with
                // unitrate 12 gives 36.
                if (Convert.ToString(row["isunittwo"]) == "1")
                {
                    qty = AppUtils.Round(Convert.ToDecimal(row["qty"]) * Convert.ToDecimal(row["unitrate"]), 4);
                }
                // The using block disposes the helper even if the procedure call throws.
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("chvPtypeId", row["typeid"]);
                    dbHelper.AddParameter("chvKtypeId", row["ktypeid"]);
                    dbHelper.AddParameter("decQty", qty);
                    dbHelper.AddParameter("intCosting", intCosting);
                    IHashObjectList result = dbHelper.ProcedureSelect("Web_CalculateCostPrice");
                    if (result.Count != 0)
                    {
                        // costprice is treated as a per-base-unit price, because it is scaled by
                        // unitrate only in the second-unit case below.
                        row["price"] = AppUtils.Round(Convert.ToDecimal(result[0]["costprice"]), 4);
                        if (Convert.ToString(row["isunittwo"]) == "1")
                        {
                            // This converts the price back to the second unit; for example, a
                            // costprice of 2.5 with unitrate 12 gives 30.
                            row["price"] = AppUtils.Round(Convert.ToDecimal(result[0]["costprice"]) * Convert.ToDecimal(row["unitrate"]), 4);
                        }
                        // The total uses the row's original qty, so price and quantity are in the
                        // same unit: 30 × 3 = 90, rounded to 2 places.
                        row["total"] = AppUtils.Round(Convert.ToDecimal(row["price"]) * Convert.ToDecimal(row["qty"]), 2);
                    }
                    else
                    {
                        // With no procedure result, price and total are cleared so no stale values
                        // remain on the row.
                        row["price"] = null;
                        row["total"] = null;
                    }
                }
            }
            // The same row object is modified in place and also returned.
            return row;
        }
        /// <summary>
        /// 高阶返利计算
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static IHashObject AdvantageCalcTotal(DbHelper dbHelper, HashObject param)
        {
            string strSql = string.Empty;
            decimal qty;
            string msg = string.Empty;
            string value = string.Empty;
            string type = string.Empty;
            string field = string.Empty;
            HashObject result = new HashObject();
            result["msg"] = "";
            // Bill type 148 selects the sales side (type "1"); any other value selects the
            // purchase side. The msg word is used only in the error text.
            if (Convert.ToInt64(param["billtype"]) == 148)
            {
                msg = "销售量";
                type = "1";
            }
            else
            {
                msg = "采购量";
                type = "2";
            }
            // Without a caller-supplied qty, the amount is aggregated from InOutStockTable for the
            // date range, business unit, product and the standard's branch.
            if (String.IsNullOrEmpty(Convert.ToString(param["qty"])))
            {
                strSql = "Select * From Advantage_standard Where standardcode=@standardcode";
                dbHelper.AddParameter("standardcode", param["standardcode"]);
                IHashObjectList dataAdvantageStandard = dbHelper.Select(strSql);
                if (dataAdvantageStandard.Count == 0)
                {
                    // If the standard is unknown, the result carries only this message and has no
                    // total or qty.
                    result["msg"] = "返利获利标准错误！";
                    return result;
                }
                string stypeid = Convert.ToString(dataAdvantageStandard[0]["stypeid"]);
                // A standard type of 1 means the rebate is quantity-based. Any other value means
                // amount-based, and field records which one applies.
                if (Convert.ToInt64(dataAdvantageStandard[0]["type"]) == 1)
                {
                    field = "qty";
                    if (type == "1")
                    {
                        // On the sales side, Qty is summed with its sign flipped across the listed
                        // bill types.
                        strSql = "Select isnull(Sum(-Qty),0) as Qty From InOutStockTable Where billType in (11,305,45,141,160 ) and BillDate>=@startdate and BillDate<=@enddate and BTypeID=@btypeid and PTypeID=@ptypeid and Stypeid=@stypeid";
                    }
                    else
                    {
                        // On the purchase side, rows of bill type 145 are subtracted and rows of
                        // the other listed types are added.
                        strSql = "Select ISNULL(SUM(CASE BillType WHEN 145 THEN -1*ISNULL(Qty,0) ELSE ISNULL(Qty,0) END),0) as Qty From InOutStockTable Where billType in (34, 6, 145,161) and BillDate>=@startdate and BillDate<=@enddate and BTypeID=@btypeid and PTypeID=@ptypeid and Stypeid=@stypeid";
                    }
                    dbHelper.AddParameter("startdate", param["startdate"]);
                    dbHelper.AddParameter("enddate", param["enddate"]);
                    dbHelper.AddParameter("btypeid", param["btypeid"]);
                    dbHelper.AddParameter("ptypeid", param["ptypeid"]);
                    dbHelper.AddParameter("stypeid", stypeid);
                    IHashObjectList dataBillDetail = dbHelper.Select(strSql);
                    // Because of isnull, the aggregate normally yields one row; the zero fallback
                    // covers an empty result.
                    if (dataBillDetail.Count == 0)
                    {
                        qty = 0;
                    }
                    else
                    {
                        qty = Convert.ToDecimal(dataBillDetail[0]["qty"]);
                    }
                }
                else
                {
                    field = "total";
                    if (type == "1")
                    {
                        strSql = "Select  isnull(Sum(-Total),0) as Total From InOutStockTable Where billType in (11,305,45,141,160 ) and BillDate>=@startdate and BillDate<=@enddate and BTypeID=@btypeid and PTypeID=@ptypeid and Stypeid=@stypeid";
                    }
                    else
                    {
                        // The inner CASE negates types 34, 6 and 161, and the outer -1 flips the
                        // whole sum. So those types add their Total and type 145 subtracts its
                        // Total.
                        strSql = "Select isnull(-1 * SUM(CASE WHEN BillType IN (34,6,161) THEN -1*ISNULL(Total,0) ELSE ISNULL(Total,0) END ),0) as Total From InOutStockTable Where billType in (34, 6, 145,161) and BillDate>=@startdate and BillDate<=@enddate and BTypeID=@btypeid and PTypeID=@ptypeid and Stypeid=@stypeid";
                    }
                    dbHelper.AddParameter("startdate", param["startdate"]);
                    dbHelper.AddParameter("enddate", param["enddate"]);
                    dbHelper.AddParameter("btypeid", param["btypeid"]);
                    dbHelper.AddParameter("ptypeid", param["ptypeid"]);
                    dbHelper.AddParameter("stypeid", stypeid);
                    IHashObjectList dataBillDetail = dbHelper.Select(strSql);
                    if (dataBillDetail.Count == 0)
                    {
                        qty = 0;
                    }
                    else
                    {
                        qty = Convert.ToDecimal(dataBillDetail[0]["total"]);
                    }
                }
            }
            else
            {
                // When qty is supplied it is used as given; the standard is read only to decide
                // whether the rebate is quantity-based or amount-based.
                qty = Convert.ToDecimal(param["qty"]);
                strSql = "Select * From Advantage_standard Where standardcode=@standardcode";
                dbHelper.AddParameter("standardcode", param["standardcode"]);
                IHashObjectList dataAdvantageStandard = dbHelper.Select(strSql);
                if (dataAdvantageStandard.Count == 0)
                {
                    result["msg"] = "返利获利标准错误！";
                    return result;
                }
                if (Convert.ToInt64(dataAdvantageStandard[0]["type"]) == 1)
                    field = "qty";
                else field = "total";
            }
            // This finds the tier whose LowQty..HighQty range, both ends inclusive, contains the
            // quantity or amount. Only the first matching row is used.
            strSql = "Select Advantage_Total As total From Advantage_standard Where standardcode=@standardcode and LowQty<=@totalqty and HighQty>=@totalqty";
            dbHelper.AddParameter("standardcode", param["standardcode"]);
            dbHelper.AddParameter("totalqty", qty);
            IHashObjectList data = dbHelper.Select(strSql);
            if (data.Count == 0)
            {
                // If no tier covers the value, only the message is returned.
                result["msg"] = "选择的返利标准中没有关于该" + msg + "或金额的设置，请先设置！";
                return result;
            }
            else
            {
                if (field == "qty")
                {
                    // For a quantity-based rebate, the tier value is a per-unit rebate; for
                    // example, 5 × 120 units gives 600.
                    result["total"] = AppUtils.Round(Convert.ToDecimal(data[0]["total"]) * qty, 2);
                    result["qty"] = AppUtils.Round(qty, 4);
                }
                else
                {
                    // For an amount-based rebate, the tier value is a percentage; for example, 3 ×
                    // 20000 × 0.01 gives 600.
                    result["total"] = AppUtils.Round(Convert.ToDecimal(data[0]["total"]) * qty * (decimal)(0.01), 2);
                    result["qty"] = AppUtils.Round(qty, 4);
                }
                return result;
            }
        }
        /// <summary>
        /// 价保的明细中判断时间内是否有价保价记录
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static IHashObject GetPriceProtectPrice(DbHelper dbHelper, HashObject param)
        {
            HashObject result = new HashObject();
            // A record matches only on an exact OldPrice and a bill date within
            // StartDate..EndDate, both ends inclusive.
            string strSql = "Select NewPrice From PriceProtect Where Stypeid=@stypeid and PTypeID=@ptypeid and BTypeID=@btypeid and OldPrice=@oldprice and StartDate<=@billdate and EndDate>=@billdate";
            dbHelper.AddParameter("stypeid", param["stypeid"]);
            dbHelper.AddParameter("ptypeid", param["ptypeid"]);
            dbHelper.AddParameter("btypeid", param["btypeid"]);
            dbHelper.AddParameter("billdate", param["billdate"]);
            dbHelper.AddParameter("oldprice", param["oldprice"]);
            IHashObjectList data = dbHelper.Select(strSql);
            if (data.Count == 0)
            {
                // IfSType only changes the message wording so that it mentions the branch; the
                // query is the same either way.
                if (SysData.IfSType)
                {
                    // Substring(0, 10) takes the date part of billdate's string form and throws
                    // ArgumentOutOfRangeException if that string is shorter than 10 characters.
                    result["msg"] = String.Format("{0}{1}{2}", "价保通知记录中关联该分支机构该商品该往来单位，在【", Convert.ToString(param["billdate"]).Substring(0, 10), "】的时间内没有发现与此原价格相关的记录！");
                }
                else result["msg"] = String.Format("{0}{1}{2}", "价保通知记录中关联该商品该往来单位，在【", Convert.ToString(param["billdate"]).Substring(0, 10), "】的时间内没有发现与此原价格相关的记录！");
                return result;
            }
            // If several records match, the first returned row supplies newprice. On success the
            // result has no msg key.
            result["newprice"] = data[0]["newprice"];
            return result;
        }
        /// <summary>
        /// 根据往来单位商品价保冲减总额
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public static IHashObject BtypePriceProtectTotal(DbHelper dbHelper, HashObject param)
        {
            HashObject result = new HashObject();
            // An aggregate with no GROUP BY returns exactly one row, and isnull makes it 0 when
            // nothing matches, so data[0] is always present.
            string strSql = "Select Isnull(Sum(Isnull(OldTotal,0)),0) AS OldTotal From PriceProtectList Where PTypeID=@ptypeid and BTypeID=@btypeid and stypeid=@stypeid";
            
            dbHelper.AddParameter("ptypeid",param["ptypeid"]);
            dbHelper.AddParameter("btypeid", param["btypeid"]);
            dbHelper.AddParameter("stypeid", param["stypeid"]);
            IHashObjectList data = dbHelper.Select(strSql);
            result["oldtotal"] = data[0]["oldtotal"];
            return result;
        }
        /// <summary>
        /// 判断往来单位是否已经失去核销资格
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        public static bool CheckPayGatherBillBalance(DbHelper dbHelper,int billnumberId)
        {
            // The method returns true when at least one CompleteTotal row references this money
            // bill id, and false otherwise.
            string strSql = "SELECT MoneyBillID FROM CompleteTotal where MoneyBillID=@billnumberid";
            dbHelper.AddParameter("billnumberid", billnumberId);
            IHashObjectList data = dbHelper.Select(strSql);
            if (data.Count == 0) return false;
            return true;
        }

    }
}
