/*
 * Helpers for the hash-object rows that bills and grids pass around, plus spreading a bill-level
 * price reduction over grid rows. CopyHashObject merges keys between objects and is what the other
 * bill utilities use to combine parameters and rows. The list helpers search, rename or remove
 * entries by key. PressPreferential splits an amount across the grid's rows in proportion to a
 * chosen column and puts the rounding remainder on the largest row. It calls
 * ComputTaxTotalAfterPreferential on every changed row before writing it back, so the derived tax
 * and price columns stay consistent.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.vch
{
    /// <summary>
    /// 数据操作
    /// </summary>
    public static class VchUtils_Data
    {
        /// <summary>
        /// 复制HashObject
        /// </summary>
        /// <param name="objTarget"></param>
        /// <param name="objSource"></param>
        /// <returns></returns>
        public static IHashObject CopyHashObject(IHashObject objTarget, IHashObject objSource, bool IsExistOver)
        {
            // A null target is replaced by a new object, which the caller only sees through the
            // return value.
            if (objTarget == null)
                objTarget = new HashObject();
            if (objSource == null || objSource.Count == 0)
                return objTarget;
            // The keys are copied into an array first so the loop does not enumerate objSource's
            // key collection while assigning into objTarget. This matters when both arguments are
            // the same object.
            string[] sArray = new string[objSource.Count];
            objSource.Keys.CopyTo(sArray, 0);
            foreach (string s in sArray)
            {
                // Without IsExistOver only keys that are missing or null in the target are filled,
                // so existing target values win. With it, every source value overwrites.
                if (!objTarget.ContainsKey(s) || objTarget[s] == null || IsExistOver)
                    objTarget[s] = objSource[s];
            }
            return objTarget;
        }

        /// <summary>
        /// 修改HashObject的Key值
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="strOldKey"></param>
        /// <param name="strNewKey"></param>
        /// <returns></returns>
        public static IHashObjectList ChangeListKey(IHashObjectList lstData, string strOldKey, string strNewKey)
        {
            // The returned list holds the same row objects, renamed in place, so the rows of the
            // input list change too. Rows without strOldKey pass through unchanged, and any
            // existing strNewKey value is overwritten.
            IHashObjectList lstHashObject = new HashObjectList();
            foreach (IHashObject objChange in lstData)
            {
                if (objChange.ContainsKey(strOldKey))
                {
                    objChange[strNewKey] = objChange[strOldKey];
                    objChange.Remove(strOldKey);
                }
                lstHashObject.Add(objChange);
            }
            return lstHashObject;
        }

        /// <summary>
        /// 检查集合是否有此HashObject
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static bool CheckContainsHashObjectKey(IList lstData, string key)
        {
            bool flag = false;
            // Every element must be a HashObject instance for the cast in the loop. Only key
            // presence is tested, so a key holding null still counts.
            foreach (HashObject hobj in lstData)
            {
                if (hobj.ContainsKey(key))
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        /// <summary>
        /// 集合是否有此数据，并返回HashObject
        /// </summary>
        /// <param name="lstData"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static IHashObject RemoveContainsHashObject(IList lstData, string key)
        {
            IHashObject lstHashObject = null;
            foreach (IHashObject hobj in lstData)
            {
                // Only the first element containing the key is removed and returned. The loop
                // breaks right after Remove, so it does not go on enumerating the changed list.
                // Null is returned when no element has the key.
                if (hobj.ContainsKey(key))
                {
                    lstHashObject = hobj;
                    lstData.Remove(hobj);
                    break;
                }
            }
            return lstHashObject;
        }

        /// <summary>
        /// 得到在集合中与Key，Value相关联的值
        /// </summary>
        /// <param name="List"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <returns>返回相关联的下标，找不到返回-1</returns>
        public static int GetListIndex(IList List, string Key, object Value)
        {
            return GetListIndex(List, Key, Value, 0);
        }

        /// <summary>
        /// 得到在集合中与Key，Value相关联的值
        /// </summary>
        /// <param name="List"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        /// <param name="nStarIndex"></param>
        /// <returns></returns>
        public static int GetListIndex(IList List, string Key, object Value, int nStarIndex)
        {
            // A start index beyond Count returns -1. Rows before the start index and rows lacking
            // the key are skipped.
            if (List == null || List.Count == 0)
                return -1;
            else if (List.Count < nStarIndex)
                return -1;
            else
            {
                foreach (IHashObject obj in List)
                {
                    if (List.IndexOf(obj) < nStarIndex)
                        continue;

                    if (!obj.ContainsKey(Key))
                        continue;

                    try
                    {
                        // The match depends on Value's runtime type. Strings compare by ToString,
                        // and decimal and int compare after converting the row value; any other
                        // type never matches. Example: Value 5 as an int matches a row whose key
                        // reads as 5 and returns that row's index.
                        if (
                            (Value.GetType() == typeof(string) && obj[Key].ToString() == Value.ToString()) ||
                            (Value.GetType() == typeof(decimal) && obj.GetValue<decimal>(Key) == Convert.ToDecimal(Value)) ||
                            (Value.GetType() == typeof(int) && obj.GetValue<int>(Key) == Convert.ToInt32(Value))
                        )
                        {
                            return List.IndexOf(obj);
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
        }

        /// <summary>
        /// 单据平均让价，前台平摊
        /// </summary>
        /// <param name="CurGrid"></param>
        public static void PressPreferential(DressGrid CurGrid, string strPressDataField, decimal dPreferential)
        {
            // Zero means there is nothing to spread. A negative amount sets dFlag, so its absolute
            // value is added to each row instead of subtracted.
            if (dPreferential == 0)
                return;

            bool dFlag = (dPreferential < 0) ? true : false;
            dPreferential = System.Math.Abs(dPreferential);
            // dPreferentialSave tracks what is left after the rounded shares; that remainder is
            // put on one row at the end.
            decimal dPreferentialSave = dPreferential;

            int nMaxIndex = -1;
            decimal dMaxValue = 0;
            IHashObject objRow = new HashObject();
            // The base column is picked in priority order: tax_total, bargaintotal, discounttotal,
            // total, taking the first whose summary is positive. If none is positive, the rows'
            // price values are summed. qty is used only when that sum is zero and the qty summary
            // is non-zero.
            string sumDataField = "";
            decimal sumValue = 0;
            //让价优先顺序
            if (sumDataField == "" && (CurGrid.Columns["tax_total"].SummaryValue ?? 0) > 0)
            {
                sumDataField = "tax_total";
                sumValue = CurGrid.Columns[sumDataField].SummaryValue == null ? 0 : (decimal)CurGrid.Columns[sumDataField].SummaryValue;
            }

            if (sumDataField == "" && (CurGrid.Columns["bargaintotal"].SummaryValue ?? 0) > 0)
            {
                sumDataField = "bargaintotal";
                sumValue = CurGrid.Columns[sumDataField].SummaryValue == null ? 0 : (decimal)CurGrid.Columns[sumDataField].SummaryValue;
            }

            if (sumDataField == "" && (CurGrid.Columns["discounttotal"].SummaryValue ?? 0) > 0)
            {
                sumDataField = "discounttotal";
                sumValue = CurGrid.Columns[sumDataField].SummaryValue == null ? 0 : (decimal)CurGrid.Columns[sumDataField].SummaryValue;
            }

            if (sumDataField == "" && (CurGrid.Columns["total"].SummaryValue ?? 0) > 0)
            {
                sumDataField = "total";
                sumValue = CurGrid.Columns[sumDataField].SummaryValue == null ? 0 : (decimal)CurGrid.Columns[sumDataField].SummaryValue;
            }

            if (sumDataField == "")
            {
                for (int i = 0; i < CurGrid.RecordCount; i++)
                {
                    objRow = CurGrid.GetRowData(i);
                    sumValue += objRow.GetValue<decimal>("price");
                }
                // A non-zero price sum makes price the base column.
                if (sumValue != 0)
                    sumDataField = "price";
                else
                    sumValue = 0;
            }

            string qty = "qty";
            if (sumDataField == "" && (CurGrid.Columns[qty].SummaryValue ?? 0) != 0)
            {
                sumDataField = qty;
                sumValue = CurGrid.Columns[sumDataField].SummaryValue == null ? 0 : (decimal)CurGrid.Columns[sumDataField].SummaryValue;
            }

            for (int i = 0; i < CurGrid.RecordCount; i++)
            {
                objRow = CurGrid.GetRowData(i);

                decimal dPerValue = objRow.GetValue<decimal>(sumDataField);

                decimal dValue = 0; //记录拆分金额
                // The row with the largest positive base value receives the rounding remainder. On
                // ties the earliest row is kept, because the comparison is strict.
                if (objRow.GetValue<decimal>(sumDataField) > dMaxValue)
                {
                    nMaxIndex = i;
                    dMaxValue = objRow.GetValue<decimal>(sumDataField);
                }

                // Each share is the row's fraction of the base total times the amount, or an equal
                // split if the base total is zero, rounded to AppUtils.Pub_Total places. Example:
                // 10 spread over three rows of 1 each gives 3.33 per row at two places, leaving
                // 0.01.
                dValue = (sumValue == 0 ? dPreferential / CurGrid.RecordCount : (dPerValue / sumValue) * dPreferential);
                dValue = DressMath.roundTo(dValue, AppUtils.Pub_Total);

                if (!dFlag)
                    objRow[strPressDataField] = Convert.ToDecimal(objRow.GetValue<decimal>(strPressDataField) - dValue);
                else
                    objRow[strPressDataField] = Convert.ToDecimal(objRow.GetValue<decimal>(strPressDataField) + dValue);
                dPreferentialSave -= dValue;

                // The derived columns are recomputed on the row before ModifyRowData writes it
                // back to the grid.
                ComputTaxTotalAfterPreferential(objRow);

                CurGrid.ModifyRowData(i, objRow);
            }

            // The rounding leftover, such as the 0.01 above, is applied to the largest row.
            // Nothing happens if no row had a positive base value.
            if (nMaxIndex >= 0 && dPreferentialSave != 0)
            {
                objRow = CurGrid.GetRowData(nMaxIndex);
                if (!dFlag)
                    objRow[strPressDataField] = Convert.ToDecimal(objRow.GetValue<decimal>(strPressDataField) - dPreferentialSave);
                else
                    objRow[strPressDataField] = Convert.ToDecimal(objRow.GetValue<decimal>(strPressDataField) + dPreferentialSave);

                ComputTaxTotalAfterPreferential(objRow);

                CurGrid.ModifyRowData(nMaxIndex, objRow);
            }
        }

        /// <summary>
        /// 让价后更新含税价，含税金额，单价，折扣额
        /// </summary>
        /// <param name="RowData"></param>
        public static void ComputTaxTotalAfterPreferential(IHashObject RowData)
        {
            // bargaintotal is computed first because taxtotal and convert are derived from it.
            // Example: tax_total 113 with tax 13 gives bargaintotal 100 and taxtotal 13, and qty 2
            // gives taxprice 56.5.
            RowData["bargaintotal"] = Convert.ToDecimal(DressMath.roundTo(RowData.GetValue<decimal>("tax_total") * 100 / (100 + RowData.GetValue<decimal>("tax")), AppUtils.Pub_Total));
            RowData["taxtotal"] = Convert.ToDecimal(DressMath.roundTo(RowData.GetValue<decimal>("tax_total") - RowData.GetValue<decimal>("bargaintotal"), AppUtils.Pub_Total));
            // A zero qty gives taxprice 0 instead of dividing. A negative qty still divides,
            // because the test uses the absolute value.
            RowData["taxprice"] = Convert.ToDecimal(Math.Abs(RowData.GetValue<decimal>("qty")) > 0 ? DressMath.roundTo(RowData.GetValue<decimal>("tax_total") / RowData.GetValue<decimal>("qty"), AppUtils.Pub_Price) : 0);
            // convert is the vipdiscount percentage of discounttotal minus bargaintotal, rounded
            // to Pub_Total places.
            RowData["convert"] = Convert.ToDecimal(DressMath.roundTo(RowData.GetValue<decimal>("discounttotal") * RowData.GetValue<decimal>("vipdiscount") / 100 - RowData.GetValue<decimal>("bargaintotal"), AppUtils.Pub_Total));
        }

    }
}
