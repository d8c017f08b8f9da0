/*
 * Helpers for bill rows held in IHashObject objects: they copy and rename keys, find rows by a key
 * value, work out the sign applied to amounts and compare two detail rows. GetCalcSign derives a
 * +1 or -1 sign from draft state, voucher type, usage type and the red-word flag.
 * GetFieldCalcSignValue then applies that sign to amount-like fields. The row comparisons check a
 * fixed field list, an extended list or a type-specific rule, and stop at the first difference.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using CarpaServer;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.vch
{
    public static class VchServiceUtils_Data
    {
        /// <summary>
        /// 将一个对象复制到另一个对象的属性上，如果对方没有此属性，则不复制
        /// </summary>
        /// <param name="objTarget">目标对象</param>
        /// <param name="objSource">源对象</param>
        /// <returns>目标对象</returns>
        public static IHashObject CopyHashObject(IHashObject objTarget, IHashObject objSource, bool IsExistOver)
        {
            // Keys are copied into an array before the loop, so writing into objTarget cannot
            // disturb enumeration even when target and source are the same object. With
            // IsExistOver false, only keys missing from the target or holding null are filled;
            // with true, every source key overwrites. The target is changed in place and returned.
            string[] keys = new string[objSource.Count];
            objSource.Keys.CopyTo(keys, 0);
            foreach (string key in keys)
            {
                if (!objTarget.ContainsKey(key) || objTarget[key] == null || IsExistOver)
                    objTarget[key] = objSource[key];
            }
            return objTarget;
        }

        /// <summary>
        /// 更换数据的key值
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList ChangeListKey(IHashObjectList lstData, string strOldKey, string strNewKey)
        {
            // Rows are renamed in place, so the caller's rows change too. The returned list is new
            // but holds the same row objects. An existing value under strNewKey is overwritten,
            // and rows without strOldKey are added unchanged.
            IHashObjectList nList = new HashObjectList();
            foreach (var drData in lstData)
            {
                if (drData.ContainsKey(strOldKey))
                {
                    drData[strNewKey] = drData[strOldKey];
                    drData.Remove(strOldKey);
                }
                nList.Add(drData);
            }
            return nList;
        }

        /// <summary>
        /// 在List带状态Hash对象中查找Key为指定值的是,并返回位置
        /// </summary>
        /// <param name="List"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static int GetListIndex(IList List, string Key, object Value)
        {
            // Returns -1 for a null or empty list and for no match; a row whose value cannot be
            // read or converted is skipped.
            if (List == null || List.Count == 0) return -1;
            foreach (IHashObject item in List)
            {
                if (!item.ContainsKey(Key)) continue;
                try
                {
                    // Only a Value of type string, decimal or Int32 can match, so for any other
                    // type, such as long, no row ever matches. Strings compare by their ToString
                    // text, and numbers compare after the row value is read as that same type.
                    if (Value.GetType() == typeof(string) && item[Key].ToString() == Value.ToString()
                        || Value.GetType() == typeof(decimal) && item.GetValue<decimal>(Key) == Convert.ToDecimal(Value)
                        || Value.GetType() == typeof(Int32) && item.GetValue<Int32>(Key) == Convert.ToInt32(Value))
                    {
                        // The position comes from IndexOf on the matched row, and the loop stops
                        // at the first matching row.
                        return List.IndexOf(item);
                    }
                }
                catch
                {
                    // A row whose value cannot be read or converted is skipped and the search
                    // moves on to the next row.
                    continue;
                }
            }
            return -1;
        }
        /// <summary>
        /// 在List带状态Hash对象中查找Key为指定值的，返回存在理由的数组
        /// </summary>
        /// <param name="list"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string[] GetListIndexList(IList list, string key, object value)
        {
            // Collects the positions of every matching row as comma-joined text, using the same
            // type rules as GetListIndex. Rows that throw are skipped with no trace. The result is
            // null for a null or empty list or when nothing matches.
            string strIndex = string.Empty;
            if (list == null || list.Count == 0) return null;
            foreach (IHashObject item in list)
            {
                if (!item.ContainsKey(key)) continue;
                try
                {
                    if (value.GetType() == typeof(string) && item[key].ToString() == value.ToString()
                        || value.GetType() == typeof(decimal) && item.GetValue<decimal>(key) == Convert.ToDecimal(value)
                        || value.GetType() == typeof(Int32) && item.GetValue<Int32>(key) == Convert.ToInt32(value))
                    {
                        strIndex += list.IndexOf(item)+",";
                    }
                }
                catch
                {
                }
            }
            // The built string ends with a comma, so Split leaves an empty last element: matches
            // at 0 and 2 give "0,2," and the array {"0","2",""}.
            if(!string.IsNullOrEmpty(strIndex))
                return strIndex.Split(new char[]{','});
            return null;    
        }


        /// <summary>
        /// 检查是否为草稿单
        /// </summary>
        /// <param name="nDraft"></param>
        /// <returns></returns>
        public static bool CheckIsDraft(int nDraft)
        {
            // Draft states 0, 2 and 4 count as non-draft; every other value, including a negative
            // one, counts as a draft.
            if (nDraft == 0 || nDraft == 2 || nDraft == 4)
                return false;
            return true;
        }

        /// <summary>
        /// 获得自动计算符号
        /// </summary>
        /// <returns></returns>
        public static int GetCalcSign(string sVchType, int nDraft, string sRedWord, string sUsedType)
        {
            //草稿一律正确性 
            if (CheckIsDraft(nDraft))
                return 1;
            // The sign starts at +1 and becomes -1 for the listed voucher types. Types 16, 24,
            // 212, 215 and 218 turn negative only for certain sUsedType values. For 24 and for
            // 212, 215 and 218, an empty sUsedType counts as negative. Convert.ToInt32 throws for
            // a non-numeric sVchType.
            int nCalcSign = 1; //计算符号
            switch (Convert.ToInt32(sVchType))
            {
                case 16:
                    if (sUsedType == "1")
                        nCalcSign = -1;
                    break;
                case 24:       //调价单，根据（是否涨价）发货涨价单为负向，退货涨价单为正向
                    if (sUsedType == "2" || sUsedType == "")
                        nCalcSign = -1;
                    break;
                case 66:
                    nCalcSign = -1;
                    break;
                case 100:     //赠送单
                    nCalcSign = -1;
                    break;
                case 212: //26调价单 0发货涨价、 1退货涨价、 2发货降价、 3退货降价
                case 215: //26调价单 0发货涨价、 1退货涨价、 2发货降价、 3退货降价
                case 218: //26调价单 0发货涨价、 1退货涨价、 2发货降价、 3退货降价               
                    if (sUsedType == "1" || sUsedType == "")
                        nCalcSign = -1;
                    break;
                case 222: //30报潢单
                    nCalcSign = -1;
                    break;
                case 234: //移动均价
                    nCalcSign = -1;
                    break;
                case 251:    //78 费用单
                    nCalcSign = -1;
                    break;
                case 6:
                    nCalcSign = -1;
                    break;
                case 9:
                    nCalcSign = -1;
                    break;
                case 11:
                    nCalcSign = -1;
                    break;
                case 12:
                    nCalcSign = -1;
                    break;
                case 17:
                    nCalcSign = -1;
                    break;
                case 21:
                    nCalcSign = -1;
                    break;
                case 78:
                    nCalcSign = -1;
                    break;
                case 85:
                    nCalcSign = -1;
                    break;
                case 139:
                    nCalcSign = -1;
                    break;
            }
            // A red-word flag of "T", "1" or "TRUE", in any letter case, flips the sign. Example:
            // type "6", not a draft, red word "true" gives -1, then 1.
            if (sRedWord.ToUpper() == "T" || sRedWord.ToUpper() == "1"
                || sRedWord.ToUpper() == "TRUE")
                nCalcSign = nCalcSign * (-1);
            return nCalcSign;


        }

        public static object GetFieldCalcSignValue(string sFieldName, object oData, int nCalcSign)
        {
            // Field names match without regard to case, and only the listed quantity and amount
            // fields are signed. Null and DBNull pass through unchanged, and any other value comes
            // back as a decimal, so an int qty of 3 with sign -1 returns -3m. Every other field is
            // returned as given.
            switch (sFieldName.ToLower())
            {
                case "qty":
                case "total":
                case "jtotal":
                case "dtotal":
                case "retailtotal":
                case "discounttotal":
                case "taxtotal":
                case "tax_total":
                case "convert":
                case "bargaintotal":    //报底价
                case "costtotal":
                case "joincosttotal":
                case "salemoney":   //销售额
                    if (oData != null && oData.GetType() != Type.GetType("System.DBNull"))
                        return Convert.ToDecimal(oData) * nCalcSign;
                    else
                        return oData;
                default:
                    return oData;
            }
        }

        /// <summary>
        /// 检查两构明细行表内容是否一致(物资，价格，折扣否等等)
        /// </summary>
        /// <returns>是否一致</returns>
        public static bool CheckIsSameRow(IHashObject OldRowData, IHashObject CurRowData)
        {
            // Compares the listed fields by their string values and returns false at the first
            // difference. Fields outside this list, such as qty, do not affect the result.
            IList<string> cols = new List<string> { "typeid", "price", "discountprice", "discount", "vipdiscount",
                 "tax",  "taxprice" ,"costprice", "retailprice", "marketdiscount", "ifsupply",
            "comment","custvalue1","custvalue2","custvalue3","custvalue4","custvalue5" ,
            "custvalue6","vipcardid","opid","packid","singleunit"};

            foreach (string field in cols)
                if (OldRowData.GetValue<string>(field) != CurRowData.GetValue<string>(field))
                    return false;

            return true;
        }
        /// <summary>
        /// 根据其他的数据，例如单据的日期、单据客商ID、收发方式ID进行重载--检查两构明细行表内容是否一致(物资，价格，折扣否等等)
        /// </summary>
        /// <returns>是否一致</returns>
        public static bool CheckIsSameRowEx(IHashObject OldRowData, IHashObject CurRowData,string[] otherDataFields)
        {
            // This base list leaves out retailprice, packid and singleunit, which CheckIsSameRow
            // compares. It is built on each call, so added fields affect only this comparison.
            IList<string> cols = new List<string> { "typeid", "price", "discountprice", "discount", "vipdiscount",
                 "tax",  "taxprice" ,"costprice", "marketdiscount", "ifsupply",
            "comment","custvalue1","custvalue2","custvalue3","custvalue4","custvalue5" ,
            "custvalue6","vipcardid","opid"};
            // Extra field names are appended in order, skipping null or empty names and any
            // already in the list.
            if (otherDataFields != null && otherDataFields.Length > 0)
            {
                foreach (string strField in otherDataFields)
                {
                    if (string.IsNullOrEmpty(strField)) continue;
                    if (cols.Contains(strField)) continue; 
                    cols.Add(strField);
                }
            }

            foreach (string field in cols)
                if (OldRowData.GetValue<string>(field) != CurRowData.GetValue<string>(field))
                    return false;

            return true;
        }

        /// <summary>
        /// 检查两明细行表内容是否一致(物资，价格，折扣否等等) 根据VchType
        /// </summary>
        /// <param name="VchType"></param>
        /// <param name="OldRowData"></param>
        /// <param name="CurRowData"></param>
        /// <returns>是否一致</returns>
        public static bool CheckIsSameRow_ByVchType(string VchType, IHashObject OldRowData, IHashObject CurRowData)
        {
            // Only types "12" and "100" are checked; every other type counts as the same row. A
            // different typeid is a mismatch, and so is the same colorid with quantities of
            // opposite sign: old -2 and new 3 give false. A zero quantity on either side never
            // triggers the sign rule.
            if (VchType == "12" || VchType == "100")
            {
                if (OldRowData.GetValue<string>("typeid") != CurRowData.GetValue<string>("typeid"))
                    return false;
                else if (OldRowData.GetValue<int>("colorid") == CurRowData.GetValue<int>("colorid")
                    && (OldRowData.GetValue<decimal>("qty") < 0 && CurRowData.GetValue<decimal>("qty") > 0
                        || OldRowData.GetValue<decimal>("qty") > 0 && CurRowData.GetValue<decimal>("qty") < 0))
                    return false;
                else
                    return true;
            }
            else
                return true;
        }

    }
}
