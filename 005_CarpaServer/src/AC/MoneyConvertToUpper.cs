/*
 * Turns a decimal amount into the Chinese uppercase money wording used on bills, such as 壹佰元伍角.
 * ConvertUppercase uses GetNumberBits to split the absolute value into an integer digit string and
 * a fraction digit string. It spells the integer digits with place units and collapses redundant
 * zeros by string replacement. It then appends the 元/角/分 part built by GetDecimalUpperDisplay and
 * puts 负 in front of negative amounts.
 */
using System;
using System.Collections.Generic;

namespace CarpaServer.AC
{
    public class MoneyConvertToUpper
    {
        /// <summary>
        /// 数字转换为中文金额
        /// </summary>
        /// <param name="numberValue">数字金额</param>
        /// <returns></returns>
        public static string ConvertUppercase(decimal numberValue)
        {
            string minusSign = string.Empty;

            if (numberValue < 0)
            {
                minusSign = "负";
            }
            // The sign is handled separately, so only the absolute value is split. More than 12
            // integer digits is rejected because the place-unit lookup is only used up to position
            // 12 (仟).
            String integerValue = GetNumberBits(Math.Abs(numberValue), 0);

            if (integerValue.Length > 12 || integerValue == "E")
            {
                return "面值太大,不能转换";
            }
            String fractionValue = GetNumberBits(Math.Abs(numberValue), 1);

            int i, t;
            int IntegerFigure = integerValue.Length;
            String ch;
            String qmbig = string.Empty;
            String[] f0 = new String[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
            String[] f4 = new String[] { "", "", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿", "拾", "佰", "仟", "万" };
            String[] f7 = new String[] { "元", "角", "分" };
            // Walks the digits from the rightmost one: t is the place position (1 for units) and
            // f4[t] is its unit, each pair being prepended. For example, 1205 builds 壹仟贰佰零拾伍.
            t = 1;
            while (t <= IntegerFigure)
            {
                ch = integerValue.Substring(IntegerFigure - t, 1);
                qmbig = f0[int.Parse(ch)] + f4[t] + qmbig;
                t = t + 1;
            }
            //一般情况
            qmbig = qmbig.Replace("拾零", "拾");
            qmbig = qmbig.Replace("零拾万", "万");
            qmbig = qmbig.Replace("零佰万", "万");
            // A zero before a unit drops the unit, so 壹仟贰佰零拾伍 becomes 壹仟贰佰零伍. The earlier 拾零 rule
            // turns 伍拾零 into 伍拾.
            qmbig = qmbig.Replace("零拾", "零");
            qmbig = qmbig.Replace("零佰", "零");
            qmbig = qmbig.Replace("零仟", "零");
            qmbig = qmbig.Replace("零万", "零");
            i = 1;
            //替换最多6个零
            while (i <= 6)
            {
                // Repeated passes shrink runs of 零 to one. For example, 10005 reaches 壹万零零零伍 after
                // unit removal and ends as 壹万零伍.
                qmbig = qmbig.Replace("零零", "零");
                i = i + 1;
            }
            // A 零 left just before 万 or 亿 is dropped so that the large unit follows its digits
            // directly.
            qmbig = qmbig.Replace("零万", "万");
            qmbig = qmbig.Replace("零亿", "亿");
            qmbig = qmbig.Replace("零零", "零");
            //去尾部的零
            if (qmbig.Length > 1)
            {
                // Removes one trailing 零, so 100 goes 壹佰零拾零, then 壹佰零, then 壹佰. A lone 零 for a
                // zero integer part is kept, giving 零元伍角 for 0.5.
                if (qmbig.Substring(qmbig.Length - 1, 1) == "零")
                    qmbig = qmbig.Remove(qmbig.Length - 1, 1);
            }

            string outString = "";

            outString = GetDecimalUpperDisplay(fractionValue, f0);

            return minusSign + qmbig + outString;
        }
        /// <summary>
        /// 获得数值字符串的整数和小数部分
        /// </summary>
        /// <param name="value"></param>
        /// <param name="bit">0为整数部分,1为小数部分</param>
        /// <returns></returns>
        private static String GetNumberBits(Object value, int bit)
        {
            int idxof = 0;
            // Works on the value's ToString text. Text containing E+ yields the marker E, which
            // the caller treats as too large. Otherwise the text is split on '.' or tab and the
            // requested piece is returned, or 0 when there is no such piece, as for a whole
            // number. Because a decimal prints its stored scale, 12.50m gives the fraction 50.
            idxof = value.ToString().IndexOf("E+");
            if (idxof > 0)
            {
                return "E";
            }
            else
            {
                char[] s = new char[] { '.', '\t' };
                string[] valueList = value.ToString().Split(s);
                if ((valueList.Length - 1) < bit)
                    return "0";
                else
                    return valueList[bit];
            }
        }

        /// <summary>
        /// 根据小数部分形成结果值
        /// </summary>
        /// <param name="value">根据小数值</param>
        /// <param name="upperLow">大写还是小写值</param>
        /// <returns></returns>
        private static String GetDecimalUpperDisplay(String value, String[] upperLow)
        {
            string outString = string.Empty;
            // A fraction of zero in any form, such as 0 or 00, gives 元整. Otherwise only the first
            // two fraction digits are spelled, as 角 and 分, with no rounding: 5 gives 元伍角, 50 gives
            // 元伍角零分 and 567 gives 元伍角陆分.
            if (int.Parse(value) == 0)
                return "元整";

            outString = "元";
            if (value.Length < 2)
                outString += upperLow[int.Parse(value[0].ToString())] + "角";
            if (value.Length >= 2)
                outString += upperLow[int.Parse(value[0].ToString())] + "角"
                    + upperLow[int.Parse(value[1].ToString())] + "分";

            return outString;
        }
    }
}
