/*
 * Answers fixed per-voucher-type questions with lookup tables. Each public static method takes a
 * voucher type code and switches on it to return a flag, a sign, a related type code, a column
 * name or a list of detail-grid validation rules. No state is kept and call order does not matter,
 * so each method gives the same answer for the same input. Some methods take the type as an int
 * and others as a string converted with Convert.ToInt32, so a null string becomes 0 and lands in
 * the default branch, while non-numeric text throws FormatException. The tables are independent:
 * adding a code to one switch changes no other method's answer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Resources;
using System.Windows.Browser;
using Carpa.Collections;
namespace SelneFen.vch {
    /// <summary>
    /// 单据设置 - 用于单据控制
    /// </summary>
    public static class VchUtils_VchSet {
        /// <summary>
        /// 单据设置 - 单据是否需要会员
        /// </summary>
        /// <param name="nVchType">单据类型</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsNeedVip(int nVchType)
        {
            // Returns true only for types 11, 12, 24, 45 and 100; every other code, including 0
            // and negatives, drops out of the switch to the false below.
            switch (nVchType)
            {
                case 11:
                case 12:
                case 24:
                case 45:
                case 100:
                   return true;
            }
            return false;
        }
        /// <summary>
        /// 判断单据列表是否显示打印份数
        /// </summary>
        /// <param name="nVchType"></param>
        /// <returns></returns>
        public static Boolean CheckShowPrintNum(int nVchType)
        {
            // True for the eight listed types; for example 17 gives true while 12, which
            // CheckVch_IsNeedVip accepts, gives false here, because the two tables are kept
            // separately.
            switch (nVchType)
            {
                case 11:
                case 17:
                case 21:
                case 24:
                case 45:
                case 222:
                case 234:
                case 251:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 单据设置 - 判断单据是否需要显示件数列
        /// 返回  True:显示件数列
        ///       False:不显示件数列
        /// </summary>
        /// <param name="nVchtype">单据类型</param>
        /// <param name="isShowPackColum">是否显示件数列标识</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsNeedPack(int nVchtype , Boolean isShowPackColum)
        {
            // The caller's column flag is checked before the type, so when it is false the result
            // is false for every type; the type list only narrows an enabled flag.
            if (!isShowPackColum) return false;
            switch (nVchtype)
            {
                case 6:
                case 7:
                case 8:
                case 11:
                case 24:
                case 34:
                case 45:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                case 223:
                case 224:
                case 232:
                case 234:
                    return true;
                // Types 219, 220 and 233 return false explicitly, which is the same answer the
                // fall-through below gives for any unlisted type.
                case 219:
                case 220:
                case 233:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// 单据设置 - 判断单据是否需要显示辅助数量列相关
        /// 返回  True:显示辅助数量列
        ///       False:不显示辅助数量列
        /// </summary>
        /// <param name="nVchtype">单据类型</param>
        /// <param name="isShowDoubleUnitColum">是否辅助单位列标识</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsNeedDoubleUnit(int nVchtype, Boolean isShowDoubleUnitColum)
        {
            // As in CheckVch_IsNeedPack, a false flag short-circuits to false whatever the type
            // is.
            if (!isShowDoubleUnitColum) return false;
            // This list is the pack-column list plus 17, 21 and 230, so for example type 21 with
            // both flags on shows the auxiliary-quantity column but not the pack column.
            switch (nVchtype)
            {
                case 6:
                case 7:
                case 8:
                case 11:
                case 17:
                case 21:
                case 24:
                case 34:
                case 45:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                case 223:
                case 224:
                case 230:
                case 232:
                case 234:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 单据设置 - 判断单据是否需要导入商品选择器
        /// </summary>
        /// <param name="nVchType">单据类型</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsNeedImportGoods(int nVchType)
        {
            return false;
        }
        /// <summary>
        /// 单据设置 - 判断单据是否需要供应商
        /// 返回  True:需要供应商
        ///       False:不需要
        /// </summary>
        /// <param name="nVchType">单据类型</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsNeedSupply(int nVchType)
        {
            // Ten types return true; for example 11 gives true and 6 gives false, even though 6
            // does show the pack column.
            switch (nVchType)
            {
                case 7:
                case 8:
                case 11:
                case 24:
                case 34:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 单据设置 - 判断单据是否需要判断库存量
        /// 返回  True:判断库存
        ///       False：不判断
        /// </summary>
        /// <param name="VchType">单据类型</param>
        /// <returns></returns>
        public static Boolean CheckVch_IsCheckStockQty(String VchType)
        {
            Boolean blResult = false;
            // Convert.ToInt32 turns a null string into 0, which reaches default and gives false;
            // text such as "abc" throws FormatException before any case is tested, and a number
            // beyond the int range throws OverflowException.
            switch (Convert.ToInt32(VchType))
            {
                case 6:
                case 8:
                case 9:
                case 11:
                case 12:
                case 16:
                case 17:
                case 21:
                case 24:
                case 100:
                case 139:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                case 223:
                case 224:
                case 232:
                case 234:
                case 251:
                    blResult = true;
                    break;
                default:
                    blResult = false;
                    break;
            }
            return blResult;
        }
        /// <summary>
        /// 单据设置 - 单据是否需要刷新价格
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static Boolean CheckVch_IsRefreshPrice(String VchType)
        {
            Boolean blResult = false;
            // The string is parsed the same way as in CheckVch_IsCheckStockQty; "21" gives true
            // here, while "17" gives false even though 17 is stock-checked.
            switch (Convert.ToInt32(VchType))
            {
                case 6:
                case 7:
                case 8:
                case 11:
                case 21:
                case 24:
                case 34:
                case 45:
                case 211:
                case 212:
                case 221:
                case 222:
                case 223:
                case 234:
                    blResult = true;
                    break;
                default:
                    blResult = false;
                    break;
            }
            return blResult;
        }
        /// <summary>
        /// 判断数量必须大于0
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static Boolean CheckVch_QtyMinZero(String VchType)
        {
            Boolean blResult = false;
            // This table is separate from the rules built by CheckVch_DetailFormula: type 57 is
            // listed here, yet its detail rules hold only a price check, and type 12 is absent
            // here while its rules require qty <> 0.
            switch (Convert.ToInt32(VchType))
            {
                case 6:
                case 7:
                case 8:
                case 9:
                case 11:
                case 14:
                case 16:
                case 17:
                case 21:
                case 24:
                case 34:
                case 45:
                case 57:
                case 70:
                case 126:
                case 139:
                case 211:
                case 212:
                case 218:
                case 221:
                case 222:
                case 223:
                case 224:
                case 232:
                case 234:
                case 251:
                case 252:
                    blResult = true;
                    break;
                default:
                    blResult = false;
                    break;
            }
            return blResult;
        }

        /// <summary>
        /// 获取单据明细表格的验证规则
        /// </summary>
        public static IList CheckVch_DetailFormula(String VchType)
        {
            // A new list and new HashObject entries are built on each call, so a caller may change
            // the returned list without affecting later calls; each entry is built from the same
            // five keys, datafield, oper, value, valuedatafeild and cs, paired with a value array.
            IList iListResoult = new List<IHashObject>() ;
            // Convert.ToInt32 maps a null string to 0, so null receives the default rule set below
            // rather than an empty list.
            switch (Convert.ToInt32(VchType))
            {
                //要求为正数
                case 6:
                case 7:
                case 8:
                case 11:
                case 24:
                case 34:
                case 45:
                    // Types 6, 7, 8, 11, 24, 34 and 45 get nine rules: qty above 0 and below
                    // 1000000 under cs 1, qty above 0 again under cs 0, non-negative price, total,
                    // discount and tax_total, total below 10000000000 and discount at most 1000.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 1}));
                    // The limits are decimal literals while the zeros are boxed int, so code
                    // reading "value" gets either an Int32 or a Decimal object depending on the
                    // rule.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    // This repeats the qty > 0 rule with cs 0; the pair differs only in that
                    // field, and the upper qty limit appears under cs 1 only.
                    iListResoult.Add(new HashObject(
                        new string[] {"datafield", "oper", "value", "valuedatafeild", "cs"},new object[] { "qty", ">", 0,"", 0 }));
                    
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "price", ">=", 0, "", 0}));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", "<", 10000000000m, "", 0 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", "<=", 1000m, "", 0 }));

                    // tax_total is checked only in this group; no other case adds a rule for it.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "tax_total", ">=", 0, "", 0 }));
                    break;
                // Type 150 gets a single rule, qty = 0, and nothing else.
                case 150:
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "=", 0, "", 0 }));
                    break;
                case 12:
                case 100:
                    // Types 12 and 100 use qty <> 0 instead of qty > 0, so a negative qty passes
                    // while zero fails; unlike the first group there is no total >= 0 rule, so a
                    // negative total is only bounded from above.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<>", 0, "", 1}));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "price", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", "<", 10000000000m, "", 0 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", "<=", 1000m, "", 0 }));
                    break;
                case 57:
                    // Type 57 is checked only for a non-negative price; qty, total and discount
                    // have no rules.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "price", ">=",0 , "",0 }));
                    break;
                // Type 230 breaks at once and returns an empty list, so no detail rule applies; an
                // unlisted type instead falls to default and gets seven rules.
                case 230:
                    break;
                case 70:
                    // Type 70 uses >= 0 for qty, so a zero qty passes, and it adds no price, total
                    // or discount rules.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">=", 0, "", 1 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">=", 0, "", 0 }));
                    break;
                case 218:
                    // Type 218 adds acceptqty bounds, from 0 up to but not including 1000000, to
                    // the usual three qty rules, giving five rules with no total or discount
                    // check.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 1 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "acceptqty", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "acceptqty", "<", 1000000m, "", 0 }));
                    break;
                case 212:
                    // Type 212 has the same five rules as 218 plus total and discount bounds, nine
                    // in all, but no price rule.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 1 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "acceptqty", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "acceptqty", "<", 1000000m, "", 0 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", "<", 10000000000m, "", 0 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", "<=", 1000m, "", 0 }));
                    break;

                //数量必须大于0
                case 17:
                case 251:
                    // Types 17 and 251 get only the three qty rules: above 0 and below 1000000
                    // under cs 1, and above 0 under cs 0.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 1 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 0 }));
                    break;
                case 16:
                    // Type 16 has only upper limits, qty below 1000000 and total below
                    // 10000000000, so zero and negative values pass; 16 is also one of the two
                    // types CheckVch_NotNeedCheckQtyTotalDir returns true for.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", "<", 10000000000m, "", 0 }));
                    break;
                default:
                    // Every type not named above, for example 21 or 222, gets seven rules: the
                    // three qty rules, non-negative total below 10000000000, and discount from 0
                    // to 1000, but no price rule.
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 1 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", "<", 1000000m, "", 1 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "qty", ">", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "total", "<", 10000000000m, "", 0 }));

                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", ">=", 0, "", 0 }));
                    iListResoult.Add(new HashObject(
                        new string[] { "datafield", "oper", "value", "valuedatafeild", "cs" }, new object[] { "discount", "<=", 1000m, "", 0 }));
                    break;
            }
            return iListResoult;
        }

        /// <summary>
        /// 不需要检查数量合计方向的单据类型
        /// </summary>
        /// <param name="nVchType"></param>
        /// <returns></returns>
        public static bool CheckVch_NotNeedCheckQtyTotalDir(int nVchType)
        {
            // Only 16 and 218 return true; any other code, including 0, returns false.
            switch(nVchType)
            {
                case 16:
                case 218:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// 根据源单据类型查询对应的订单单据类型
        /// </summary>
        /// <param name="nSourceVchType">源单据类型</param>
        /// <returns></returns>
        public static int GetVch_OrderVchtype(int nSourceVchType)
        {
            // Maps 34 to 7, 11 to 8, both 212 and 218 to 211, 222 to 221 and 234 to 223; any other
            // code returns 0, which is not a code used elsewhere in these tables, so 0 means no
            // mapping.
            switch (nSourceVchType)
            {
                case 34:
                    return 7;
                case 11:
                    return 8;
                case 212:
                case 218:
                    return 211;
                case 222:
                    return 221;
                case 234:
                    return 223;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 根据订单单据类型查询对应的源单据类型
        /// </summary>
        /// <param name="nSourceVchType">订单单据类型</param>
        /// <returns></returns>
        public static int GetVch_SourceVchtype(int nSourceVchType)
        {
            // This table is not the inverse of GetVch_OrderVchtype: 6 maps to 34 and both 24 and
            // 45 map to 11, while GetVch_OrderVchtype(34) gives 7 and GetVch_SourceVchtype(7)
            // gives 0.
            switch (nSourceVchType)
            {
                case 6:
                    return 34;
                case 24:
                case 45:
                    return 11;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 验证单据类型是否会扣减合同货值
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static int CheckVch_YSYFTotal(String VchType)
        {
            // Returns a sign rather than a flag: 1 for 11, 12, 24, 34 and 222, -1 for 4, 6, 45, 66
            // and 234, and 0 for everything else, including a null string, which Convert.ToInt32
            // turns into 0.
            switch (Convert.ToInt32(VchType))
            {
                case 11:
                case 12:
                case 24:
                case 34:
                case 222:
                    return 1;
                case 4:
                case 6:
                case 45:
                case 66:
                case 234:
                    return -1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// 判断单据类型是否对商品售价为0验证无效
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static Boolean CheckVch_PriceIsZero(String VchType)
        {
            Boolean blResult = false;
            // True for eleven types; 100 and 212 are among them, and they are also the two codes
            // for which GetCheckVch_PriceIsZero_DataField names a column other than taxprice.
            switch (Convert.ToInt32(VchType))
            {
                case 6:
                case 11:
                case 12:
                case 16:
                case 21:
                case 24:
                case 34:
                case 45:
                case 100:
                case 212:
                case 222:
                    blResult = true;
                    break;
                default:
                    blResult = false;
                    break;
            }
            return blResult;
        }

        /// <summary>
        /// 获取价格验证的表格控制名
        /// </summary>
        /// <param name="VchType"></param>
        /// <returns></returns>
        public static String GetCheckVch_PriceIsZero_DataField(String VchType)
        {
            String strResult = "";
            // Type 100 maps to discountprice and 212 to price; every other code, such as "11",
            // falls to taxprice, including types for which CheckVch_PriceIsZero returns false.
            switch (Convert.ToInt32(VchType))
            {
                case 100:
                    strResult = "discountprice";
                    break;
                case 212:
                    strResult = "price";
                    break;
                default:
                    strResult = "taxprice";
                    break;
            }
            return strResult;
        }
    }
}
