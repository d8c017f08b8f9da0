/*
 * Validates a bill held as a hash object before saving, and flattens colour detail rows. Each
 * check throws an exception whose message names the missing or invalid item. The label helpers
 * strip colons, and optionally spaces, from a control caption so the messages can quote it inside
 * 『』. Each Check method reads its own keys from the bill, so callers may run them in any order and
 * stop at the first exception. CheckColorQtyIsZero builds new row objects with
 * VchUtils_Data.CopyHashObject instead of editing the input rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;

namespace CarpaClient.vch
{
    /// <summary>
    /// 单据检查公共类
    /// </summary>
    public static class VchUtils_BillCheck
    {
        /// <summary>
        /// 得到控件Label
        /// </summary>
        /// <param name="strLabel"></param>
        /// <param name="IsTrim"></param>
        /// <returns></returns>
        public static string GetControlLabel(string strLabel, bool IsTrim)
        {
            strLabel = GetControlLabel(strLabel);
            if (IsTrim)
            {
                char[] cLabel = strLabel.ToCharArray();
                strLabel = string.Empty;
                foreach (char c in cLabel)
                {
                    // Both the ASCII space and the full-width space are dropped, so "客户 名称："
                    // becomes "客户名称" once the colon has been cut.
                    if (c != ' ' && c != '　')
                        strLabel += c;
                }
            }
            return strLabel;
        }

        /// <summary>
        /// 得到控件Label
        /// </summary>
        /// <param name="strLabel"></param>
        /// <returns></returns>
        public static string GetControlLabel(string strLabel)
        {
            // A null or empty caption gives an empty string rather than null, so callers can
            // concatenate the result directly.
            if (string.IsNullOrEmpty(strLabel))
                return "";

            // The caption is cut at the first ASCII colon, then at the first full-width colon. A
            // colon at index 0 is kept because the test is > 0. Example: "日期：" becomes "日期".
            if (strLabel.IndexOf(":") > 0)
                strLabel = strLabel.Substring(0, strLabel.IndexOf(":"));

            if (strLabel.IndexOf("：") > 0)
                strLabel = strLabel.Substring(0, strLabel.IndexOf("："));

            return strLabel;
        }

        /// <summary>
        /// 检查单据表头字段是否符合要求
        /// </summary>
        /// <param name="Bill"></param>
        /// <param name="objHead"></param>
        public static void CheckInfoHeadField(IHashObject Bill, IHashObject objHead)
        {
            // objHead describes one header field. label is its caption, datafield is the bill key
            // holding its value, and displayfield, when set, is a second key holding the shown
            // text. objHead must contain datafield.
            string label = GetControlLabel(objHead.GetValue<string>("label"));
            string datafield = objHead["datafield"].ToString();
            string displayfield = objHead.GetValue<string>("displayfield");

            // Only fields flagged mustinput "1" are checked. Both the value key and, if
            // configured, the display key must be present, non-null and non-empty, and either
            // failure gives the same message.
            if (objHead.ContainsKey("mustinput") && objHead["mustinput"].ToString() == "1")
            {
                if (!Bill.ContainsKey(datafield) || Bill[datafield] == null || string.IsNullOrEmpty(Bill[datafield].ToString()))
                    throw new Exception("未录入『" + label + "』！");
                if (!string.IsNullOrEmpty(displayfield) && (!Bill.ContainsKey(displayfield) || Bill[displayfield] == null || string.IsNullOrEmpty((string)Bill[displayfield])))
                    throw new Exception("未录入『" + label + "』！");
            }
        }

        /// <summary>
        /// 检查单据日期
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckDate(IHashObject Bill)
        {
            // A missing, null or empty date is reported separately from one that is present but
            // fails to parse.
            if (!Bill.ContainsKey("date") || Bill["date"] == null || string.IsNullOrEmpty((string)Bill["date"]))
            {
                throw new Exception("单据日期为空！");
            }
            else
            {
                try
                {
                    // The parsed value is discarded; the call only lets DateUtils.StrToDate throw
                    // on a bad string, which is turned into the invalid-date message.
                    var test = DateUtils.StrToDate(Bill.GetValue<string>("date"));
                }
                catch
                {
                    throw new Exception("单据日期无效！");
                }
            }
        }

        /// <summary>
        /// 检查单据编号
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckNumber(IHashObject Bill)
        {
            // The empty-number prompt applies only when savetag is "1" and checkclientnumber is 0
            // or absent. Otherwise the number is not checked here.
            if (Bill.GetValue<string>("savetag", "0") == "1" && Bill.GetValue<int>("checkclientnumber", 0) == 0)
            {
                if (!Bill.ContainsKey("number") || Bill["number"] == null || string.IsNullOrEmpty((string)Bill["number"]))
                {
                    // If the user declines to continue, an exception is thrown so the calling save
                    // sequence stops. Accepting lets the bill go on with no number.
                    if (!Galbenia.Windows.Common.UIUtils.Confirm("单据编号为空，是否继续？"))
                    {
                        throw new Exception("");
                    }
                }
            }
        }

        /// <summary>
        /// 检查往来对象
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckEtype(IHashObject Bill)
        {
            // The handler id and the full name must both be present, non-null and non-empty
            // strings.
            if (!Bill.ContainsKey("etypeid") || !Bill.ContainsKey("efullname") ||
                Bill["etypeid"] == null || string.IsNullOrEmpty((string)Bill["etypeid"]) ||
                Bill["efullname"] == null || string.IsNullOrEmpty((string)Bill["efullname"]))
                throw new Exception("未录入『经手人』！");
        }

        /// <summary>
        /// 检查账户与金额
        /// </summary>
        /// <param name="Bill"></param>
        public static void CheckBank(IHashObject Bill, string strLabel)
        {
            string bankatypeid = Bill.GetValue<string>("bankatypeid");
            decimal banktotal = Bill.GetValue<decimal>("banktotal");

            // The caption is cut at its colon so the messages quote only the field name.
            strLabel = GetControlLabel(strLabel);

            // An account must be chosen first; only after that is a zero banktotal reported as a
            // missing amount.
            if (string.IsNullOrEmpty(bankatypeid))
                throw new Exception(string.Format("未选择『{0}』！", strLabel));

            if (!string.IsNullOrEmpty(bankatypeid) && banktotal == 0)
                throw new Exception(string.Format("未录入『{0}』金额！", strLabel));
        }

        /// <summary>
        /// 颜色明细有一项，数量为0时，将0表现为数据的一行
        /// </summary>
        /// <param name="lstData"></param>
        /// <returns></returns>
        public static IList CheckColorQtyIsZero(IList lstData)
        {
            // Each input row becomes zero or more output rows. Colour entries with qty 0 that
            // carry a non-empty nested size list are expanded into one row per size entry. The
            // remaining colour entries stay together in one row.
            IList lstEverData = new List<IHashObject>();//存储明细数据
            foreach (IHashObject o in lstData)
            {
                IHashObject objMain = new HashObject();

                objMain["_detailQty"] = new List<IHashObject>();

                // objMain already has its own empty _detailQty list, and CopyHashObject without
                // overwrite keeps it. Every other key of the input row is copied, but its detail
                // list is rebuilt below.
                VchUtils_Data.CopyHashObject(objMain, o, false);
                foreach (IHashObject obj in o["_detailQty"] as IList)
                {
                    if (obj.GetValue<decimal>("qty") == 0 && obj.ContainsKey("_detailQty") && obj["_detailQty"] != null && (obj["_detailQty"] as IList).Count > 0)//数量为0，且有颜色明细
                    {
                        // Each size entry obj1 gets its own row. That row holds a single colour
                        // entry with colorid from the zero-quantity colour and the amounts from
                        // obj1, and obj1 is its only size entry; the row's other keys are then
                        // filled from o. Example: a row with colour A qty 5 and colour B qty 0
                        // holding two sizes yields two rows for B's sizes, then one row holding A.
                        foreach (IHashObject obj1 in obj["_detailQty"] as IList)
                        {
                            IHashObject objMain1 = new HashObject();//Main
                            IList lstMain1 = new List<IHashObject>();//List
                            IList lstSize = new List<IHashObject>();
                            IHashObject objMain2 = new HashObject();//Qty
                            lstSize.Add(obj1);

                            objMain2["colorid"] = obj["colorid"];
                            objMain2["qty"] = obj1.GetValue<decimal>("qty");
                            objMain2["total"] = obj1.GetValue<decimal>("total");
                            objMain2["discounttotal"] = obj1.GetValue<decimal>("discounttotal");
                            objMain2["convert"] = obj1.GetValue<decimal>("convert");
                            objMain2["bargaintotal"] = obj1.GetValue<decimal>("bargaintotal");
                            objMain2["taxtotal"] = obj1.GetValue<decimal>("taxtotal");
                            objMain2["tax_total"] = obj1.GetValue<decimal>("tax_total");
                            objMain2["retailtotal"] = obj1.GetValue<decimal>("retailtotal");
                            objMain2["_detailQty"] = lstSize;
                            lstMain1.Add(objMain2);
                            objMain1["_detailQty"] = lstMain1;
                            VchUtils_Data.CopyHashObject(objMain1, o, false);
                            lstEverData.Add(objMain1);
                        }
                    }
                    else//无颜色明细
                    {
                        (objMain["_detailQty"] as IList).Add(obj);
                    }
                }
                // A row whose colour entries were all expanded ends with an empty list and is not
                // added.
                if ((objMain["_detailQty"] as IList).Count > 0)
                    lstEverData.Add(objMain);
            }
            return lstEverData;
        }
    }
}
