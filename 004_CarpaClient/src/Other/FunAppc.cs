/*
 * Static helpers shared by client forms. They push a selector's value and text into the control
 * and its bound form data, format a nullable date, increment the numeric tail of a code, and work
 * out a price-limit flag for a right ID. The methods share no state and can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClientScheme;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Other
{
    public class FunAppc
    {
        public static void SetControlEditTypeId(Form form,GraspControls.GraspXWSelectorEdit edt, string dataID, string disText)
        {
            // The selector is updated first. Then each bound field that is set gets its matching
            // value through the form's DataController.
            edt.Value = dataID;
            edt.Text = disText;
            if (edt.DisplayField != null)
            {
                form.DataController.SetValue(edt.DisplayField, disText);
            }
            if (edt.DataField != null)
            {
                form.DataController.SetValue(edt.DataField, dataID);
            }
        }

        /// <summary>
        /// 获取IDate YYYY-MM-DD 格式的字符串
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string GetDateYYYYMMDD(DateTime? dt)
        {
            // A null date gives an empty string, and the time part is dropped.
            if (dt == null) return "";
            return dt.Value.Date.ToString("yyyy-MM-dd");
        }

        /// <summary> 客户代码递增 /// </summary>
        /// <param name="AUserCode"></param> /// <returns></returns>
        public static string IncUserCode(string AUserCode)
        {
            int I = AUserCode.Length;
            int J = 0;
            string s = string.Empty;
            string sPre = string.Empty;
            string sSub = string.Empty;

            // Only the last five characters can be incremented; any earlier part is kept unchanged
            // in s.
            if (I > 5)
            {
                sPre = AUserCode.Substring(I - 5, 5);
            }
            else
            {
                sPre = AUserCode;
            }
            s = AUserCode.Substring(0, I - sPre.Length);

            I = sPre.Length;
            J = -1;
            // Scans from the right for the first non-digit. J ends as its zero-based index in
            // sPre, or -1 when the whole tail is digits.
            for (int K = I; K >= 1; K--)
            {
                int A = System.Convert.ToChar(sPre.Substring(K - 1, 1));
                if (A < 48 || A > 57)
                {
                    J = K - 1;
                    break;
                }
            }
            // For "AB0099": the tail is "B0099" and J is 0, so the digits "0099" become 100,
            // padded to "0100", giving "AB0100". Padding never shortens, so "99999" becomes
            // "100000".
            sSub = (sPre.Substring(J + 1, sPre.Length - (J + 1)).StringToInt32(0) + 1).ToString();
            while (sSub.Length < (I - (J + 1))) 
            {
                sSub = "0" + sSub;
            }

            return s + sPre.Substring(0, J + 1) + sSub;
        }
        
        /// <summary>
        /// 获得用户价格控制
        /// </summary>
        /// <param name="list">价格管理申请列表</param>
        /// <param name="etypeID">客户隶属关系</param>
        /// <param name="rightID">关系编码</param>
        /// <param name="IsUsed">启用价格控制</param>
        public static bool GetUserPriceLimit(System.Collections.IList list, string etypeID, string rightID, bool IsUsed)
        {
            // The flag starts true when etypeID is "00000", control is off or rightID is empty.
            // Otherwise it turns true only if a list entry has this rightid and rstate 2.
            bool flag = etypeID == "00000" || !IsUsed || CustomString.Empty(rightID);
            if (list.Count == 0)
            {
                return flag;
            }
            foreach (IHashObject o in list)
            {
                if (o.GetValue<string>("rightid") == rightID && o.GetValue<int>("rstate") == 2)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }
    }
}
