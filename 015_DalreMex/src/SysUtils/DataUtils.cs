/*
 * Helper functions for lists whose rows are IHashObject dictionaries. They copy a list to an
 * array, keep only some keys, rename a key, find a row by a key's value, filter rows against a
 * list of condition rows, and compare two rows on chosen keys. ChangeListKey and GetListFilter
 * build new lists of cloned rows, and GetListPartKeys builds new HashObject rows, so these three
 * leave the input rows as they are.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Carpa.Collections;

namespace DalreMex.SysUtils
{
    /// <summary>
    /// 数据处理辅助类，主要针对数据源的一些处理
    /// </summary>
    public static class DataUtils
    {
        /// <summary>
        /// IList对象转object[]并返回
        /// </summary>
        /// <param name="lstData"></param>
        /// <returns></returns>
        public static object[] ListToArray(this IList lstData)
        {
            // A null list gives null instead of an empty array. CopyTo fills the array in list
            // order.
            if (lstData == null) return null;

            object[] result = new object[lstData.Count];
            lstData.CopyTo(result, 0);
            return result;
        }

        /// <summary>
        /// 从IList对象中取其中几个字段，返回List对象
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="arrKeys"></param>
        /// <returns></returns>
        public static IList GetListPartKeys(IList lstData, string[] arrKeys)
        {
            // An empty list returns an empty list before the type check. Only the first row is
            // checked for being an IHashObject.
            if (lstData.Count == 0) return new List<object>();
            if (!(lstData[0] is IHashObject)) throw new Exception("需要处理的列表对象非IHashObject对象。");

            var selects = from d in ListToArray(lstData) select GetObjectPartKeys(d as IHashObject, arrKeys);
            return selects.ToList();
        }

        private static HashObject GetObjectPartKeys(IHashObject obj, string[] arrKeys)
        {
            // Values are taken in the order of arrKeys.
            // Keys absent from obj get a null value.
            return new HashObject(arrKeys,
                            (from k in arrKeys select obj.ContainsKey(k) ? obj[k] : null).ToArray());
        }

        /// <summary>
        /// 将IList中的对象集字段从输入的字段替换为新字段
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="strOldKey"></param>
        /// <param name="strNewKey"></param>
        /// <returns></returns>
        public static IList ChangeListKey(IList lstData, string strOldKey, string strNewKey) {

            // Renames on a clone of each row, not on the row in lstData. Rows without strOldKey
            // are cloned and added unchanged.
            IList lstResult = new List<object>();
            IHashObject itemClone;
            // The foreach casts each element, so an element that is not an IHashObject throws
            // InvalidCastException.
            foreach (IHashObject item in lstData) {
                itemClone = item.Clone();
                if (itemClone.ContainsKey(strOldKey)) {
                    itemClone[strNewKey] = itemClone[strOldKey];
                    itemClone.Remove(strOldKey);
                }
                lstResult.Add(itemClone);
            }
            return lstResult;
        }

        /// <summary>
        /// 取得特定数据集中特定Key的值所对应的对象位置
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        // 支持设置所需开始比较的行
        public static int GetListIndex(IList lstData, string Key, object Value, int nStarIndex) {
            // Returns -1 for no match, a null list or an empty list.
            if (lstData == null || lstData.Count == 0) return -1;

            // A start index equal to Count passes this check, but the loop then finds nothing and
            // still returns -1.
            if (lstData.Count < nStarIndex) return -1;

            foreach (IHashObject item in lstData) {

                // Rows before nStarIndex are skipped. For example, if rows 0 and 2 match and
                // nStarIndex is 1, the method returns 2.
                if (lstData.IndexOf(item) < nStarIndex) continue;

                if (!item.ContainsKey(Key)) continue;

                //修正Key为空，Value非空的情况判断。
                if (item[Key] == null && Value == null) return lstData.IndexOf(item);

                if (item[Key] == null || Value == null) continue;

                // Values are compared by their ToString text, so an int 5 in the row matches a
                // Value of "5".
                if (item.GetValue<object>(Key).ToString().Equals(Value.ToString())) return lstData.IndexOf(item);
            }
            return -1;
        }

        /// <summary>
        /// 取得符合过滤条件的数据集
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="lstFilter"></param>
        /// <returns></returns>
        public static IList GetListFilter(IList lstData, IList lstFilter) {

            IList lstResult = new List<object>();
            bool boolast;
            object objLoad;
            object objfilter;
            string stroper;
            bool booltostring;

            // A row is kept only if it passes every filter row, so an empty lstFilter keeps all
            // rows. Each filter row supplies "key", "value", "oper" and an optional "tostringoper"
            // flag.
            foreach (IHashObject item in lstData) {
                boolast = true;
                foreach (IHashObject itemfilter in lstFilter) {
                    objLoad = item.GetValue<object>(itemfilter.GetValue<string>("key"));
                    objfilter = itemfilter.GetValue<object>("value");
                    stroper = itemfilter.GetValue<string>("oper");
                    booltostring = itemfilter.GetValue<bool>("tostringoper", false);
                    if(stroper.Equals("=")) {
                        // For "=", if both values are null the filter passes. If only one is null,
                        // it is compared as "", so a null field equals a filter value of "".
                        if (objLoad == null && objfilter == null) continue;

                        objLoad = objLoad == null ? "" : objLoad;
                        objfilter = objfilter == null ? "" : objfilter;

                        // Without tostringoper, object Equals also compares types, so an int 5
                        // does not equal a long 5. With the flag set, both are compared as "5" and
                        // match.
                        if (booltostring ? !objLoad.ToString().Equals(objfilter.ToString()) : !objLoad.Equals(objfilter)) {
                            boolast = false;
                            break;
                        }
                    }
                    // The comparison operators reject the row if either value is null or if the
                    // filter value is not a double, decimal, short, int or long. For example, oper
                    // ">=" with value 10 keeps a row whose field is 12. The row value goes through
                    // Convert.ToDecimal, so numeric text such as "12" also works.
                    if (stroper.Equals(">=") || stroper.Equals(">") || stroper.Equals("<") || stroper.Equals("<=")) {
                        if (objLoad == null || objfilter == null) {
                            boolast = false;
                            break;
                        }
                        if (objfilter.GetType() == typeof(double) || objfilter.GetType() == typeof(decimal)
                            || objfilter.GetType() == typeof(short) || objfilter.GetType() == typeof(int)
                            || objfilter.GetType() == typeof(long)) {
                                if (stroper.Equals(">=") && Convert.ToDecimal(objLoad) >= Convert.ToDecimal(objfilter)
                                    || stroper.Equals(">") && Convert.ToDecimal(objLoad) > Convert.ToDecimal(objfilter)
                                    || stroper.Equals("<") && Convert.ToDecimal(objLoad) < Convert.ToDecimal(objfilter)
                                    || stroper.Equals("<=") && Convert.ToDecimal(objLoad) <= Convert.ToDecimal(objfilter)) {
                                    continue;
                                }
                        }

                        // Reached when the filter value is not numeric or the comparison is false,
                        // and the row is rejected. An oper that is none of the listed ones skips
                        // both branches, so that filter is ignored.
                        boolast = false;
                        break;
                    }
                }
                if (!boolast) continue;

                // The result holds clones, not the rows from lstData.
                lstResult.Add(item.Clone());
            }
            return lstResult;
        }

        /// <summary>
        /// 比较数据1与数据2的Key主键内容，一致则为True，否则False
        /// </summary>
        /// <param name="objData1"></param>
        /// <param name="objData2"></param>
        /// <param name="lstKey"></param>
        /// <returns></returns>
        public static bool CompareData(IHashObject objData1, IHashObject objData2, IList<string> lstKey) {
            // Each key is compared as a string with "" as the default. A missing key therefore
            // equals an empty value, and an empty lstKey always returns true.
            foreach (string item in lstKey) {
                if (objData1.GetValue<string>(item, "") != objData2.GetValue<string>(item, "")) return false;
            }
            return true;
        }
    }
}
